using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    /// <summary>
    /// Geändert wird der Datentyp in einer Feature-Klasse/Tabelle
    /// </summary>
    internal class DataModelChangeDataType
    {
        #region ***** Property *****
        // Helper für das updaten
        private DocumentStructure updateHelper { get; set; }
        // Feature-Klasse-Name
        private string fcName { get; set; }
        // Spalten-Name der Feature-Klasse
        private string columnName { get; set; }
        // holt die info ob der normale weg eines Updates 
        // über CreateNewTables, AddAttributes und AddSQLDDLString exestiert
        bool isExists = false;
        #endregion

        #region ***** Contructor *****
        /// <summary>
        /// The existence check runs once here, so ExecuteDataTypeOnColumn relies on the table state
        /// at construction time.
        /// </summary>
        internal DataModelChangeDataType(DocumentStructure updateHelper, string fcName, string columnName)
        {
            this.updateHelper = updateHelper;
            this.fcName = fcName;
            this.columnName = columnName;
            // hat immer true wenn der normale update weg gegangen wird
            CheckIsTableExists();
        }
        #endregion

        #region ***** Methode *****
        /// <summary>
        /// ändert den Datentyp der Spalte der Feature-Klasse
        /// </summary>
        internal void ChangeDataTypeOnColumn(string newDataType, string effektId)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Oracle-style syntax; newDataType is appended as raw text, while {0} and {1} are
            // filled later with table and column names.
            string sqlCommandString = @"alter table {0} modify {1} " + newDataType;
            ExecuteDataTypeOnColumn(sqlCommandString, effektId);
        }

        internal void ChangePGDataTypeOnColumn(string newDataType, string effektId)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // PostgreSQL variant of the same statement.
            string sqlCommandString = @"alter table {0} alter column {1} type " + newDataType;
            ExecuteDataTypeOnColumn(sqlCommandString, effektId);
        }

        /// <summary>
        /// führt das übergebene Kommando auf der Tabelle aus (ALTER TABLE..)
        /// </summary>
        internal void ExecuteDataTypeOnColumn(string sqlCommandString, string effektId)
        {
            // When the table or column was missing, nothing is executed and no further message is
            // shown, because the constructor already reported the error.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            //ändert den Datentyp der Spalte in der Tabelle
            if (isExists)
            {
                //Spalte muss für den Feldtyp-Wechsel leer sein
                if(updateHelper.TBConnection.FeatureClasses[fcName].GetFeatures($"{columnName} is not NULL").Count == 0)
                {
                    // Runs only when every row has NULL in the column, since the type change
                    // requires an empty column.
                    new Command(string.Format(sqlCommandString, fcName, columnName), updateHelper.TBConnection).ExecuteNonQuery();
                }
                else
                {
                    // With data present the change is skipped and the user is told which class,
                    // column and effect id are affected.
                    MessageBox.Show(
                                string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.DMmsgTextFailUpdateType, fcName, columnName, effektId),
                                BELDERIX.IM.CH.Gas.Properties.Resources.genModulName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// prüft ob für die FeatureKlasse die placeholder FC und Attribute bereits durch den normalen Update Prozess angelegt wurden
        /// trifft dies nicht zu wird eine Meldung/Error in den Update output geschrieben
        /// </summary>
        private void CheckIsTableExists()
        {
            bool successfullyCheck = false;

            // Both the table and the attribute must already exist from the regular update steps
            // before a type change is attempted.
            if (updateHelper.TBConnection.ExistsTable(fcName))
            {
                //prüft auf vorhandensein eines Attributes auf der Tabelle
                if (updateHelper.TBConnection.FeatureClasses[fcName].Attributes.Get(columnName) != null)
                {
                    successfullyCheck = true;
                }
            }

            if (!successfullyCheck)
            {
                //anlegen Fehlermeldung wenn die gewünschte Klasse/Attribt nicht im Datenmodell auftaucht
                updateHelper.SendUpdateInfoMessage(
                    UpdateMessageType.Error,
                    string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.DataModelChangeDataTypeCouldNotFindTable, fcName));
                // The error goes into the update output and not to an exception, so the update run
                // continues.
                isExists = false;
                return;
            }
            isExists = true;
        }
        #endregion
    }
}
