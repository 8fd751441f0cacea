/*
 * Shows a document option page with two combo boxes whose display texts map, through two
 * dictionaries, to an integer and a boolean value stored per user in the document settings. The
 * constructor fills both boxes with the dictionary keys. On first activation the stored values are
 * read and turned back into their display texts. On unload the chosen texts are turned into values
 * and written. The shared StreetmanagementSettings instance is then reloaded so it sees the new
 * values. The page's license check uses the product name taken from this assembly's attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.IM.API;
using BELDERIX.IM.CH.Streetmanagement.Controllers;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System.Reflection;

namespace BELDERIX.IM.CH.Streetmanagement.Settings
{
    public partial class GbSmSettingsOptionPage : DocumentOptionPage
    {
        #region Defaults & Schnittstellen Definitionen

        /// <summary>
        /// Shared settings object; it supplies the item keys used for reading and writing and is
        /// reloaded after each save.
        /// </summary>
        private StreetmanagementSettings smSettings = StreetmanagementSettings.Instance;

        private static SmCalcLists smSetCalcList = new SmCalcLists();
        
        /// <summary>
        /// Maps the localized No/Yes texts shown in the combo box to the boolean that is stored.
        /// </summary>
        Dictionary<String, bool> coSetCreateHelplinesList = new Dictionary<string, bool>
            {
                {Resources.No, false},
                {Resources.Yes, true}
            };

        /// <summary>
        /// Maps display texts to the integer codes that are stored. The static smSetCalcList is
        /// already initialized when this instance field runs.
        /// </summary>
        private Dictionary<string, Int32> CoSectionsCalcList = smSetCalcList.getCoSectionsCalcList();
        
        #endregion Defaults & Schnittstellen Definitionen

        public GbSmSettingsOptionPage()
        {
            InitializeComponent();
            AutoScaleDimensions = new System.Drawing.SizeF(Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIX, Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            // Register event handler.
            Load += new EventHandler(GBSMSettingsOptionPage_Load);
            Unload += new UnloadEventHandler(GBSMSettingsOptionPage_Unload);
            ActivatedFirstTime += new EventHandler(GBSMSettingsOptionPage_ActivatedFirstTime);

            // Items are added in the dictionaries' enumeration order, so the combo boxes list
            // exactly their keys.
            foreach (string CoSection in CoSectionsCalcList.Keys)
            {
                this.coBo_SetCoSectionsCalc.Items.Add(CoSection);
            }
            foreach (string createHelpKey in coSetCreateHelplinesList.Keys)
            {
                this.coBo_AutoCreateHelplines.Items.Add(createHelpKey);
            }
        }

        /// <summary>
        /// Determines wether a license for this option page is available or not.
        /// </summary>
        /// <returns>True if a license is available; otherwise false.</returns>
        public sealed override bool LicenseAvailable()
        {
            // Current executing assembly is the information source.
            // You can fill a property page with information from another assembly.
            Assembly CalledFromAssembly = GetType().Assembly;

            // The product name comes from the AssemblyProductAttribute of the assembly that
            // defines this page's runtime type.
            string ProductName = CalledFromAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            Product product = ProductManager.GetInstance().GetProductByName(ProductName);
            // If no product has that name, DisplayName stays null and is passed on as null.
            string DisplayName = product?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(CalledFromAssembly, DisplayName, Resources.genModulName, false, false);
        }

        private void GBSMSettingsOptionPage_Load(object sender, System.EventArgs e)
        {
            this.Text = Resources.SetDlgSmSettingsMenuTitle;
            this.piBo_Banner.Image = (System.Drawing.Image)BELDERIX.IM.API.EmbResHelper.GetLogoSmallBitmap();
        }

        private void GBSMSettingsOptionPage_Unload(object sender, CancelEventArgs e)
        {

            // A cancelled unload writes nothing and does not reload settings.
            if (e.Cancel == true) { return; }

            // Nothing is written for a box with no selection, so the stored value stays as it was.
            if (this.coBo_SetCoSectionsCalc.SelectedItem != null)
            {
                Int32 calcCoSectionsDef = -1;
                CoSectionsCalcList.TryGetValue(this.coBo_SetCoSectionsCalc.SelectedItem.ToString(), out calcCoSectionsDef);
                if (calcCoSectionsDef != -1)
                {
                    Document.Settings.Write(Resources.genSettingsThema, smSettings.ItemKeyCalcCoSectionDef, Dependency.PerUser, calcCoSectionsDef);
                }
            }

            bool createHelplinesDef;
            // The boolean is written only if the selected text is one of the dictionary keys.
            if (this.coBo_AutoCreateHelplines.SelectedItem != null && 
                coSetCreateHelplinesList.TryGetValue(
                    this.coBo_AutoCreateHelplines.SelectedItem.ToString(), 
                    out createHelplinesDef))
            {
                Document.Settings.Write(Resources.genSettingsThema, smSettings.ItemKeyAutoCreateHelplines, Dependency.PerUser, createHelplinesDef);
            }

            // Reloaded only after both writes, so the shared instance picks up the values just
            // saved.
            smSettings.LoadSettings(Document);

            Document.Dialogs.UnloadAll();
        }

        private void GBSMSettingsOptionPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            // A stored value of -1 (the read default) means nothing is saved, and the box is left
            // untouched.
            int coSectionDefKey = Document.Settings.ReadInt32(Resources.genSettingsThema, 
                smSettings.ItemKeyCalcCoSectionDef, Dependency.PerUser, -1);
            if (coSectionDefKey != -1)
            {
                // Reverse lookup: for a stored code of 2, the key whose value is 2 is chosen. With
                // no match, the default pair has a null key and the box text is cleared.
                string coSectionDefValue = 
                    CoSectionsCalcList.FirstOrDefault(x => x.Value == coSectionDefKey).Key;
                this.coBo_SetCoSectionsCalc.Text = coSectionDefValue;
            }

            // With nothing stored, the default is false, so the No text is shown.
            bool coCreateHelplinesDefKey = Document.Settings.ReadBoolean(Resources.genSettingsThema, 
                smSettings.ItemKeyAutoCreateHelplines, Dependency.PerUser, false);
            
            string coCreateHelplinesDefValue = 
                coSetCreateHelplinesList.FirstOrDefault(x => x.Value == coCreateHelplinesDefKey).Key;
            this.coBo_AutoCreateHelplines.Text = coCreateHelplinesDefValue;

        }
    }
}
