/*
 * Checks that TypeFinder finds a type by full name across the assemblies it was given. It throws
 * plain Exceptions with fixed messages for an unknown name or a null assembly list.
 */
namespace Common.Support.Tests
{
    using System;
    using System.Reflection;

    using Xunit;

    public class TypeFinderTests
    {
        [Fact]
        public void GetTypeFromFullName_SearchesEveryAssembly()
        {
            // The core library assembly comes first, so the lookup must move past it to the second
            // assembly to find the match.
            var typeFinder = new TypeFinder(new[] { typeof(object).GetTypeInfo().Assembly, typeof(TypeFinder).GetTypeInfo().Assembly });

            Assert.Equal(typeof(TypeFinder), typeFinder.GetTypeFromFullName("Common.Support.TypeFinder"));
        }

        [Fact]
        public void TypeFinder_ThrowsForUnknownTypeAndMissingAssemblies()
        {
            var typeFinder = new TypeFinder(new[] { typeof(TypeFinder).GetTypeInfo().Assembly });

            Assert.Equal("Type Common.Support.Nothing was not found in any specified assemblies",
                Assert.Throws<Exception>(() => typeFinder.GetTypeFromFullName("Common.Support.Nothing")).Message);
            Assert.Equal("No typeLookupAssemblies were specified.", Assert.Throws<Exception>(() => new TypeFinder(null)).Message);
        }
    }
}
