/*
 * Adds a toolbar button to a dialog that has reference records, and uses it to apply a chosen
 * reference record to the dialog's record in global update mode. The constructor subscribes to the
 * toolbar init event, and that handler adds the button only when reference rows exist. A click
 * lists the rows under display names, maps the user's choice back to a row name, then switches the
 * mode, selects that row and applies it. LicenseAvailable reads the assembly's product attribute,
 * looks up the product title by that name and asks the license manager to activate it.
 */
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.MAP.BOXtools.Properties;
using BELDERIX.IM.MAP.BOXtools.UI;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;

namespace BELDERIX.IM.MAP.BOXtools.ChangeGlobalWithReferenceRow
{
    public sealed class ChangeGlobalWithReferenceRow : DialogPlugIn
    {
        private readonly ToolBarButton toolBarButton = new ToolBarButton();
        private readonly string toolbarPictureName;
        private readonly string toolTipText;

        public ChangeGlobalWithReferenceRow()
        {
            // The button is added from this handler when the host raises InitToolBar, not from the
            // constructor.
            InitToolBar += InitChangeGlobalWithReferenceRowToolbar!;
            toolbarPictureName = "BTGlobalUpdate_light_16.png";
            toolTipText = Resources.ChangeGlobalWithReferenceRowToolTip;
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = this.GetType().Assembly;
            var assemblyAttribute = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault();
            var productName = assemblyAttribute.Product;
            // The null-conditional leaves the title null when no product matches the name, and
            // that null is passed on to license activation.
            var productTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly,
                productTitle,
                Resources.genModulName,
                false,
                false);
        }
        
        private void InitChangeGlobalWithReferenceRowToolbar(object sender, ToolBarEventArgs e)
        {
            // This check runs only when the toolbar is initialised, so the click path reads the
            // rows again and checks them itself.
            if (Dialog.ReferenceRecords.Rows().Count == 0)
            {
                return;
            }
            toolBarButton.Click += ChangeGlobalWithReferenceRow_Click;
            e.ToolBar.Buttons.Add(toolBarButton, toolbarPictureName, toolTipText);
        }
        
        private void ChangeGlobalWithReferenceRow_Click(object sender, EventArgs e)
        {
            RunChangeGlobalWithReferenceRow();
        }

        private void RunChangeGlobalWithReferenceRow()
        {
            var referenceRows = Dialog.ReferenceRecords.Rows();
            if (referenceRows.Count() == 0)
            {
                MessageBox.Show(Resources.ChangeGlobalWithReferenceRowNoReferenceRow);
                return;
            }

            // A prefix marks public records: "#" for ones the user owns and "*" for others. A
            // selected entry is matched back to its record to get the record's own name.
            Func<ReferenceRow, string> shownName = (ReferenceRow item) => item.IsPublic ? (item.IsOwner ? "#" + item.Name : "*" + item.Name) : item.Name;
            var chooseOneDialog = new ChooseOneDialog(referenceRows.Select(shownName).ToList())
            {
                Caption = Resources.ChangeGlobalWithReferenceRowChooseReferenceRowCaption,
                InfoText = Resources.ChangeGlobalWithReferenceRowChooseReferenceRow
            };
            // Cancelling or closing the chooser returns before the dialog mode is touched.
            if (chooseOneDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var selectedReferenceRecord = chooseOneDialog.SelectedValue;
            if (string.IsNullOrEmpty(selectedReferenceRecord))
            {
                return;
            }
            // A public row named "Pipes" that the user owns is listed as "#Pipes", so choosing
            // "#Pipes" yields "Pipes". If no listed name matches, the chosen text is used
            // unchanged.
            var selectedRowName = referenceRows.Where((ReferenceRow item) => shownName(item) == selectedReferenceRecord).Select((ReferenceRow item) => item.Name).FirstOrDefault();
            if (selectedRowName != null)
            {
                selectedReferenceRecord = selectedRowName;
            }
            // The mode is set to GlobalUpdate before the row is selected and applied to the
            // record.
            Dialog.Mode = DialogMode.GlobalUpdate;
            Dialog.ReferenceRecords.SelectRow(selectedReferenceRecord);
            Dialog.Record.SetReferenceRecord();
        }
    }
}
