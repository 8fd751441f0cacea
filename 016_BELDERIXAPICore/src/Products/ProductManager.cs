/*
 * Holds one process-wide catalog of ten products. The catalog is created on the first GetInstance
 * call and filled once in the private constructor. Lookups return the first product matching a key
 * or name, or null. The filter methods return new lists of the products that have a given flag.
 */
namespace BELDERIX.API.Core.Products {
	using System.Collections.Generic;
    using System.Linq;


    public class ProductManager
	{
        /// <summary>
        /// Stays null until the first GetInstance call; every later call returns this instance.
        /// </summary>
        static ProductManager instance = null;
        static readonly object singletonLock = new object();

        List<Product> productList = new List<Product>();

		private ProductManager()
		{
            FillProductList();
        }

        public static ProductManager GetInstance()
        {
            // Checked once without the lock, so calls after creation skip locking. It is checked
            // again inside the lock, so two threads that both saw null create only one manager.
            if (instance == null)
            {
                lock (singletonLock)
                {
                    if (instance == null)
                    {
                        instance = new ProductManager();
                    }
                }
            }
            return instance;
        }

        public Product GetProductByKey(string productKey)
        {
            // Plain string equality, so keys match case-sensitively, and an unknown key yields
            // null.
            var resultProduct = productList.FirstOrDefault(p => p.Key == productKey);
            if (resultProduct != null)
                return resultProduct;

            return null;
        }

        public Product GetProductByName(string productName)
        {
            var resultProduct = productList.FirstOrDefault(p => p.Name == productName);
            if (resultProduct != null)
                return resultProduct;

            return null;
        }

        public List<Product> GetIndustryModelProducts()
        {
            // With the list below this gives seven products: all of them except GBCL, GBINTO and
            // GBSW.
            return productList.Where(p => p.IsIndustryModelProduct).ToList();
        }

        public List<Product> GetLicenseRequiredProducts()
        {
            // Gives GBBOX, GBLAM and GBGIS, the only entries created with licenseRequired set to
            // true.
            return productList.Where(p => p.LicenseRequired).ToList();
        }

        public List<Product> GetAllProducts()
        {
            // Returns the singleton's own list, not a copy, so changes made by one caller are seen
            // by every later lookup.
            return productList;
        }

        private void FillProductList()
        {
            CreateAndAddProduct("GBCL", "BELDERIX 360", false, false);
            CreateAndAddProduct("GBAPI", "BELDERIX API Framework", true, false);
            CreateAndAddProduct("GBBOX", "BELDERIX GIS BOXtools", true, true);
            CreateAndAddProduct("GBGCO", "BELDERIX GIS Collection", true, false);
            CreateAndAddProduct("GBLAM", "BELDERIX GIS Land Management", true, true);
            CreateAndAddProduct("GBGIS", "BELDERIX GIS Modules", true, true);
            CreateAndAddProduct("GBTEM", "BELDERIX GIS Templates", true, false);
            CreateAndAddProduct("GBINIM", "BELDERIX IM Internal Tools", true, false);
            CreateAndAddProduct("GBINTO", "BELDERIX Internal Tools", false, false);
            CreateAndAddProduct("GBSW", "BELDERIX Software Manager", false, false);
        }

        private void CreateAndAddProduct(string key, string productName, bool isIndustryModel, bool licenseRequired)
        {
            var newProduct = new Product(key, productName, isIndustryModel, licenseRequired);
            productList.Add(newProduct);
        }
    }
}
