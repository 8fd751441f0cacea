/*
 * Builds Setting objects from a document's collection settings and reads the last used color from
 * the application settings. Each collection entry is an "Attribute: value" string, parsed into the
 * matching Setting field. A failure while reading records an error and returns the partly filled
 * setting instead of throwing.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Exceptions;
using BELDERIX.IM.CH.TbDisplayTools.Settings.StaticMethods;
using System;
using System.Drawing;

namespace BELDERIX.IM.CH.TbDisplayTools.Settings.IO
{
    public class SettingsReader
    {
        private Document document;

        public SettingsReader(Document doc)
        {
            document = doc;
        }

        /// <summary>
        /// Returns Transparent when no user entry exists; otherwise the stored hex text is
        /// converted, and text that cannot be parsed gives Black.
        /// </summary>
        internal Color ReadLastUsedColor()
        {
            if (!document.Application.Settings.Exists("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Autodesk.Map.IM.Settings.Dependency.User))
            {
                return Color.Transparent;
            }
            else
            {
                var cstring = document.Application.Settings.ReadString("BELDERIX.DISPLAYTOOLS", "LAST_USED_COLOR", Autodesk.Map.IM.Settings.Dependency.User);
                return Helper.GetColorFromString(cstring);
            }
        }

        internal Setting ReadSetting(string thema, string key, Autodesk.Map.IM.Settings.Dependency dep)
        {
            return ReadSetting(thema, key, dep, new Setting());
        }

        /// <summary>
        /// Fills the given setting in place and returns it; Itemkey and UserId are set before
        /// reading, so they are present even when reading fails.
        /// </summary>
        internal Setting ReadSetting(string thema, string key, Autodesk.Map.IM.Settings.Dependency dep, Setting setting)
        {
            try
            {
                setting.Itemkey = key;
                setting.UserId = dep.ToString();


                foreach (var entry in document.Settings.ReadCollectionString(thema, key, dep))
                {
                    // The value is the text between the first colon and any second one: "Color:
                    // FF0000" gives attribute "Color" and value "FF0000". An entry with no colon
                    // throws, which ends the loop and records the read error. Attribute names must
                    // match exactly, and unknown ones are skipped.
                    var e = entry.Split(':');
                    var attribute = e[0];
                    var entryValue = e[1].TrimStart(' ');

                    switch (attribute)
                    {
                        case ("Name"): setting.Name = entryValue; break;
                        case ("Type"): setting.SetType(entryValue); break;
                        case ("FileName"): setting.FileName = entryValue; break;
                        case ("IsDefault"): setting.isDefault = GetIsDefault(entryValue); break;
                        case ("Color"): setting.SymbolColor = Helper.GetColorFromString(entryValue); break;
                        default: break;
                    }
                }
            }
            catch (Exception)
            {
                setting.AddException(Resources.SettingsReader_ReadSetting_ErrCouldNotReadSetting);
            }
            return setting;
        }

        /// <summary>
        /// Text that is not a boolean counts as false rather than failing the whole setting.
        /// </summary>
        private bool GetIsDefault(string entryValue)
        {
            try
            {
                return Helper.GetBooleanFromString(entryValue);
            }
            catch (BooleanCouldNotBeConvertedException)
            {
                return false;
            }
        }
    }
}
