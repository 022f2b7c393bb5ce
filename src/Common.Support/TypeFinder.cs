/*
 * Resolves a type from its full name by searching a fixed set of assemblies given at construction.
 */
namespace Common.Support {
    using System;
    using System.Reflection;
    public class TypeFinder
    {
        private readonly Assembly[] _typeLookupAssemblies;
        public TypeFinder(Assembly[] typeLookupAssemblies)
        {
            if (typeLookupAssemblies == null)
            {
                throw new Exception("No typeLookupAssemblies were specified.");
            }

            _typeLookupAssemblies = typeLookupAssemblies;
        }

        public Type GetTypeFromFullName(string fullClassName)
        {
            // Assemblies are searched in array order and the first match wins, so a type in an
            // earlier assembly shadows a same-named type in a later one. With an empty array,
            // every lookup throws.
            foreach (var typeLookupAssembly in _typeLookupAssemblies)
            {
                var type = typeLookupAssembly.GetType(fullClassName);
                if (type != null)
                    return type;
            }

            throw new Exception($"Type {fullClassName} was not found in any specified assemblies");
        }
    }
}
