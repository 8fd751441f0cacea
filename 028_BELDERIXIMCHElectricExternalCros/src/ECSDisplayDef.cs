/*
 * Holds the layout settings for an external cross-section display and loads them from the
 * EL_ECS_DISPLAY_DEF table, where each row is one named parameter with a text value and a number
 * value. Populate first resets every layout property to its default. It then reads the rows for
 * one display id and overwrites only the parameters it recognises whose value column is set.
 * Unknown names, null names and a missing id leave the defaults in place. A read error is rethrown
 * as a new exception naming the table, and the reader and command are released on both paths.
 */
using System;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Electric.ExternalCrossSection.Properties;
using Autodesk.Map.IM.Modules.Electric.Common.Forms;
using Autodesk.Map.IM.Forms.UserControls;
using System.Drawing.Design;
using System.Globalization;


namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    internal class ECSDisplayDef
    {
        /// <summary>
        /// Stays -1 until a Populate call finishes reading its rows without error.
        /// </summary>
        private long _ID = -1;
        public long ID
        {
            get { return _ID; }
            set { _ID = value; }


        }

        public enum ECSDirection
        {
            /// <summary>
            /// DOWN is 1, so the others follow as LEFT 2, UP 3, RIGHT 4, and no member has the
            /// value 0.
            /// </summary>
            DOWN = 1, LEFT, UP, RIGHT
        }

        private ECSDirection _Direction = ECSDirection.DOWN;
        public ECSDirection Direction
        {
            get { return _Direction; }

            set { _Direction = value; }

        }

        private double _OffsetObject = 10;
        public double OffsetObject
        {
            get { return _OffsetObject; }

            set { _OffsetObject = value; }

        }


        private double _OffsetGroup = 20;

        public double OffsetGroup
        {
            get { return _OffsetGroup; }

            set { _OffsetGroup = value; }

        }

        private long _Max = 5;
        public long Max
        {
            get { return _Max; }

            set { _Max = value; }

        }

        private double _ScaleFactor = 1;

        public double ScaleFactor
        {

            get { return _ScaleFactor; }

            set { _ScaleFactor = value; }

        }

        /// <summary>
        /// These values match the field initialisers, so a reused instance starts each Populate in
        /// the same state as a new one.
        /// </summary>
        private void Default()
        {
            Direction = ECSDirection.DOWN;
            Max = 5;
            OffsetGroup = 20;
            OffsetObject = 10;
            ScaleFactor = 1;
        }

        public void Populate(long id, Document document)
        {

            Command cmd = null;
            DataReader dataReader = null;
            try
            {
                // Resetting first makes parameters absent for this id fall back to defaults
                // instead of keeping values from an earlier Populate call.
                Default();
                const String sqlString = "select PARAM_NAME, VALUE_CHAR, VALUE_NUMBER from {0} where ID_ECS_DISPLAY = {1}";
                // The table name and id are formatted into the SQL text with invariant culture, so
                // the number formatting does not depend on the current thread culture.
                cmd = new Command(String.Format(CultureInfo.InvariantCulture, sqlString, "EL_ECS_DISPLAY_DEF", id), document.Connection);
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    String paramName = dataReader.GetString(dataReader.GetOrdinal("PARAM_NAME"));
                    String valueChar = dataReader.GetString(dataReader.GetOrdinal("VALUE_CHAR"));
                    // A text parameter has no number: its VALUE_NUMBER is read only when set.
                    Double valueNumber = dataReader.IsDBNull("VALUE_NUMBER") ? 0 : dataReader.GetDouble(dataReader.GetOrdinal("VALUE_NUMBER"));
                    if (paramName != null)
                    {
                        // Names match case-insensitively, and any name not listed below falls
                        // through the switch and is ignored.
                        switch (paramName.ToUpper())
                        {
                            case "DIRECTION":
                                // A null VALUE_CHAR leaves Direction as it was, while unrecognised
                                // text resets it to DOWN.
                                if (! dataReader.IsDBNull("VALUE_CHAR"))
                                {
                                    switch (valueChar.ToUpper())
                                    {
                                        case "DOWN":
                                            Direction = ECSDirection.DOWN;
                                            break;
                                        case "LEFT":
                                            Direction = ECSDirection.LEFT;
                                            break;
                                        case "UP":
                                            Direction = ECSDirection.UP;
                                            break;
                                        case "RIGHT":
                                            Direction = ECSDirection.RIGHT;
                                            break;
                                        // For example, a stored value of "NORTH" or "DIAGONAL"
                                        // ends up here and gives DOWN.
                                        default:
                                            Direction = ECSDirection.DOWN;
                                            break;
                                    }
                                }
                                break;

                            // Number parameters are applied only when VALUE_NUMBER is not null, so
                            // the 0 placeholder used for null rows never overwrites a setting.
                            case "OFFSET_OBJECT":
                                if (!dataReader.IsDBNull("VALUE_NUMBER"))
                                {
                                    OffsetObject = valueNumber;
                                }
                                break;

                            case "OFFSET_GROUP":
                                if (!dataReader.IsDBNull("VALUE_NUMBER"))
                                {
                                    OffsetGroup = valueNumber;
                                }
                                break;

                            case "MAX":
                                if (!dataReader.IsDBNull("VALUE_NUMBER"))
                                {
                                    // The cast truncates toward zero, so 4.9 becomes 4 and -2.5
                                    // becomes -2.
                                    Max = (long)valueNumber;
                                }
                                break;

                            case "SCALE_FACTOR":
                                if (!dataReader.IsDBNull("VALUE_NUMBER"))
                                {
                                    ScaleFactor = valueNumber;
                                }
                                break;
                        }
                    }
                }
                // This is set last, so ID changes only after every row was read. On failure ID
                // keeps its previous value, although other properties may already be partly
                // updated.
                ID = id;
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept, inserted with the table name
                // into the resource text, so its type and stack trace are not carried over.
                throw new Exception(String.Format(CultureInfo.InvariantCulture, Resources.ErrorOnTableRead, "EL_ECS_DISPLAY_DEF", ex.Message));
            }
            finally
            {
                // The null checks cover a failure before the command or reader was created, and
                // the reader is closed and disposed before the command.
                if (dataReader != null)
                {
                    if (!dataReader.IsClosed)
                    {
                        dataReader.Close();
                    }
                    dataReader.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }
    }

}
