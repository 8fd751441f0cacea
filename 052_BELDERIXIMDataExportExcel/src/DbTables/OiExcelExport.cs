/*
 * Wraps one row of the OI_EXPORT_EXCEL configuration table and exposes its columns as typed
 * properties. Getters read straight from the row's attributes and setters write through
 * SetValueToAttribut, so this object stores nothing of its own beyond the row. The constructor
 * rejects null rows, rows from other tables and rows whose connection is not a TBConnection.
 * GetEntries lazily wraps every row of the table. GetFileName and GetWorksheetName pick a name
 * from FileName and FClassName in opposite priority, each with its own fallback.
 */
using BELDERIX.IM.API.Data;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using System;
using System.Collections.Generic;
using BELDERIX.IM.Data.Export.Excel.Properties;

namespace BELDERIX.IM.Data.Export.Excel.DbTables
{
    /// <summary>
    /// These Field attributes declare the table's columns; ID is a unique, indexed, read-only key,
    /// and ACTIVE uses AttrExportedNormalizer for its index values.
    /// </summary>
    [Field(ATTRIBUTE_ID, typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [Field(ATTRIBUTE_ACTIVE, typeof(bool), IndexNormalizer = typeof(AttrExportedNormalizer))]
    [Field(ATTRIBUTE_EXPORTNAME, typeof(string))]
    [Field(ATTRIBUTE_F_CLASS_NAME, typeof(string))]
    [Field(ATTRIBUTE_FILENAME, typeof(string))]
    [Field(ATTRIBUTE_GEOMDATAFORMAT, typeof(string))]
    [Field(ATTRIBUTE_GEOMDATATYPE, typeof(string))]

    public sealed class OiExcelExport : MetaDataEntry
    {
        private const string ACTIVE_WHERECLAUSE = "ACTIVE = 1";
        public const string TABLE_NAME = "OI_EXPORT_EXCEL";
        public const string ATTRIBUTE_ID = "ID";
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        public const string ATTRIBUTE_EXPORTNAME = "EXPORTNAME";
        public const string ATTRIBUTE_F_CLASS_NAME = "F_CLASS_NAME";
        public const string ATTRIBUTE_FILENAME = "FILENAME";
        public const string ATTRIBUTE_GEOMDATAFORMAT = "GEOMDATAFORMAT";
        public const string ATTRIBUTE_GEOMDATATYPE = "GEOMDATATYPE";
        /// <summary>
        /// Replaces a null ACTIVE value with false, so indexing never sees null; non-null values
        /// pass through unchanged.
        /// </summary>
        private class AttrExportedNormalizer : INormalizer
        {
            public object Normalize(object obj)
            {
                return obj?? false;
            }
        };
       
        /// <summary>
        /// The single backing row; all property reads and writes go through its attributes, so
        /// changes land in the row rather than in this object.
        /// </summary>
        private readonly Row row;
        /// <summary>
        /// The cast cannot fail on an instance built by the constructor, which rejects rows whose
        /// connection is not a TBConnection.
        /// </summary>
        private TBConnection Connection
        {
            get
            {
                return (TBConnection)row.Table.Connection;
            }
        }

        public long Id
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_ID).ValueLong;
            }
        }

        public bool Active
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_ACTIVE).ValueBool;
            }
            set
            {
                // The flag is written as the number 1 or 0, not as a bool value.
                SetValueToAttribut(ATTRIBUTE_ACTIVE, value == true? 1: 0);
            }
        }


        public string ExportName
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_EXPORTNAME).ValueString;
            }
            set
            {
                SetValueToAttribut(ATTRIBUTE_EXPORTNAME, value);
            }
        }

        public string FClassName
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_F_CLASS_NAME).ValueString;
            }
            set
            {
                SetValueToAttribut(ATTRIBUTE_F_CLASS_NAME, value);
            }
        }

        public string FileName
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_FILENAME).ValueString;
            }
            set
            {
                SetValueToAttribut(ATTRIBUTE_FILENAME, value);
            }
        }

        public string GeomDataFormat
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_GEOMDATAFORMAT).ValueString;
            }
            set
            {
                SetValueToAttribut(ATTRIBUTE_GEOMDATAFORMAT, value);
            }
        }

        public string GeomDataType
        {
            get
            {
                return row.Attributes.Get(ATTRIBUTE_GEOMDATATYPE).ValueString;
            }
            set
            {
                SetValueToAttribut(ATTRIBUTE_GEOMDATATYPE, value);
            }
        }

        public OiExcelExport(Row row)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            // The table name is compared case-insensitively, so a row from "oi_export_excel" is
            // accepted too.
            if (!string.Equals(row.Table.Name, TABLE_NAME, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(string.Format(Resources.RowNotFoundErrMsg, TABLE_NAME), "row");

            if (!(row.Table.Connection is TBConnection))
                throw new ArgumentException(Resources.InvalidConnection);

            this.row = row;
        }

        private void SetValueToAttribut(string attributName, object value)
        {
            row.Attributes[attributName].Value = value;
        }

        /// <summary>
        /// Liefert alle Konfigurationseinträge der Tabelle.
        /// </summary>
        internal static IEnumerable<OiExcelExport> GetEntries(TBConnection connection)
        {
            // Returns an empty sequence for a null connection instead of throwing; as this is an
            // iterator, neither this check nor the table lookup runs until the caller starts
            // enumerating.
            if (connection == null)
                yield break;

            var table = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME);

            // Every row is wrapped, inactive ones included; no filtering on Active happens here.
            foreach (Row row in table.GetRows())
            {
                yield return new OiExcelExport(row);
            }
        }

        /// <summary>
        /// Anything that formats an entry as text shows its export name, which may be null if that
        /// column is empty.
        /// </summary>
        public override string ToString()
        {
            return ExportName;
        }
        /// <summary>
        /// Prefers FileName, then FClassName, then a generated name made of the current local date
        /// and time in the form yyyyMMdd_HHmmss followed by "_OIExcelGen". The generated name
        /// changes from second to second, so two calls can return different names.
        /// </summary>
        public string GetFileName()
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                return FileName;
            }
            else if (!string.IsNullOrEmpty(FClassName))
            {
                return FClassName;
            }
            return string.Format("{0:yyyyMMdd_HHmmss}_OIExcelGen", DateTime.Now);
        }
        /// <summary>
        /// Uses the reverse priority of GetFileName: FClassName first, then FileName, then
        /// "GenWorksheet". With both columns set, the file is named after FileName while the sheet
        /// is named after FClassName.
        /// </summary>
        public string GetWorksheetName()
        {
            if (!string.IsNullOrEmpty(FClassName))
            {
                return FClassName;
            }
            else if (!string.IsNullOrEmpty(FileName))
            {
                return FileName;
            }
            return "GenWorksheet";
        }
    }
}
