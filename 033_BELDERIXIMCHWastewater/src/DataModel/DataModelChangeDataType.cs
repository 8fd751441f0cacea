/*
 * Changes the SQL data type of one column in a feature class, but only while that column holds no
 * values. The constructor stores the helper, feature class name and column name, then checks at
 * once that the table and the attribute exist; the answer is kept in isExists. Each public entry
 * point checks the type text against a character pattern and builds an ALTER TABLE template,
 * either in "modify" form or in PostgreSQL "alter column ... type" form. ExecuteDataTypeOnColumn
 * then fills in the table and column names, counts the non-null rows, and either runs the command
 * or shows a stop message naming the effect id.
 */
using System;
using System.Text.RegularExpressions;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    internal class DataModelChangeDataType
    {
        #region Properties
        /// <summary>
        /// Supplies TBConnection for the existence check, the row query and the command, and also
        /// carries the warning channel.
        /// </summary>
        private DocumentStructure updateHelper { get; set; }

        private string fcName { get; set; }

        private string columnName { get; set; }

        /// <summary>
        /// Set once by CheckIsTableExists in the constructor; when false, every later alter call
        /// does nothing and gives no message.
        /// </summary>
        private bool isExists;
        #endregion

        #region Constructor
        internal DataModelChangeDataType(DocumentStructure updateHelper
            , string fcName
            , string columnName)
        {
            this.updateHelper = updateHelper;
            this.fcName = fcName;
            this.columnName = columnName;
            CheckIsTableExists();
        }
        #endregion

        #region Methods
        /// <summary>
        /// change data type of column (alter table ... modify)
        /// </summary>
        /// <param name="newDataType"></param>
        /// <param name="effektId"></param>
        internal void ChangeDataTypeOnColumn(String newDataType, string effektId)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");
            // Type text that fails the pattern is dropped with no message, so "NUMBER(10,2)" goes
            // through but text containing ';' ends the call here.
            if (!IsSafeDataType(newDataType)) return;

            // {0} and {1} are left for ExecuteDataTypeOnColumn to fill; for table "AB", column "C"
            // and type "varchar(50)" this becomes "alter table AB modify C varchar(50)".
            string strSql = "alter table {0} modify {1} " + newDataType;

            ExecuteDataTypeOnColumn(strSql, effektId);
        }

        /// <summary>
        /// change data type of column (PG: alter table ... alter column ... type)
        /// </summary>
        /// <param name="newDataType"></param>
        /// <param name="effektId"></param>
        internal void ChangePGDataTypeOnColumn(String newDataType, string effektId)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");
            if (!IsSafeDataType(newDataType)) return;

            // For the same inputs this yields "alter table AB alter column C type varchar(50)".
            string strSql = "alter table {0} alter column {1} type " + newDataType;

            ExecuteDataTypeOnColumn(strSql, effektId);
        }

        /// <summary>
        /// execute Sql Command
        /// </summary>
        /// <param name="sqlCommandString"></param>
        /// <param name="effektId"></param>
        private void ExecuteDataTypeOnColumn(string sqlCommandString, string effektId)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");

            //execute DataModel - alter table
            if (isExists)
            {
                // Names that do not fit the identifier pattern end the call silently, before any
                // query runs.
                if (!IsSafeIdentifier(fcName) || !IsSafeIdentifier(columnName)) return;

                //find values that are not null - if any found - stop with warning
                if (updateHelper.TBConnection.FeatureClasses[fcName].GetFeatures(string.Format("{0} is not NULL", columnName)).Count == 0)
                {
                    Command cmd;
                    cmd = new Command(string.Format(sqlCommandString, fcName, columnName), (Connection)updateHelper.TBConnection);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // The resource text takes fcName, columnName and effektId as placeholders 0, 1
                    // and 2.
                    MessageBox.Show(String.Format(Properties.Resources.DMmsgTextFailUpdateType, fcName, columnName, effektId)
                               , Properties.Resources.genModulName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

        private static bool IsSafeIdentifier(string value)
        {
            // The name must start with a letter or underscore and continue with letters, digits or
            // underscores, so "SL_1" passes while "1SL" and "a.b" fail.
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        private static bool IsSafeDataType(string value)
        {
            // Allows one or more letters, digits, underscores, spaces, commas or parentheses,
            // which covers forms such as "numeric(10, 2)".
            return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^[A-Za-z0-9_ ,()]+$");
        }

        private void CheckIsTableExists()
        {
            bool result = false;
            if (updateHelper.TBConnection.ExistsTable(fcName))
            {
                // Both conditions are needed: a table that exists but lacks the attribute still
                // counts as missing.
                if (updateHelper.TBConnection.FeatureClasses[fcName].Attributes.Get(columnName) != null)
                {
                    result = true;
                }
            }

            if (!result)
            {
                // The warning names only the feature class, even when the column is the part that
                // is missing.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, String.Format(Properties.Resources.genTableUpdateFailed, fcName));
                isExists = false;
            }
            else
            {
                isExists = true;
            }
        }
        #endregion
    }
}
