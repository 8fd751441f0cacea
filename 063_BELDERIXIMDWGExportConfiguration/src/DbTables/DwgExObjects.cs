namespace BELDERIX.IM.DWG.Export.Configuration.DbTables
{
    using System;
    using System.Collections.Generic;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.MetaData;

    // Maps one row of DWG_EX_OBJECTS, the per-layer object style, to typed properties. The field
    // attributes declare the table's columns, indexes and types, so a column added here also needs
    // a constant and a property below.
    [FieldAttribute(ATTRIBUTE_FID, typeof(long), HasIndex = true, IndexIsUnique = true, IsReadOnly = true)]
    [FieldAttribute(ATTRIBUTE_FID_LAYER, typeof(long), HasIndex = true, IndexIsUnique = false)]
    [FieldAttribute(ATTRIBUTE_F_CLASS_NAME, typeof(string))]
    [FieldAttribute(ATTRIBUTE_OBJECT_STYLE, typeof(string))]
    [FieldAttribute(ATTRIBUTE_OBJECT_COLOR, typeof(int))]
    [FieldAttribute(ATTRIBUTE_OBJECT_BG_COLOR, typeof(int))]
    [FieldAttribute(ATTRIBUTE_SCALE, typeof(long))]
    [FieldAttribute(ATTRIBUTE_LINE_STYLE, typeof(string))]
    [FieldAttribute(ATTRIBUTE_LINE_SCALE, typeof(double))]
    [FieldAttribute(ATTRIBUTE_LINE_WEIGHT, typeof(double))]
    [FieldAttribute(ATTRIBUTE_MLINE_SCALE, typeof(double))]
    [FieldAttribute("MLINE_JUSTIFICATION", typeof(string))]
    [FieldAttribute(ATTRIBUTE_JOB_STATE, typeof(long))]
    [FieldAttribute(ATTRIBUTE_WHERE_FILTER, typeof(string))]
    [FieldAttribute(ATTRIBUTE_SORT_ORDER, typeof(long))]
    [FieldAttribute(ATTRIBUTE_HATCH_STYLE, typeof(string))]
    [FieldAttribute(ATTRIBUTE_HATCH_COLOR, typeof(int))]
    [FieldAttribute(ATTRIBUTE_HATCH_BG_COLOR, typeof(int))]
    [FieldAttribute(ATTRIBUTE_HATCH_SCALE, typeof(double))]
    [FieldAttribute(ATTRIBUTE_HATCH_LINE_STYLE, typeof(string))]
    [FieldAttribute(ATTRIBUTE_HATCH_LINE_SCALE, typeof(double))]
    [FieldAttribute(ATTRIBUTE_HATCH_LINE_WEIGHT, typeof(double))]
    [FieldAttribute(ATTRIBUTE_HATCH_ANGLE, typeof(double))]
    [FieldAttribute(ATTRIBUTE_OBJECT_BORDER, typeof(double))]
    public sealed class DwgExObjects : MetaDataEntry
    {
        // The constructor compares this name ignoring case, so a row from a table named in any
        // casing is accepted.
        public const string TABLE_NAME = "DWG_EX_OBJECTS";
        public const string ATTRIBUTE_FID = "FID";
        public const string ATTRIBUTE_FID_LAYER = "FID_LAYER";
        public const string ATTRIBUTE_F_CLASS_NAME = "F_CLASS_NAME";
        public const string ATTRIBUTE_OBJECT_STYLE = "OBJECT_STYLE";
        public const string ATTRIBUTE_OBJECT_COLOR = "OBJECT_COLOR";
        public const string ATTRIBUTE_OBJECT_BG_COLOR = "OBJECT_BG_COLOR";
        public const string ATTRIBUTE_SCALE = "SCALE";
        public const string ATTRIBUTE_LINE_STYLE = "LINE_STYLE";
        public const string ATTRIBUTE_LINE_SCALE = "LINE_SCALE";
        public const string ATTRIBUTE_LINE_WEIGHT = "LINE_WEIGHT";
        public const string ATTRIBUTE_MLINE_SCALE = "MLINE_SCALE";
        public const string ATTRIBUTE_JOB_STATE = "JOB_STATE";
        public const string ATTRIBUTE_WHERE_FILTER = "WHERE_FILTER";
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        public const string ATTRIBUTE_HATCH_STYLE = "HATCH_STYLE";
        public const string ATTRIBUTE_HATCH_COLOR = "HATCH_COLOR";
        public const string ATTRIBUTE_HATCH_BG_COLOR = "HATCH_BG_COLOR";
        public const string ATTRIBUTE_HATCH_SCALE = "HATCH_SCALE";
        public const string ATTRIBUTE_HATCH_LINE_STYLE = "HATCH_LINE_STYLE";
        public const string ATTRIBUTE_HATCH_LINE_SCALE = "HATCH_LINE_SCALE";
        public const string ATTRIBUTE_HATCH_LINE_WEIGHT = "HATCH_LINE_WEIGHT";
        public const string ATTRIBUTE_HATCH_ANGLE = "HATCH_ANGLE";
        public const string ATTRIBUTE_OBJECT_BORDER = "OBJECT_BORDER";

        // Every getter and setter goes straight through to this row, so changes become part of the
        // row's pending values and are not cached here.
        private readonly Row row;

        /// <summary>
        /// Gets the Connection
        /// </summary>
        private TBConnection Connection
        {
            // The constructor rejects any row whose connection is not a TBConnection, so this cast
            // does not yield null for an instance built through it.
            get { return this.row.Table.Connection as TBConnection; }
        }

        /// <summary>
        /// Gets the Fid
        /// </summary>
        public long Fid
        {
            // FID is declared read-only in the field attributes, so this property has only a
            // getter.
            get { return this.row.Attributes.Get(ATTRIBUTE_FID).ValueLong; }
        }

        /// <summary>
        /// Gets or sets the F_CLASS_NAME
        /// Default ""
        /// </summary>
        public string FeatureClassName
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_F_CLASS_NAME).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_F_CLASS_NAME, value); }
        }

        /// <summary>
        /// Gets or sets the OBJECT_STYLE
        /// Default ""
        /// </summary>
        public string ObjectStyle
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_OBJECT_STYLE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_OBJECT_STYLE, value); }
        }

        /// <summary>
        /// Gets or sets the OBJECT_COLOR
        /// </summary>
        public int? ObjectColor
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_OBJECT_COLOR).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_OBJECT_COLOR, value); }
        }

        /// <summary>
        /// Gets or sets the OBJECT_BG_COLOR
        /// </summary>
        public int? ObjectBgColor
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_OBJECT_BG_COLOR).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_OBJECT_BG_COLOR, value); }
        }

        /// <summary>
        /// Gets or sets the SCALE
        /// </summary>
        public double? Scale
        {
            // SCALE is declared as a long column but is read and written as a nullable double
            // here.
            get { return this.row.Attributes.Get(ATTRIBUTE_SCALE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_SCALE, value); }
        }

        /// <summary>
        /// Gets or sets the LINE_STYLE
        /// Default ""
        /// </summary>
        public string LineStyle
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_LINE_STYLE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_LINE_STYLE, value); }
        }

        /// <summary>
        /// Gets or sets the LINE_SCALE
        /// </summary>
        public double? LineScale
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_LINE_SCALE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_LINE_SCALE, value); }
        }

        /// <summary>
        /// Gets or sets the LINE_WEIGHT
        /// </summary>
        public double? LineWeight
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_LINE_WEIGHT).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_LINE_WEIGHT, value); }
        }

        /// <summary>
        /// Gets or sets the MLINE_SCALE
        /// </summary>
        public double? MLineScale
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_MLINE_SCALE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_MLINE_SCALE, value); }
        }

        /// <summary>
        /// Gets or sets the JOB_STATE
        /// </summary>
        public long? JobState
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_JOB_STATE).ValueNullableLong; }
            set { SetValueToAttribut(ATTRIBUTE_JOB_STATE, value); }
        }

        /// <summary>
        /// Gets or sets the WHERE_FILTER
        /// Default ""
        /// </summary>
        public string WhereFilter
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_WHERE_FILTER).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_WHERE_FILTER, value); }
        }

        /// <summary>
        /// Gets or sets the SORT_ORDER
        /// </summary>
        public long? SortOrder
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_SORT_ORDER).ValueNullableLong; }
            set { SetValueToAttribut(ATTRIBUTE_SORT_ORDER, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_STYLE
        /// Default ""
        /// </summary>
        public string HatchStyle
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_STYLE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_STYLE, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_COLOR
        /// </summary>
        public int? HatchColor
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_COLOR).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_COLOR, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_BG_COLOR
        /// </summary>
        public int? HatchBgColor
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_BG_COLOR).ValueNullableInt; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_BG_COLOR, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_SCALE
        /// </summary>
        public double? HatchScale
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_SCALE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_SCALE, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_LINE_STYLE
        /// Default ""
        /// </summary>
        public string HatchLineStyle
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_LINE_STYLE).ValueString; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_LINE_STYLE, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_LINE_SCALE
        /// </summary>
        public double? HatchLineScale
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_LINE_SCALE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_LINE_SCALE, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_LINE_WEIGHT
        /// </summary>
        public double? HatchLineWeight
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_LINE_WEIGHT).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_LINE_WEIGHT, value); }
        }

        /// <summary>
        /// Gets or sets the HATCH_ANGLE
        /// </summary>
        public double? HatchAngle
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_HATCH_ANGLE).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_HATCH_ANGLE, value); }
        }

        /// <summary>
        /// Gets or sets the OBJECT_BORDER
        /// </summary>
        public double? ObjectBorder
        {
            get { return this.row.Attributes.Get(ATTRIBUTE_OBJECT_BORDER).ValueNullableDouble; }
            set { SetValueToAttribut(ATTRIBUTE_OBJECT_BORDER, value); }
        }

        private class AttrExportedNormalizer : INormalizer
        {
            public object Normalize(object obj)
            {
                return obj == null ? false : obj;
            }
        }

        // Writes through the attribute indexer with no type conversion, so a nullable value that
        // is null is passed to the row as null.
        private void SetValueToAttribut(string attributName, object value)
        {
            row.Attributes[attributName].Value = value;
        }

        /// <summary>
        /// row must have table name DWG_EX_OBJECTS
        /// </summary>
        /// <param name="row"></param>
        public DwgExObjects(Row row)
        {
            // Checks run in this order so that a null row fails before its Table is touched, and a
            // row from the wrong table fails before the connection type is checked.
            if (row == null)
                throw new ArgumentNullException("row");

            if (!String.Equals(row.Table.Name, TABLE_NAME, System.StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException(string.Format(BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.DbTableRowNotFoundErrMsg, TABLE_NAME), "row");

            if (!(row.Table.Connection is TBConnection))
                throw new ArgumentException(BELDERIX.IM.DWG.Export.Configuration.Properties.Resources.DbTableRowInvalidConnection);

            this.row = row;
        }

        /// <summary>
        /// Gets either an object with the specified fid or null if one does not exist.
        /// </summary>
        /// <param name="fid">The fid of the object that has to be returned.</param>
        /// <param name="connection">A connection to a database.</param>
        /// <returns>Either an object with the specified fid or null if one does not exist.</returns>
        internal static DwgExObjects Get(long fid, TBConnection connection)
        {
            // Returns null rather than throwing when no row has this fid, so callers must test the
            // result.
            Row row = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRow(fid);
            // Check if the requested row exists in the database. If not return null.
            if (row == null)
                return null;

            return new DwgExObjects(row);
        }

        /// <summary>
        /// Returns a list of DwgExObjects objects in the given database-connection
        /// </summary>
        /// <param name="connection">The connection with the target databse</param>
        /// <returns>List with DwgExObjects objects</returns>
        internal static List<DwgExObjects> GetAll(TBConnection connection)
        {
            // The list is sized to the row count up front. Rows whose wrapper cannot be built are
            // dropped without notice, so the result may be shorter than the table.
            Rows rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows();
            List<DwgExObjects> retVal = new List<DwgExObjects>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    retVal.Add(new DwgExObjects(row));
                }
                catch (Exception ex)
                {
                    // The exception text is built and discarded; the row is skipped and the loop
                    // goes on.
                    ex.ToString();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns a List with the expor objects related to the passed layer fid
        /// </summary>
        /// <param name="fidLayer"/>
        /// <param name="connection">The connection with the target-databse</param>
        /// <returns>A List with the expor objects related to a given layer</returns>
        internal static List<DwgExObjects> GetRelated(long fidLayer, TBConnection connection)
        {
            // The filter is built by concatenation, for example fidLayer 42 gives "FID_LAYER =
            // 42". Results are ordered by SORT_ORDER, so callers get objects in their export
            // order.
            Rows rows = DbTableFactory.GetFactory(connection).GetTable(TABLE_NAME).GetRows(
                           string.Concat(ATTRIBUTE_FID_LAYER, " = ", fidLayer), ATTRIBUTE_SORT_ORDER);
            List<DwgExObjects> retVal = new List<DwgExObjects>(rows.Count);
            foreach (Row row in rows)
            {
                try
                {
                    retVal.Add(new DwgExObjects(row));
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }

            return retVal;
        }

        /// <summary>
        /// Checks the consistency of the fields of this object.
        /// </summary>
        /// <returns>true if all fields are consistent; otherwise false.</returns>
        public bool Check()
        {
            // Always returns true; no field is validated.
            bool ret = true;

            return ret;
        }
    }
}
