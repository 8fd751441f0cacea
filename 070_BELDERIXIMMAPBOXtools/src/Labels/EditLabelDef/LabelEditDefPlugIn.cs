/*
 * Adds a menu entry to the form of a label feature class that opens DialogEditLabelDef for the
 * records currently in that form. The entry is offered only when the form's class is a label class
 * whose table exists. The plug-in reports itself available only if license activation for the
 * assembly's product succeeds.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.MAP.BOXtools.Properties;
using Autodesk.Map.IM.Data;
using System.Reflection;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.MAP.BOXtools.Labels.EditLabelDef
{
    public class LabelEditDefPlugIn : DialogPlugIn
    {
        public LabelEditDefPlugIn()
        {
            InitMenu += LabelEditDefPlugIn_InitMenu;
        }

        public sealed override bool LicenseAvailable()
        {
            // The product is looked up by the assembly's AssemblyProduct name; if none is found,
            // activation receives a null title.
            var productAttr = GetType().Assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(productAttr);
            return LicenseManager.GetInstance().ActivateLicenseV4(GetType().Assembly, product?.Title, Resources.genModulName, false, false);
        }

        private void LabelEditDefPlugIn_InitMenu(object sender, Autodesk.Map.IM.Forms.Events.MenuEventArgs e)
        {
            if (Dialog?.FeatureClass?.Type == FeatureClassType.Label && !Dialog.FeatureClass.TableDoesNotExist)
            {
                var subMenu = new MenuItem();
                subMenu.Text = Resources.LabelEditDefPlugIn_MainMenu_Text;
                var changeLabelDefItem = new MenuItem();
                changeLabelDefItem.Text = Resources.LabelEditDefPlugIn_MenuItem_ChangeLabelDef_Text;
                changeLabelDefItem.Click += ChangeLabelDefItem_Click;
                subMenu.MenuItems.Add(changeLabelDefItem);
                e.Menu.MenuItems.Add(subMenu);
            }
        }

        private void ChangeLabelDefItem_Click(object sender, Autodesk.Map.IM.Forms.Events.MenuItemClickEventArgs e)
        {
            var labelFeatureIDs = Dialog.Record.Fids;
            // The filter runs lazily; the dialog's constructor evaluates it once with ToList.
            var features = Dialog.FeatureClass.GetFeatures().Where(item => labelFeatureIDs.Contains(item.FID));
            var dlg = new DialogEditLabelDef(Document, features);
            dlg.ShowDialog();
        }
    }
}
