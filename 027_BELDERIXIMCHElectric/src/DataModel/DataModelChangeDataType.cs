/*
 * Changes a column's SQL data type in a feature class, but only when the table and column exist
 * and no row holds a non-null value in that column. The constructor checks existence once and
 * caches the result in isExists. Each public method builds an ALTER TABLE template with
 * placeholders for the table and column, and the shared executor fills in those placeholders and
 * runs it. If any row has a value in the column, an error message box is shown instead and the
 * column is left unchanged.
 */
using System;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Electric.DataModel;

/// <summary>
/// This class changes the data type of a column in a table/feature class,
/// as long as the column holds no values.
/// </summary>
internal class DataModelChangeDataType
{
    /// <summary>
    /// Set only by CheckIsTableExists during construction; when false, both change methods return
    /// silently after the null check.
    /// </summary>
    bool isExists;

    private DocumentStructure updateHelper { get; set; }
    private string fcName { get; set; }
    private string columnName { get; set; }

    internal DataModelChangeDataType(DocumentStructure updateHelper, string fcName, string columnName)
    {
        this.updateHelper = updateHelper;
        this.fcName = fcName;
        this.columnName = columnName;
        CheckIsTableExists();
    }

    /// <summary>
    /// change the column type with the "alter table ... modify" syntax
    /// </summary>
    internal void ChangeDataTypeOnColumn(string newDataType, string effektId)
    {
        if (updateHelper == null)
        {
            throw new ArgumentNullException("updateHelper");
        }

        // newDataType is appended as is, while {0} and {1} are filled later with fcName and
        // columnName; for example "varchar2(50)" gives "alter table {0} modify {1} varchar2(50)".
        string sqlCommandString = @"alter table {0} modify {1} " + newDataType;

        ExecuteDataTypeOnColumn(sqlCommandString, effektId);
    }

    /// <summary>
    /// change the column type with the PostgreSQL "alter column ... type" syntax
    /// </summary>
    internal void ChangePGDataTypeOnColumn(string newDataType, string effektId)
    {
        if (updateHelper == null)
        {
            throw new ArgumentNullException("updateHelper");
        }

        string sqlCommandString = @"alter table {0} alter column {1} type " + newDataType;

        ExecuteDataTypeOnColumn(sqlCommandString, effektId);
    }

    private void ExecuteDataTypeOnColumn(string sqlCommandString, string effektId)
    {
        if (updateHelper == null)
        {
            throw new ArgumentNullException("updateHelper");
        }

        if (isExists)
        {
            // Selects the rows where the column is non-null; a single such row is enough to block
            // the type change.
            Rows columnData = (Rows)updateHelper.TBConnection.FeatureClasses[fcName].GetFeatures(string.Format("{0} is not NULL", columnName));

            if (columnData.Count == 0)
            {
                Command c = new Command(string.Format(sqlCommandString, fcName, columnName), updateHelper.TBConnection);

                c.ExecuteNonQuery();
            }
            else
            {
                // effektId is used only in the text of this message.
                MessageBox.Show(
                    string.Format(CH.Electric.Properties.Resources.DMmsgTextFailUpdateType, fcName, columnName, effektId),
                    CH.Electric.Properties.Resources.genModulName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }

    private void CheckIsTableExists()
    {
        bool isTableAndColEx = false;

        // The column lookup runs only after the table is confirmed to exist, so the feature class
        // is fetched by name only for an existing table.
        if (updateHelper.TBConnection.ExistsTable(fcName))
        {
            if ((updateHelper.TBConnection.FeatureClasses[fcName]).Attributes.Get(columnName) != null)
            {
                isTableAndColEx = true;
            }
        }

        if (!isTableAndColEx)
        {
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, string.Format("Die Tabelle {0} konnte nicht aktuallisiert werden!", fcName));
            isExists = false;
        }
        else
        {
            isExists = true;
        }
    }
}
