/*
 * Works out which industry model type a connection uses by reading an integer stored under a fixed
 * key in the connection's settings table through TBSettingsController. If no usable value is
 * stored and the caller allows it, a dialog asks the user for the type, the result is written
 * back, and the connection's meta tables are reloaded. Later calls then find the stored value and
 * show no dialog.
 */
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.UI;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.MetaData;
using System.Windows.Forms;

namespace BELDERIX.IM.Data.Transfer.Core.Settings
{
    public static class ConnectionTypeSettingsController
    {
        private const string ITEMKEY = "OI_SYNC_CONNECTIONTYPE";

        public static IndustryModelType GetConnectionType(TBConnection connection)
        {
            // Defaults to prompting, so this overload can open a modal dialog when no type is
            // stored yet.
            return GetConnectionType(connection, true);
        }

        public static IndustryModelType GetConnectionType(TBConnection connection, bool setNewModelType)
        {
            IndustryModelType industryModelType = GetType(connection);
            // When setNewModelType is false, a missing type comes back as NotSet with no dialog
            // and nothing written.
            if (setNewModelType && industryModelType == IndustryModelType.NotSet)
            {
                SelectDatamodelOption selectOption = new SelectDatamodelOption();
                SelectDatamodelOptions selectOptions = new SelectDatamodelOptions(selectOption);
                // If the dialog is cancelled, the type stays NotSet, and that value is still
                // written below because its integer text is not empty.
                if (selectOptions.ShowDialog() == DialogResult.OK)
                {
                    industryModelType = selectOption.SelectedConnectionType;
                }

                // Only a missing or unusable stored value (read as NotSet) reaches this point;
                // WriteSetting replaces it, so a usable stored type is never overwritten here.
                InsertSetting(connection, industryModelType);

                //Register client table
                connection.LoadMetaTables(false);
            }

            return industryModelType;
        }

        private static IndustryModelType GetType(TBConnection connection)
        {
            string valueString = TBSettingsController.ReadSetting(connection, ITEMKEY);
            // ReadSetting returns an empty string for a missing entry, and that falls through to
            // the failed parse below, which also gives NotSet.
            if (null == valueString)
            {
                return IndustryModelType.NotSet;
            }

            if (int.TryParse(valueString, out int connectionTypInt))
            {
                // Any integer text is cast straight to the enum, so a stored "2" gives the member
                // whose value is 2.
                return (IndustryModelType)connectionTypInt;
            }
            else
            {
                return IndustryModelType.NotSet;
            }
        }

        private static void InsertSetting(TBConnection connection, IndustryModelType type)
        {
            TBSettingsController.WriteSetting(connection, ITEMKEY, ((int)type).ToString());
        }
    }
}
