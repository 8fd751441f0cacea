/*
 * Wraps one row of EL_ECS_DISPLAY_DEF as typed properties: a named parameter that belongs to a
 * display through ID_ECS_DISPLAY and holds its value as a number or as text. Its column names are
 * written inline. The highest ID comes from the shared MAX(ID) query in ElEcsDisplay, run against
 * this table's name.
 */
using System;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection.DbTables
{
    /// <summary>
    /// A row of EL_ECS_DISPLAY_DEF: one parameter (number or text) of a display definition.
    /// </summary>
    internal sealed class ElEcsDisplayDef
    {
        internal const string TableName = "EL_ECS_DISPLAY_DEF";

        private readonly Row row;

        internal ElEcsDisplayDef(Row row)
        {
            // Rejects a null row at construction, so the property accessors need no null checks.
            this.row = row ?? throw new ArgumentNullException(nameof(row));
        }

        internal long Id
        {
            get => row.Attributes["ID"].ValueLong;
            set => row.Attributes["ID"].Value = value;
        }

        internal long IdEcsDisplay
        {
            // Links this parameter to the EL_ECS_DISPLAY row whose Id it holds.
            get => row.Attributes["ID_ECS_DISPLAY"].ValueLong;
            set => row.Attributes["ID_ECS_DISPLAY"].Value = value;
        }

        internal string ParamName
        {
            get => row.Attributes["PARAM_NAME"].ValueString;
            set => row.Attributes["PARAM_NAME"].Value = value;
        }

        internal double ValueNumber
        {
            // ValueNumber and ValueChar are separate columns; nothing here chooses between them,
            // and each is read and written on its own.
            get => row.Attributes["VALUE_NUMBER"].ValueDouble;
            set => row.Attributes["VALUE_NUMBER"].Value = value;
        }

        internal string ValueChar
        {
            get => row.Attributes["VALUE_CHAR"].ValueString;
            set => row.Attributes["VALUE_CHAR"].Value = value;
        }

        internal string UserCreated
        {
            get => row.Attributes["USER_CREATED"].ValueString;
            set => row.Attributes["USER_CREATED"].Value = value;
        }

        internal DateTime DateCreated
        {
            // Read through ValueDateTime and written as a DateTime, the same way as DATE_CREATED
            // in ElEcsDisplay.
            get => row.Attributes["DATE_CREATED"].ValueDateTime;
            set => row.Attributes["DATE_CREATED"].Value = value;
        }

        /// <summary>
        /// The highest ID of the table (0 when it is empty).
        /// </summary>
        internal static long GetMaxId(TBConnection connection) => ElEcsDisplay.MaxId(connection, TableName);
    }
}
