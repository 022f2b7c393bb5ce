namespace Common.Support.Extensions 
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;

    /// <summary>
    /// Collection of extension methods for transforming strings
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Takes a string and converts to a Guid.  Throws an exception if it can't find the Guid in the string
        /// </summary>
        public static Guid ToGuid(this string guidString, bool allowNullInput = false)
        {
            // Empty is treated like null. With allowNullInput, both return Guid.Empty.
            if (string.IsNullOrEmpty(guidString))
            {
                if (allowNullInput)
                {
                    return default(Guid);
                }

                throw new Exception(ErrorMessages.Guid_NotValid);
            }

            Guid parsedValue;
            // Whitespace-only text passes the check above, then fails here with the same message.
            if (!Guid.TryParse(guidString, out parsedValue))
            {
                throw new Exception(ErrorMessages.Guid_NotValid);
            }

            return parsedValue;
        }

        /// <summary>
        /// Takes a string and ToUpper's the first character and returns it
        /// </summary>
        /// <param name="inputString">The string to transform</param>
        /// <returns>Base string with first letter ToUpper'd</returns>
        public static string ToTitleCase(this string inputString)
        {
            // Empty input returns null, not an empty string.
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            if (inputString.Length > 0)
            {
                // char.ToUpper uses the current culture, so "hello" becomes "Hello".
                return char.ToUpper(inputString[0]) + inputString.Substring(1);
            }
            
            return inputString;
        }

        /// <summary>
        /// Strings the type of the unit.
        /// </summary>
        /// <param name="inputString">The input.</param>
        /// <returns>Returns spaced string for UI display</returns>
        public static string ToTitleCaseAndSpaced(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            var retVal = "";
            foreach (var c in inputString)
            {
                var upper = c.ToString().ToUpper();
                // Any character that ToUpper leaves unchanged gets a leading space, including
                // digits and punctuation: "unitType" becomes "unit Type", "ABC" becomes "A B C",
                // and "item1" becomes "item 1". The first letter is not capitalised.
                if (c.ToString() == upper)
                {
                    retVal += " " + c;
                }
                else
                {
                    retVal += c;
                }
            }

            // remove any whitespace on the end
            inputString = retVal.Trim();
            return inputString;
        }

        /// <summary>
        /// Joins strings into a single comma delimited string
        /// </summary>
        /// <param name="strings">The IEnumerable of strings to join</param>
        /// <returns>Comma delimited string, empty if there are no strings</returns>
        public static string ToCommaDelimitedString(this IEnumerable<string> strings)
        {
            var retVal = new StringBuilder();
            if (strings != null)
            {
                // ToList enumerates the source once. Null items add nothing, so ["a", null, "b"]
                // gives "a,,b". Items are not escaped, so a comma inside an item is
                // indistinguishable from a delimiter.
                var enumerable = strings.ToList();
                if (enumerable.Any())
                {
                    for (var i = 0; i < enumerable.Count; i++)
                    {
                        retVal.Append(enumerable[i]);
                        if (i < enumerable.Count - 1)
                        {
                            retVal.Append(",");
                        }
                    }
                }
            }

            return retVal.ToString();
        }

        /// <summary>
        /// Converts a comma delimited string into an IEnumerable of strings.  All spaces will be removed.
        /// </summary>
        public static IEnumerable<string> ToIenumerable(this string commaDelimitedString)
        {
            if (string.IsNullOrEmpty(commaDelimitedString))
            {
                return null;
            }

            // Every space is removed, including spaces inside items, but tabs are not. "a, b c"
            // gives ["a","bc"]. Empty segments are kept, so "a,,b," gives ["a","","b",""]. Null or
            // empty input returns null, not an empty sequence.
            return commaDelimitedString.Replace(" ", string.Empty).Split(',').ToList();
        }
        
        /// <summary>
        /// returns only numbers from a string
        /// </summary>
        public static string ToNumbersOnly(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            // char.IsDigit also accepts non-ASCII decimal digits. "a1-b2" gives "12". Input with
            // no digits returns an empty string, not null.
            return new string(inputString.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// Converts a string to letters and numbers only
        /// </summary>
        /// <param name="inputString">string source</param>
        /// <returns>string of letters and digits only</returns>
        public static string ToLettersAndNumbersOnly(this string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
            {
                return null;
            }

            // "a-b 1" gives "ab1". Input with no letters or digits returns an empty string.
            return new string(inputString.Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
