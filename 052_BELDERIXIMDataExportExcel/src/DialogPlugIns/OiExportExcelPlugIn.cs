/*
 * Extends the configuration dialog with two optional helper combo boxes for choosing a geometry
 * data format and type. On load it looks up each combo by its API name, fills it with a "please
 * select" item followed by the enum members marked with DisplayAttribute, and subscribes to its
 * selection changes. A real selection is copied into the GEOMDATAFORMAT or GEOMDATATYPE field, and
 * the combo is then reset to its first item. Mode changes enable the combos in Edit, Insert and
 * Find modes and disable them otherwise. The isExist flags record which combos were found, so
 * later handlers touch only those.
 */
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data.MetaData;
using log4net;
using System.Linq;
using System.Reflection;
using System;
using BELDERIX.IM.Data.Export.Excel.Properties;
using BELDERIX.IM.API.Licensing;
using Autodesk.Map.IM.Forms.DialogControls;
using BELDERIX.IM.Data.Export.Excel.Enums;
using BELDERIX.API.Core.Products;

namespace BELDERIX.IM.Data.Export.Excel.DialogPlugIns
{
    public class OiExportExcelPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Assigned in the Load handler and used only to log failures in SetValueToControl.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// first part ApiIsn  and helper field with name of second part Geometrey Filter control
        /// </summary>
        private const string listboxGeomDataFormatName = "$APISELECTGEOMDATAFORMAT";
        private ComboBox listboxGeomDataFormat;
        /// <summary>
        /// Set in the Load handler; until then it is false, so a mode change before load leaves the
        /// combos alone.
        /// </summary>
        private bool isExistListboxGeomDataFormat;

        private const string listboxGeomDataTypeName = "$APISELECTGEOMDATATYPE";
        private ComboBox listboxGeomDataType;
        private bool isExistListboxGeomDataType;

        public OiExportExcelPlugIn()
        {
            Load += OiExportExcelPlugIn_Load;
            ModeChanged += OiExportExcelPlugIn_ModeChanging;
        }
        /// <summary>
        /// Reads the product name from the assembly, looks up that product's title (null if the
        /// product is not known), and returns whether the license manager activates a license for
        /// this assembly, title and module name.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
        }

        private void OiExportExcelPlugIn_Load(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            if (!Dialog.Controls.Contains(listboxGeomDataFormatName))
            {
                isExistListboxGeomDataFormat = false;
            }
            else
            {

                isExistListboxGeomDataFormat = true;
                listboxGeomDataFormat = Dialog.Controls.ApiItem(listboxGeomDataFormatName) as ComboBox;
                GeomDataFormatLoadValues();
                listboxGeomDataFormat.SelectionChanged += ListboxGeomDataFormat_SelectionChanged;
            }

            if (!Dialog.Controls.Contains(listboxGeomDataTypeName))
            {
                isExistListboxGeomDataType = false;
            }
            else
            {

                isExistListboxGeomDataType = true;
                listboxGeomDataType = Dialog.Controls.ApiItem(listboxGeomDataTypeName) as ComboBox;
                GeomDataTypeLoadValues();
                listboxGeomDataType.SelectionChanged += ListboxGeomDataType_SelectionChanged;
            }

        }

        private void GeomDataFormatLoadValues()
        {

            // add an "empty" item and then the values of the geofeature types
            listboxGeomDataFormat.Items.Add(Resources.DlgPlugInComboboxPleaseSelect);

            // Each item's text is the member name from ToString, which
            // GeomFormats.GetGeomDataFormat can map back case-insensitively.
            foreach (var item in EnumUtils.FilterEnumWithAttributeOf<GeomDataFormats, DisplayAttribute>())
            {
                listboxGeomDataFormat.Items.Add(item.ToString());
            }
        }

        private void GeomDataTypeLoadValues()
        {

            // add an "empty" item and then the values of the geofeature types
            listboxGeomDataType.Items.Add(Resources.DlgPlugInComboboxPleaseSelect);

            foreach (var item in EnumUtils.FilterEnumWithAttributeOf<GeomDataTypes, DisplayAttribute>())
            {
                listboxGeomDataType.Items.Add(item.ToString());
            }
        }

        /// <summary>
        /// Despite its name, this handler is attached to ModeChanged, so it runs after the mode has
        /// changed and reads the new Dialog.Mode.
        /// </summary>
        private void OiExportExcelPlugIn_ModeChanging(object sender, EventArgs e)
        {
            if (CheckDialogState())
            {
                if (isExistListboxGeomDataFormat)
                {
                    listboxGeomDataFormat.Enabled = true;
                }

                if (isExistListboxGeomDataType)
                {
                    listboxGeomDataType.Enabled = true;
                }
            }
            else
            {
                if (isExistListboxGeomDataFormat)
                {
                    listboxGeomDataFormat.Enabled = false;
                }
                if (isExistListboxGeomDataType)
                {
                    listboxGeomDataType.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns true only for Edit, Insert and Find; View and any other mode return false.
        /// </summary>
        private bool CheckDialogState()
        {
            switch (Dialog.Mode)
            {
                case DialogMode.View:
                    return false;
                case DialogMode.Edit:
                case DialogMode.Insert:
                case DialogMode.Find:
                    return true;
                default:
                    return false;
            }
        }

        private void ListboxGeomDataFormat_SelectionChanged(object sender, ComboBoxEventArgs e)
        {
            SetValueToControl(listboxGeomDataFormat, "GEOMDATAFORMAT");
        }

        private void ListboxGeomDataType_SelectionChanged(object sender, ComboBoxEventArgs e)
        {
            SetValueToControl(listboxGeomDataType, "GEOMDATATYPE");
        }

        /// <summary>
        /// Returns without changes when the target field does not exist or the placeholder item is
        /// selected. Otherwise it copies the selected text into the field and resets the combo to
        /// index 0, the placeholder. If that reset raises SelectionChanged again, the nested call
        /// sees the placeholder and returns at the second check, so no loop follows.
        /// </summary>
        private void SetValueToControl(ComboBox fromCombobox, string toControlName)
        {
            if (!Dialog.Controls.Contains(toControlName))
            {
                return;
            }

            if (fromCombobox.SelectedValue == BELDERIX.IM.Data.Export.Excel.Properties.Resources.DlgPlugInComboboxPleaseSelect)
            {
                return;
            }

            Dialog.Controls.Item(toControlName).Value = fromCombobox.SelectedValue;
            try
            {
                /// Do not use ValueChanged or 
                /// the next time the dialogue opens, this value will be set
                /// or the active “addition” state will be turned off.
                fromCombobox.Items.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                // A failed reset is only logged at debug level; by then the field has already
                // received the value.
                logger.Debug(ex.Message);
            }
        }
    }
}
