/*
 * Checks the exact HTML that ToHTML builds from a JSON object, with the object's type supplying
 * PropertyTag groupings. Fields whose tag starts with the header prefix go into a header span
 * after the title. Other tagged fields carry their tag as a class prefix, untagged fields use
 * plain classes, and the inherited id field comes last. The sample values cover HTML escaping, an
 * empty string that is left out, and a whitespace string shown as (blank).
 */
namespace Common.Support.Tests
{
    using System;
    using System.Reflection;

    using Common.Support.Attributes;
    using Common.Support.Extensions;

    using Newtonsoft.Json.Linq;

    using Xunit;

    public class JsonToHtmlExtensionsTests
    {
        /// <summary>
        /// Base type whose tagged Id is inherited, so these tests show that tags on base-class
        /// properties are found.
        /// </summary>
        public class Entity
        {
            [PropertyTag("id")]
            public Guid Id { get; set; }
        }

        public class Listing : Entity
        {
            [PropertyTag("header-title")]
            public string StreetAddress { get; set; }

            [PropertyTag("header-price")]
            public string AskingPrice { get; set; }

            [PropertyTag("detail")]
            public int SquareFeet { get; set; }

            [PropertyTag("detail")]
            public string Notes { get; set; }

            public string AgentName { get; set; }
        }

        /// <summary>
        /// Angle brackets and an ampersand must be escaped, the empty price is omitted, and the
        /// single-space note is rendered with the empty classes.
        /// </summary>
        private static readonly JObject Json = JObject.FromObject(new Listing
        {
            Id = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"),
            StreetAddress = "12 <Elm> St",
            AskingPrice = "",
            SquareFeet = 1200,
            Notes = " ",
            AgentName = "Tom & Jerry",
        });

        /// <summary>
        /// Builds expected output with the platform line break, which the exact string comparisons
        /// depend on.
        /// </summary>
        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, lines);
        }

        [Fact]
        public void ToHTML_WithHeader_RendersTitleHeaderTaggedUntaggedAndIdFieldsInOrder()
        {
            // The "header" prefix moves header-title into the header area, while the empty
            // header-price field does not appear at all.
            var html = Json.ToHTML("Homes & Land", JsonToHtmlExtensions.HTMLLayout.Basic1, typeof(Listing).GetTypeInfo(), "header");

            Assert.Equal(Lines(
                "<div class=\"formatted-object\"><span class=\"formatted-object-header\">",
                "<span class=\"formatted-object-title\">Homes &amp; Land</span>",
                "<span class=\"formatted-object-header-fields\"><span class=\"header-title-fieldname\">Street Address</span><span class=\"header-title-fieldvalue\">12 &lt;Elm&gt; St</span>",
                "</span>",
                "</span>",
                "<span class=\"detail-fieldname\">Square Feet</span><span class=\"detail-fieldvalue\">1200</span>",
                "<span class=\"detail-empty-fieldname\">Notes</span><span class=\"detail-empty-fieldvalue\">(blank)</span>",
                "<span class=\"fieldname\">Agent Name</span><span class=\"fieldvalue\">Tom &amp; Jerry</span>",
                "<span class=\"id-fieldname\">Id</span><span class=\"id-fieldvalue\">0f8fad5b-d9cb-469f-a165-70867728950e</span>",
                "</div>"), html);
        }

        [Fact]
        public void ToHTML_WithoutHeader_LeavesOutHeaderArea()
        {
            // With no title or header prefix, the div opens straight onto the first detail field
            // and header-tagged fields are dropped entirely.
            var html = Json.ToHTML(JsonToHtmlExtensions.HTMLLayout.Basic1, typeof(Listing).GetTypeInfo());

            Assert.Equal(Lines(
                "<div class=\"formatted-object\"><span class=\"detail-fieldname\">Square Feet</span><span class=\"detail-fieldvalue\">1200</span>",
                "<span class=\"detail-empty-fieldname\">Notes</span><span class=\"detail-empty-fieldvalue\">(blank)</span>",
                "<span class=\"fieldname\">Agent Name</span><span class=\"fieldvalue\">Tom &amp; Jerry</span>",
                "<span class=\"id-fieldname\">Id</span><span class=\"id-fieldvalue\">0f8fad5b-d9cb-469f-a165-70867728950e</span>",
                "</div>"), html);
        }
    }
}
