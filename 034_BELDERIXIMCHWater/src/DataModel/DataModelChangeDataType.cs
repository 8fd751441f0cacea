/*
 * Changes the data type of one column in a feature class table by running an ALTER TABLE statement
 * on the update helper's connection. The constructor checks once whether the table and column
 * exist, sends an error message through the helper if they don't, and stores the result. Both
 * public methods build a statement template for their SQL dialect and pass it to one shared
 * executor. The executor runs the statement only if that check passed and no feature has a
 * non-null value in the column; otherwise it shows an error dialog.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.DataModel
{
    class DataModelChangeDataType
    {
        /// <summary>
        /// Result of the constructor's existence check; when false, ExecuteDataTypeOnColumn does
        /// nothing, and only a new instance checks again.
        /// </summary>
        private bool isExists;

        private DocumentStructure updateHelper { get; set; }
        private String fcName { get; set; }
        private String columnName { get; set; }
        

        internal DataModelChangeDataType(DocumentStructure updateHelper, string fcName, string columnName)
        {
            this.updateHelper = updateHelper;
            this.fcName = fcName;
            this.columnName = columnName;

            // Runs at construction, so the existence result reflects the schema at that moment for
            // the whole life of the object.
            this.CheckIsTableExists();
        }

        internal void ChangeDataTypeOnColumn(string newDataType, string effektId)
        {
            if (this.updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // {0} and {1} are filled with the table and column names later, e.g. table T, column C
            // and newDataType varchar2(50) give "alter table T modify C varchar2(50)".
            string sqlCommandString = "alter table {0} modify {1} " + newDataType;
            this.ExecuteDataTypeOnColumn(sqlCommandString, effektId);
        }

        internal void ChangePGDataTypeOnColumn(string newDataType, string effektId)
        {
            if (this.updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            /*
             * alter table test alter column contact_name type char(35);
             */
            string sqlCommandString = "alter table {0} alter column {1} type " + newDataType;
            // Uses the same placeholders as ChangeDataTypeOnColumn, but in the ALTER COLUMN ...
            // TYPE form shown in the comment above.
            this.ExecuteDataTypeOnColumn(sqlCommandString, effektId);
        }

        #region helper
        private void ExecuteDataTypeOnColumn(string sqlCommandString, string effektId)
        {
            if (this.updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            if (isExists)
            {
                // column has no data in it
                if (updateHelper.TBConnection.FeatureClasses[fcName].GetFeatures(this.columnName + " is not NULL").Count == 0)
                {
                    // Reached only when the filter "<column> is not NULL" returns zero features,
                    // so no stored value in the column has to be converted.
                    Command sqlCommand = new Command(string.Format(sqlCommandString, fcName, columnName), updateHelper.TBConnection); 
                    sqlCommand.ExecuteNonQuery();
                    // data free column
                }
                else
                {
                    // data in column already
                    MessageBox.Show(String.Format(Resources.DMmsgTextFailUpdateType, this.fcName, this.columnName, effektId), 
                                    Resources.genModulName, 
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        private void CheckIsTableExists()
        {
            bool bColExists = false;

            // The column is looked up only when the table exists; Get returning null means the
            // column is absent.
            if (this.updateHelper.TBConnection.ExistsTable(this.fcName) == true)
            {
                if (this.updateHelper.TBConnection.FeatureClasses[this.fcName].Attributes.Get(this.columnName) != null)
                {
                    bColExists = true;
                }
            }

            if (!bColExists)
            {
                // A missing table and a missing column both produce this message, which is
                // formatted with the table name only.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.ErrorMessage, String.Format(Resources.ChangeDataTypeCannotUpdateTable, this.fcName));
                this.isExists = false;
            }
            else
            {
                this.isExists = true;
            }
        }
        #endregion

    }
}
