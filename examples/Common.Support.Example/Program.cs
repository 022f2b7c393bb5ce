/*
 * Builds one sample listing, converts it to a JSON object and prints the HTML that ToHTML renders
 * from it. The listing type's PropertyTag attributes decide where each field goes.
 */
namespace Common.Support.Example
{
    using System;
    using System.Reflection;

    using Common.Support.Attributes;
    using Common.Support.Extensions;

    using Newtonsoft.Json.Linq;

    public class Listing
    {
        [PropertyTag("id")]
        public int Id { get; set; }

        [PropertyTag("header-title")]
        public string StreetAddress { get; set; }

        [PropertyTag("detail")]
        public int SquareFeet { get; set; }

        /// <summary>
        /// Has no PropertyTag, so it is rendered with the plain fieldname and fieldvalue classes.
        /// </summary>
        public string AgentName { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            var listing = new Listing { Id = 7, StreetAddress = "12 Elm St", SquareFeet = 1200, AgentName = "Pat Lee" };

            Console.WriteLine(JObject.FromObject(listing).ToHTML(
                "Listing", JsonToHtmlExtensions.HTMLLayout.Basic1, typeof(Listing).GetTypeInfo(), "header"));
        }
    }
}
