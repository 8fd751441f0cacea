/*
 * Collects installed Autodesk products from the local machine registry into the inherited software
 * list. Two roots are scanned; under each, every product key holds version keys whose ProductName
 * and Release values give a Software entry, and an optional "Service Packs" key can override the
 * release. HKLM_GetString reads each value and turns missing keys or read errors into an empty
 * string.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Extensions;
using Microsoft.Win32;

namespace BELDERIX.IM.API.Products
{
    public class SoftwareListWithAdsk : SoftwareList
    {
        public List<Software> GetAutodeskSoftware(Application app)
        {
            // The inherited list is cleared first, so each call returns only what this scan finds.
            softwares.Clear();

            ReadAutodeskSoftware();

            return softwares;
        }

        void ReadAutodeskSoftware()
        {
            LoadAutodeskProducts(@"SOFTWARE\Autodesk\IMAdmin");
            LoadAutodeskProducts(@"SOFTWARE\Autodesk\AutoCAD");
        }

        /// <summary>
        /// A missing root key is skipped, so a machine with only one of the two roots still yields
        /// results.
        /// </summary>
        private void LoadAutodeskProducts(string registryRootPath)
        {
            RegistryKey autodeskRegestryKey = Registry.LocalMachine.OpenSubKey(registryRootPath);

            if (autodeskRegestryKey == null)
                return;

            //there can be multile subkeys for the different products (ACAD, IMAdminAcad, IMAdminLts, IMLts, IMSitemgr)
            foreach (string regProduct in autodeskRegestryKey.GetSubKeyNames())
            {
                // Path.Combine joins with a backslash on Windows, matching registry paths:
                // "SOFTWARE\Autodesk\AutoCAD" and "P" become "SOFTWARE\Autodesk\AutoCAD\P".
                string productRegistryPath = Path.Combine(registryRootPath, regProduct);

                //each product has multiple versions
                foreach (string regVersionPath in Registry.LocalMachine.OpenSubKey(productRegistryPath).GetSubKeyNames())
                {
                    // Version stays "unbekannt" when no Release value is found.
                    Software softwareFromReg = new Software("Autodesk unbekannt", "unbekannt");
                    string intalledProductsRegPath = Path.Combine(productRegistryPath, regVersionPath);

                    string productName = HKLM_GetString(intalledProductsRegPath, "ProductName");
                    // Version keys without a ProductName are not added.
                    if (!string.IsNullOrEmpty(productName))
                    {
                        softwareFromReg.Name = productName;

                        if (!string.IsNullOrEmpty(HKLM_GetString(intalledProductsRegPath, "Release")))
                        {
                            softwareFromReg.Version = HKLM_GetString(intalledProductsRegPath, "Release");
                        }

                        string intalledProductsRegPath_ServicePacks = Path.Combine(intalledProductsRegPath, "Service Packs");
                        RegistryKey intalledProductsRegKey_ServicePacksKey = Registry.LocalMachine.OpenSubKey(intalledProductsRegPath_ServicePacks);

                        if (intalledProductsRegKey_ServicePacksKey != null)
                        {
                            string[] spversions = intalledProductsRegKey_ServicePacksKey.GetSubKeyNames();

                            if (spversions.Length > 0)
                            {
                                // The last subkey name GetSubKeyNames returns is taken as the
                                // service pack to read, and a non-empty Release there replaces the
                                // version read above.
                                string spversion = Path.Combine(intalledProductsRegPath_ServicePacks, spversions[spversions.Length - 1]);

                                if (!string.IsNullOrEmpty(HKLM_GetString(spversion, "ProductName1")))
                                {
                                    softwareFromReg.Name = HKLM_GetString(spversion, "ProductName");
                                }

                                if (!string.IsNullOrEmpty(HKLM_GetString(spversion, "Release")))
                                {
                                    softwareFromReg.Version = HKLM_GetString(spversion, "Release");
                                }
                            }
                        }

                        softwares.AddOrUpdate(softwareFromReg);
                    }
                }
            }
        }

        /// <summary>
        /// Returns "" when the key is missing or reading throws, for example when the value is not
        /// a string and the cast fails; a missing value name gives null. Both count as absent in
        /// the IsNullOrEmpty checks.
        /// </summary>
        string HKLM_GetString(string path, string key)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(path);
                if (rk == null) return "";
                return (string)rk.GetValue(key);
            }
            catch
            {
                return string.Empty;
            }
        }

        // GETTING VERSION NUMBER FROM MAP.
        private string GetVersionFromMap()
        {
            try
            {
                return Autodesk.AutoCAD.ApplicationServices.Application.InfoCenter.SubAwareClientInfo.Split('|')[4];
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
