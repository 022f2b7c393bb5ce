/*
 * Exercises the string extension helpers, especially how each treats empty or null input. ToGuid
 * throws or returns Guid.Empty, the case and filter helpers return null, and the comma helpers
 * return an empty string or null.
 */
namespace Common.Support.Tests
{
    using System;

    using Common.Support.Extensions;

    using Xunit;

    public class StringExtensionsTests
    {
        [Fact]
        public void ToGuid_ParsesValidStringsAndRejectsOthersWithResourceMessage()
        {
            Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), "0f8fad5b-d9cb-469f-a165-70867728950e".ToGuid());
            Assert.Equal(Guid.Empty, "".ToGuid(allowNullInput: true));

            // Both bad text and empty input without allowNullInput throw a plain Exception whose
            // message is checked exactly.
            Assert.Equal("Guid not valid.", Assert.Throws<Exception>(() => "nope".ToGuid()).Message);
            Assert.Equal("Guid not valid.", Assert.Throws<Exception>(() => "".ToGuid()).Message);
        }

        [Fact]
        public void ToTitleCase_UpperCasesFirstCharacter()
        {
            Assert.Equal("Hello world", "hello world".ToTitleCase());
            Assert.Equal("A", "a".ToTitleCase());
            Assert.Null("".ToTitleCase());
        }

        [Fact]
        public void ToTitleCaseAndSpaced_SpacesBeforeCapitals()
        {
            // Each capital after the first gets a space before it, turning a property name into a
            // label.
            Assert.Equal("Square Feet Per Unit", "SquareFeetPerUnit".ToTitleCaseAndSpaced());
            Assert.Null(((string)null).ToTitleCaseAndSpaced());
        }

        [Fact]
        public void CommaLists_JoinAndSplitWithoutSpaces()
        {
            Assert.Equal("a,b,c", new[] { "a", "b", "c" }.ToCommaDelimitedString());
            Assert.Equal("", ((string[])null).ToCommaDelimitedString());

            // Items are trimmed, so spaces on either side of a comma are dropped.
            Assert.Equal(new[] { "a", "b", "c" }, "a, b ,c".ToIenumerable());
            Assert.Null("".ToIenumerable());
        }

        [Fact]
        public void CharacterFilters_KeepOnlyDigitsOrLettersAndDigits()
        {
            Assert.Equal("5551234567", "(555) 123-4567".ToNumbersOnly());
            Assert.Equal("A1b", "A-1 b!".ToLettersAndNumbersOnly());
            Assert.Null("".ToNumbersOnly());
        }
    }
}
