/*
 * Read-only product record whose display title is read from the assembly resources under
 * Product_{key}_Title when it is constructed.
 */
namespace BELDERIX.API.Core.Products {
    using System.Resources;


    public sealed class Product
    {
        public string Key { get; private set; }

        public string Name { get; private set; }

        public string Title { get; private set; }

        public bool IsIndustryModelProduct { get; private set; }

        public bool LicenseRequired { get; private set; }

        public Product(string key, string productName, bool isIndustryModel, bool licenseRequired)
        {
            Key = key;
            Name = productName;
            IsIndustryModelProduct = isIndustryModel;
            LicenseRequired = licenseRequired;
            ReadAndSetTitleFromResources(key);
        }

        private bool ReadAndSetTitleFromResources(string key)
        {
            ResourceManager resourceManager = Properties.Resources.ResourceManager;
            // GetString uses the current UI culture and returns null for a missing name, for
            // example an unknown key. Null or empty leads to the fallback title below, and the
            // constructor ignores the returned bool.
            Title = resourceManager.GetString($"Product_{key}_Title");

            if(string.IsNullOrEmpty(Title))
            {
                Title = "BELDERIX Unknow Product";
                return false;
            }
            return true;
        }
    }
}
