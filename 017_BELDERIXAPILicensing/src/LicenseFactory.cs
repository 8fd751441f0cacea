using System.Reflection;

namespace BELDERIX.API.Licensing
{
    /// <summary>
    ///     Creates the licence a product asks for.
    /// </summary>
    public static class LicenseFactory
    {
        /// <summary>
        ///     A licence with the product (the assembly's AssemblyProduct) and the assembly version;
        ///     no user, date or signature yet.
        /// </summary>
        public static License CreateBasedOnAssemblyInformation(Assembly assembly)
        {
            return new License
            {
                ProductIdentifier = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product,
                ProductVersionString = assembly.GetName().Version?.ToString()
            };
        }
    }
}
