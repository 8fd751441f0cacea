/*
 * Checks an E-GRID string and records the outcome in Level and Message, with a German text, while
 * also returning whether it passed. The checks run in order: missing, shorter than 14 characters,
 * exactly 14 characters with a mod-97 check over its digits, and otherwise too long. Level and
 * Message keep their default values until CheckEGRID has run, so callers read them only after that
 * call.
 */
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    /// <summary>
    /// Class EgridCheckFunction
    /// </summary>
    internal class EgridCheckFunction
    {
        internal CheckLevel Level { get; private set; }
        internal string Message { get; private set; }
        private string egridInput = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="EgridCheckFunction"/> class.
        /// </summary>
        /// <param name="EGRIDinput">The egridinput.</param>
        internal EgridCheckFunction(string EGRIDinput)
        {
            egridInput = EGRIDinput;
        }

        /// <summary>
        /// Checks the egrid.
        /// </summary>
        /// <returns><c>true</c> if no error [egrid has been found]; otherwise, <c>false</c>.</returns>
        internal bool CheckEGRID()
        {
            if (string.IsNullOrEmpty(this.egridInput))
            {
                Level = CheckLevel.Error;
                Message = "Kein E-GRID gefunden";
                return false;
            }
            if (this.egridInput.Length < 14)
            {
                Level = CheckLevel.Error;
                Message = "Der E-GRID ist zu kurz";
                return false;
            }
            // Only length exactly 14 reaches the digit check; anything longer falls through to the
            // too-long result at the end.
            if (this.egridInput.Length == 14)
            {
                try
                {
                    //Letzten zwei Ziffern der Prüfziffer:
                    long checkDigit = Convert.ToInt64(egridInput.Substring(12, 2));
                    //Von den ersten 10 Ziffern ist die Prüfziffer abzuleiten:
                    long egridNumberCheck = Convert.ToInt64(egridInput.Substring(2, 10));
                    // Characters at index 2 to 11 form a ten-digit number, and the check value is
                    // 97 minus its remainder mod 97, so it lies between 1 and 97. For 1234567890,
                    // the remainder is 2, so the check value is 95, and the characters at index 12
                    // and 13 must read 95. The first two characters are never inspected.
                    long checkValue = 97 - egridNumberCheck % 97;
                    if (checkDigit == checkValue)
                    {
                        Level = CheckLevel.Success;
                        Message = "Der E-GRID ist gültig";
                        return true;
                    }
                    Level = CheckLevel.Error;
                    Message = "Der E-GRID ist ungültig";
                    return false;
                }
                catch (FormatException)
                {
                    Level = CheckLevel.Error;
                    Message = "Der E-GRID enthält ungültige Zeichen!";
                    return false;
                }
                catch
                {
                    Level = CheckLevel.Error;
                    Message = "Konnte den E-GRID nicht überprüfen!";
                    return false;
                }
            }
            Level = CheckLevel.Error;
            Message = "Der E-GRID ist zu lang";
            return false;
        }
    }
}
