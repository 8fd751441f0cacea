using System;
using System.Linq;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.LandCH.DialogPlugIns
{
    /// <summary>
    /// Summary description for LmLoLocationNameTblDialogPlugIn.
    /// </summary>
    public class LmLoLocationNameTblDialogPlugIn : DialogPlugIn
    {

        #region Konstanten

        /// <summary>
        /// Field name 'START_INDEX'
        /// </summary>
        const string STARTINDEXNAME = "START_INDEX";

        /// <summary>
        /// Field name 'END_INDEX'
        /// </summary>
        const string ENDINDEXNAME = "END_INDEX";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LmLoLocationNameTblDialogPlugIn()
        {
            // The label text is recomputed only while a record is being updated, not when the
            // index controls are edited.
            this.RecordUpdating += new RecordModifyCancelEventHandler(LmLoLocationNameTblDialogPlugIn_RecordUpdating);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Event 'RecordUpdating'
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void LmLoLocationNameTblDialogPlugIn_RecordUpdating(object sender, EventArgs e)
        {
            // Prüfung, ob die benötigten Controls auf der aktuellen Oberfläche vorhanden sind
            if (!CheckIsControlOnForm(STARTINDEXNAME) || !CheckIsControlOnForm(ENDINDEXNAME))
            {
                // Forms without both index controls are left untouched, so this plug-in can sit on
                // dialogs that lack them.
                return;
            }

            // The label text is only rebuilt when one of the two indexes changed, so a manually
            // typed LABEL_TEXT survives other edits.
            if (Dialog.Controls.Item(STARTINDEXNAME).ValueChanged || Dialog.Controls.Item(ENDINDEXNAME).ValueChanged)
            {
                UpdateLabelText();
            }
        }

        /// <summary>
        /// Aktualisieren des Beschriftungstext
        /// </summary>
        private void UpdateLabelText()
        {
            // Prüfung, ob es sich um ein Label handelt, bei der ein Substring enthalten ist
            if (!IsAllowedLabelDefId())
            {
                // Only labels whose LABEL_DEF_ID is in the allowed list get a text taken from the
                // parent name; all other labels keep their text.
                return;
            }

            // Startwert des Substring
            int startIndex = 0;

            // Prüfung, ob der Wert des Startindex ermittelt werden kann
            if (!GetValueIntFromControl(STARTINDEXNAME, out startIndex))
            {
                // An empty index control counts as 0, which means "from the start"; only a value
                // that does not parse as an integer stops the update.
                return;
            }

            // Endwert des Substring
            int endIndex = 0;

            // Prüfung, ob der Wert des Endindex ermittelt werden kann
            if (!GetValueIntFromControl(ENDINDEXNAME, out endIndex))
            {
                // An empty end index also counts as 0, which means "to the end of the name".
                return;
            }

            // Beschriftungstext der Parent-Beschriftung
            string text = GetParentLabelText();

            if (string.IsNullOrEmpty(text))
            {
                // Without a parent name there is nothing to cut from, so the existing label text
                // is kept.
                return;
            }

            // Ermittlung des Substring
            text = GetNameSubstring(text, startIndex, endIndex);

            // Zuweisung des Beschriftungstexts
            Dialog.Controls.Item("LABEL_TEXT").Value = text;
        }

        /// <summary>
        /// Prüfung der Beschriftungsdefinitions-ID
        /// </summary>
        /// <returns>Gibt true, wenn das Label aktuell eine der folgenden Beschriftungsdefinitionen hat, andernfalls false, 'LATRI-Lage', 'LATRI-LageTriangulationLageGonsClone' und 'LATRI-LageTriangulationLageKing'.</returns>
        private bool IsAllowedLabelDefId()
        {
            // Id der Beschriftungsdefinition
            long labelDefId = 0;
            
            // These are the label definition ids whose text is derived from the parent name.
            var allowedIds = new long[] { 1314, 1321, 1322 };

            // Prüfung, ob der Wert LABEL_DEF_ID ermittelt werden kann
            if (!GetValueLongFromControl("LABEL_DEF_ID", out labelDefId))
            {
                // A missing or non-numeric LABEL_DEF_ID means the label is not one of the
                // substring labels.
                return false;
            }

            return allowedIds.Contains(labelDefId);
        }

        /// <summary>
        /// Ermittlung des Beschriftungstext der Parent-Beschriftung
        /// </summary>
        /// <returns>Beschriftungstext der Parent-Beschriftung</returns>
        private string GetParentLabelText()
        {
            if (!CheckIsControlOnForm("FID_PARENT"))
            {
                return string.Empty;
            }

            Autodesk.Map.IM.Data.FeatureClass featureClass = Document.Connection.FeatureClasses["LM_LO_LOCATION_NAME"];
            long fidParent = 0;
            // A missing or unparsable parent FID leaves fidParent at 0, which is treated as "no
            // parent" below.
            long.TryParse(Dialog.Controls.Item("FID_PARENT").Value, out fidParent);

            if (fidParent == 0)
            {
                return string.Empty;
            }

            // The parent is read from LM_LO_LOCATION_NAME, so FID_PARENT is expected to point at
            // another location name.
            Autodesk.Map.IM.Data.Feature featureParent = featureClass.GetFeature(fidParent);


            // A DBNull name yields an empty string, which makes the caller skip the update.
            if (!(featureParent.Attributes["LOCATION_NAME"].IsDBNull))
            {
                return featureParent.Attributes["LOCATION_NAME"].ValueString;
            }
            else
            {
                return string.Empty;
            }
            
        }

        /// <summary>
        /// Ermittlung des Teilwert der Namensangabe
        /// </summary>
        /// <param name="text">Name</param>
        /// <param name="startIndex">Startindex des Substring</param>
        /// <param name="endIndex">Endindex des Substring</param>
        /// <returns>Substring der Namensangabe</returns>
        private string GetNameSubstring(string text, int startIndex, int endIndex)
        {
            // Startposition
            int posStart = 0;
            // Länge des Textes
            int posEnd = text.Length;

            // Prüfung, ob ein Startindex mitgegeben wurde
            if (startIndex > 0)
            {
                // Ermittlung der Indizierung relativ zum Textindex
                posStart = startIndex - 1;
            }

            // Prüfung, ob ein Endindex mitgegeben wurde
            if (endIndex > 0)
            {
                // Ermittlung der Länge
                posEnd = endIndex - posStart;
            }
            else
            {
                // Verkürzung der Textlänge um den Startwert
                posEnd -= posStart;
            }
            // The indexes are 1-based and inclusive. For example, with "Oberdorf", start 2 and end
            // 4 give posStart 1 and length 3, which is "ber". An end of 0 takes the rest of the
            // name.
            try
            {
                return text.Substring(posStart, posEnd);
            }
            catch
            {
                // Out-of-range indexes, such as an end before the start or beyond the name, fall
                // back to the whole parent name instead of failing the save.
                return text;
            }
        }

        /// <summary>
        /// Ermittlung des Text-Wert eines Control
        /// </summary>
        /// <param name="controlName">Name des Control</param>
        /// <param name="outValue">Ergebnis-Wert des Textwert des Control</param>
        /// <returns>er wert wurde ermittelt</returns>
        private bool GetValueStringFromControl(string controlName, out string outValue)
        {
            // Initialisierung der Rückgabewert
            outValue = string.Empty;

            // Prüfung, ob das Control vorhanden ist
            if (!CheckIsControlOnForm(controlName))
            {
                return false;
            }

            outValue = Dialog.Controls.Item(controlName).Value;

            return true;
        }

        /// <summary>
        /// Ermittlung des Integer-Wert eines Control
        /// </summary>
        /// <param name="controlName">Name des Control</param>
        /// <param name="outInt">Ergebnis-Wert des Integer-Wert des Control</param>
        /// <returns>Wert wurde ermittelt</returns>
        private bool GetValueIntFromControl(string controlName, out int outInt)
        {
            // Initialisierung der Rückgabewert
            outInt = 0;

            // Prüfung, ob das Control vorhanden ist
            if (!CheckIsControlOnForm(controlName))
            {
                return false;
            }

            try
            {
                string value = Dialog.Controls.Item(controlName).Value;

                if (!string.IsNullOrEmpty(value))
                {
                    // An empty value is reported as success with 0, which callers read as "no
                    // index given".
                    outInt = int.Parse(value);
                }

                return true;
            }
            catch
            {
                // A value that is not an integer, or that overflows int, is reported as failure.
                return false;
            }
        }

        /// <summary>
        /// Ermittlung des Long-Wert eines Control
        /// </summary>
        /// <param name="controlName">Name des Control</param>
        /// <param name="outLong">Ergebnis-Wert des Long-Wert des Control</param>
        /// <returns>Wert wurde ermittelt</returns>
        private bool GetValueLongFromControl(string controlName, out long outLong)
        {
            // Initialisierung der Rückgabewert
            outLong = 0;

            // Prüfung, ob das Control vorhanden ist
            if (!CheckIsControlOnForm(controlName))
            {
                return false;
            }

            try
            {
                // Unlike the int variant, an empty value fails to parse here and is reported as
                // failure.
                outLong = long.Parse(Dialog.Controls.Item(controlName).Value);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Test ob ein bestimmtes Control auf der Oberfläche vorhanden ist
        /// </summary>
        /// <param name="labelName">Name des Control</param>
        /// <returns>ist das Control vorhanden</returns>
        private bool CheckIsControlOnForm(string labelName)
        {
            return Dialog.Controls.Contains(labelName);
        }

        #endregion
    }
}
