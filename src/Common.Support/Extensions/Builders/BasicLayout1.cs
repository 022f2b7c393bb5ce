/*
 * Renders a JSON object as HTML span markup by appending to a StringBuilder through extension
 * methods. Each method returns the same builder, so calls can be chained. Every method pairs the
 * JSON properties with a dictionary from property name to PropertyTagAttribute, where a null
 * attribute marks an untagged property. Each method then picks its own slice by tag:
 * header-prefixed tags for the header area, a tag of "id", untagged entries, and all remaining
 * tags. Names are title-cased with Humanizer, names and values are HTML-encoded, and tags are
 * placed into CSS class names.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Collections.Generic;
using Common.Support.Attributes;
using System.Text;
using System.Net;
using Humanizer;

namespace Common.Support.Extensions.Builders
{
    public static class BasicLayout1
    {
        /// <summary>
        /// Writes a header span holding the encoded card title and, when any tag starts with
        /// headerTagPropertyName, a nested fields span; this prefix match is case-sensitive, unlike
        /// the "id" check in the other methods.
        /// </summary>
        internal static StringBuilder AppendHeaderArea(this StringBuilder htmlBuilder, JObject jsonObject, 
            IDictionary<string, PropertyTagAttribute> propertyTagAttributes, string cardName, string headerTagPropertyName)
        {
            //main header area
            htmlBuilder.AppendLine("<span class=\"formatted-object-header\">")
               .AppendLine($"<span class=\"formatted-object-title\">{WebUtility.HtmlEncode(cardName)}</span>");

            // The join is an inner join: dictionary entries with no matching JSON property and
            // JSON properties absent from the dictionary are both dropped, and results follow the
            // dictionary's order.
            var mainHeaderFields = propertyTagAttributes
                .Join(jsonObject.Properties(),
                    taggedProperty => taggedProperty.Key,
                    dataObject => dataObject.Name,
                    (taggedProperty, dataObject) => new
                    {
                        taggedProperty = taggedProperty,
                        dataObject = dataObject
                    })
                .Where(p => !string.IsNullOrEmpty(p.taggedProperty.Value?.Tag) && p.taggedProperty.Value.Tag.StartsWith(headerTagPropertyName))
                .ToList();

            // The fields wrapper is written only when at least one header field matched, so its
            // closing tag inside this block stays paired with it.
            if (mainHeaderFields.Any())
            {
                //detail names, values
                htmlBuilder.Append("<span class=\"formatted-object-header-fields\">");

                foreach (var field in mainHeaderFields)
                {
                    string value = field.dataObject.Value?.ToString();

                    // Null or empty values are skipped entirely here, while whitespace-only values
                    // are still written; the content-area methods instead show "(blank)" for
                    // these.
                    if (!string.IsNullOrEmpty(value))
                    {
                        // For example, a property named "firstName" is shown as "First Name".
                        string name = field.dataObject.Name.Humanize(LetterCasing.Title);

                        htmlBuilder.AppendLine($"<span class=\"{field.taggedProperty.Value.Tag}-fieldname\">{WebUtility.HtmlEncode(name)}</span>" +
                            $"<span class=\"{field.taggedProperty.Value.Tag}-fieldvalue\">{WebUtility.HtmlEncode(value)}</span>");
                    }
                }

                htmlBuilder.AppendLine("</span>");
            }

            // Closes the outer header span opened at the start, whether or not any fields were
            // written.
            htmlBuilder.AppendLine("</span>");

            return htmlBuilder;
        }


        internal static StringBuilder AppendContentAreaIDProperties(this StringBuilder htmlBuilder, JObject jsonObject, 
            IDictionary<string, PropertyTagAttribute> propertyTagAttributes)
        {
            // Selects tagged properties whose tag equals "id" in any casing; the tag keeps its
            // original casing when it is used as the class prefix.
            var idTaggedProperties = propertyTagAttributes
                .Join(jsonObject.Properties(),
                    taggedProperty => taggedProperty.Key,
                    dataObject => dataObject.Name,
                    (taggedProperty, dataObject) => new
                    {
                        taggedProperty = taggedProperty,
                        dataObject = dataObject
                    })
                .Where(p => !string.IsNullOrEmpty(p.taggedProperty.Value?.Tag) && p.taggedProperty.Value.Tag.ToLower() == "id");

            foreach (var idTaggedProperty in idTaggedProperties)
            {
                string value = idTaggedProperty.dataObject.Value?.ToString();
                // A null or whitespace value switches to the empty class variant and shows
                // "(blank)": tag "id" with value "" gives the classes "id-empty-fieldname" and
                // "id-empty-fieldvalue".
                string emptyClassNamePrefix = string.IsNullOrWhiteSpace(value) ? "empty-" : "";
                string noValueString = string.IsNullOrWhiteSpace(value) ? "(blank)" : value;

                string name = idTaggedProperty.dataObject.Name.Humanize(LetterCasing.Title);

                htmlBuilder.AppendLine($"<span class=\"{idTaggedProperty.taggedProperty.Value.Tag}-{emptyClassNamePrefix}fieldname\">{WebUtility.HtmlEncode(name)}</span>" +
                     $"<span class=\"{idTaggedProperty.taggedProperty.Value.Tag}-{emptyClassNamePrefix}fieldvalue\">{WebUtility.HtmlEncode(noValueString)}</span>");
            }

            return htmlBuilder;
        }


        internal static StringBuilder AppendContentAreaUntaggedProperties(this StringBuilder htmlBuilder, JObject jsonObject, 
            IDictionary<string, PropertyTagAttribute> propertyTagAttributes)
        {
            // Dictionary entries with a null attribute count as untagged; this query is deferred,
            // so the filter reruns over the dictionary for each JSON property checked by Contains
            // below.
            var untaggedProperties = propertyTagAttributes
                .Where(prop => prop.Value == null)
                .Select(prop => prop.Key);

            // Iterates in the JSON object's own property order, and only over properties the
            // dictionary lists as untagged.
            foreach (var otherProperty in jsonObject.Properties().Where(p => untaggedProperties.Contains(p.Name)))
            {
                string value = otherProperty.Value?.ToString();
                string emptyClassNamePrefix = string.IsNullOrWhiteSpace(value) ? "empty-" : "";
                string noValueString = string.IsNullOrWhiteSpace(value) ? "(blank)" : value;

                // Any casing of "id" is shown as "ID" instead of going through Humanizer.
                string name = otherProperty.Name.ToLower() == "id" ? "ID" : otherProperty.Name.Humanize(LetterCasing.Title);

                // Untagged fields have no tag prefix, so their classes are just "fieldname" and
                // "fieldvalue" or their "empty-" variants.
                htmlBuilder.AppendLine($"<span class=\"{emptyClassNamePrefix}fieldname\">{WebUtility.HtmlEncode(name)}</span>" +
                     $"<span class=\"{emptyClassNamePrefix}fieldvalue\">{WebUtility.HtmlEncode(noValueString)}</span>");
            }

            return htmlBuilder;
        }


        /// <summary>
        /// Writes the remaining tagged properties, meaning those whose tag neither starts with
        /// headerTagPropertyName (default "header") nor equals "id" in any casing.
        /// </summary>
        internal static StringBuilder AppendContentAreaTaggedProperties(this StringBuilder htmlBuilder, JObject jsonObject, 
            IDictionary<string, PropertyTagAttribute> propertyTagAttributes, string headerTagPropertyName = "header")
        {
            var bodyTaggedProperties = propertyTagAttributes
                .Join(jsonObject.Properties(),
                    taggedProperty => taggedProperty.Key,
                    dataObject => dataObject.Name,
                    (taggedProperty, dataObject) => new
                    {
                        taggedProperty = taggedProperty,
                        dataObject = dataObject
                    })
                .Where(p => !string.IsNullOrEmpty(p.taggedProperty.Value?.Tag) && 
                	!p.taggedProperty.Value.Tag.StartsWith(headerTagPropertyName) && p.taggedProperty.Value.Tag.ToLower() != "id");

            foreach (var taggedProperty in bodyTaggedProperties)
            {
                string value = taggedProperty.dataObject.Value?.ToString();
                // Uses the same blank rule as the ID properties: a whitespace-only value gets the
                // "empty-" class prefix and the text "(blank)".
                string emptyClassNamePrefix = string.IsNullOrWhiteSpace(value) ? "empty-" : "";
                string noValueString = string.IsNullOrWhiteSpace(value) ? "(blank)" : value;

                string name = taggedProperty.dataObject.Name.Humanize(LetterCasing.Title);

                htmlBuilder.AppendLine($"<span class=\"{taggedProperty.taggedProperty.Value.Tag}-{emptyClassNamePrefix}fieldname\">{WebUtility.HtmlEncode(name)}</span>" +
                        $"<span class=\"{taggedProperty.taggedProperty.Value.Tag}-{emptyClassNamePrefix}fieldvalue\">{WebUtility.HtmlEncode(noValueString)}</span>");
            }

            return htmlBuilder;
        }
    }
}
