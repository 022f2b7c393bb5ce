/*
 * Renders a JObject as an HTML fragment wrapped in a formatted-object div. Both ToHTML overloads
 * go to a GetHtmlForBasicLayout1 overload. That overload first reads the PropertyTagAttribute
 * markers from the POCO type and its direct base type. It then chains StringBuilder extension
 * steps that append the header area (card overload only), then the tagged, untagged and ID
 * property areas, in that order. The tag dictionary is rebuilt on every call and is shared only by
 * the steps of that call.
 */
namespace Common.Support.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    using Common.Support.Attributes;
    using Common.Support.Extensions.Builders;

    using Humanizer;

    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Extensions for conversion of JSON to HTML.
    /// </summary>
    public static class JsonToHtmlExtensions
    {
        /// <summary>
        /// Specifies the type of output to display.
        /// </summary>
        public enum HTMLLayout 
        { 
            Released = 0,
            Basic1,               
        }

        public static string ToHTML(this JObject jsonObject, string cardName, HTMLLayout layout, TypeInfo pocoTypeInfo, string headerTagPropertyName)
        {
            // The switch has only a default branch, so Released, Basic1 and any integer cast to
            // HTMLLayout all produce the basic layout.
            switch (layout)
            {
                default:
                    return jsonObject.GetHtmlForBasicLayout1(cardName, pocoTypeInfo, headerTagPropertyName);
            } 
        }

        public static string ToHTML(this JObject jsonObject, HTMLLayout layout, TypeInfo pocoTypeInfo)
        {
            // As with the card overload, the layout value has no effect on the output.
            switch (layout)
            {
                default:
                    return jsonObject.GetHtmlForBasicLayout1(pocoTypeInfo);
            } 
        }

        private static string GetHtmlForBasicLayout1(this JObject jsonObject, string cardName, TypeInfo pocoTypeInfo, string headerTagPropertyName)
        {
            var propertyTagAttributes = GetPropertyTagAttributes(pocoTypeInfo);

            // The order of the Append steps is the order of the sections in the markup. The header
            // area receives cardName and the name of the property used as the header tag.
            return new StringBuilder().Append("<div class=\"formatted-object\">")
                .AppendHeaderArea(jsonObject, propertyTagAttributes, cardName, headerTagPropertyName)
                .AppendContentAreaTaggedProperties(jsonObject, propertyTagAttributes, headerTagPropertyName)
                .AppendContentAreaUntaggedProperties(jsonObject, propertyTagAttributes)
                .AppendContentAreaIDProperties(jsonObject, propertyTagAttributes)
                .Append("</div>")
                .ToString();
        }

        private static string GetHtmlForBasicLayout1(this JObject jsonObject, TypeInfo pocoTypeInfo)
        {
            var propertyTagAttributes = GetPropertyTagAttributes(pocoTypeInfo);

            // With no card there is no header area, and the literal "header" is passed to the
            // tagged-properties step as the header tag property name.
            return new StringBuilder().Append("<div class=\"formatted-object\">")
                .AppendContentAreaTaggedProperties(jsonObject, propertyTagAttributes, "header")
                .AppendContentAreaUntaggedProperties(jsonObject, propertyTagAttributes)
                .AppendContentAreaIDProperties(jsonObject, propertyTagAttributes)
                .Append("</div>")
                .ToString();
        }
        
        /// <summary>
        /// Goes through the properties of a POCO class and builds a dictionary of the tag attributes found.
        /// </summary>
        /// <param name="pocoTypeInfo">TypeInfo of the POCO.</param>
        /// <returns>Dictionary of properties and their PropertyTagAttribute.</returns>
        private static Dictionary<string, PropertyTagAttribute> GetPropertyTagAttributes(TypeInfo pocoTypeInfo)
        {
            // Each declared property maps to its first PropertyTagAttribute, or to null when it
            // has none, so untagged properties still become keys.
            IEnumerable<KeyValuePair<string, PropertyTagAttribute>> objectProperties =
                pocoTypeInfo.DeclaredProperties.Select(
                    prop =>
                    new KeyValuePair<string, PropertyTagAttribute>(
                        prop.Name,
                        prop.GetCustomAttributes(typeof(PropertyTagAttribute)).FirstOrDefault() as PropertyTagAttribute));

            // Only the direct base type is read; properties declared further up the hierarchy are
            // not included.
            IEnumerable<KeyValuePair<string, PropertyTagAttribute>> baseTypeProperties =
                pocoTypeInfo.BaseType.GetTypeInfo().DeclaredProperties.Select(
                    prop =>
                    new KeyValuePair<string, PropertyTagAttribute>(
                        prop.Name,
                        prop.GetCustomAttributes(typeof(PropertyTagAttribute)).FirstOrDefault() as PropertyTagAttribute));

            // Union removes pairs that compare equal. If the same property name remains with
            // different attribute values, ToDictionary throws ArgumentException.
            return objectProperties.Union(baseTypeProperties).ToDictionary(pair => pair.Key, pair => pair.Value);
        }
    }
}
