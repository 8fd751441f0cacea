/*
 * Applies fixed settings to four rows of TB_LABEL_DEF, chosen by ID, during a data model update.
 * It runs one SQL UPDATE after another over the update helper's TBConnection. Each statement sets
 * a different mix of offsets, orientation, auto-labelling and text-overwrite flags. Any failure
 * becomes a single error message on the helper instead of an exception.
 */
using System;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Workflows;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    static class AlterLabelDef
    {
        /// <summary>
        /// Needs a non-null helper with an open TBConnection; the null check sits outside the try,
        /// so it reaches the caller as an exception instead of becoming an update message.
        /// </summary>
        internal static void UpdateLabels(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }
                     
            try
            {                                
                // Sets a fixed absolute offset of 0.5 by 0.25 with relative orientation switched
                // off, and stops the user from choosing the position.
                Command updateLabelDef = new Command("update TB_LABEL_DEF set ABSOLUTE_OFFSET_X = 0.5, ABSOLUTE_OFFSET_Y = 0.25, " +
                                            "IS_RELATIVE_ORIENTATION = 0, " +
                                            "ORIENTATION = 100, " +
                                            "OVERWRITE_LABEL_TEXT_WITH_NULL = 1, " +
                                            "USER_SELECTS_POSITION = 0" +
                                            " where ID = 1244",
                                            updateHelper.TBConnection);
                updateLabelDef.ExecuteNonQuery();
                                               
                // Uses the same offsets and orientation as the first row, but turns auto-labelling
                // on and keeps existing label text when the new value is null.
                updateLabelDef = new Command("update TB_LABEL_DEF set ABSOLUTE_OFFSET_X = 0.5, ABSOLUTE_OFFSET_Y = 0.25, " +
                                            "AUTO_LABEL = 1, " +
                                            "OVERWRITE_LABEL_TEXT_WITH_NULL = 0, " +
                                            "IS_RELATIVE_ORIENTATION = 0, " +
                                            "ORIENTATION = 100 " +                                              
                                            " where ID = 1269",
                                            updateHelper.TBConnection);
                updateLabelDef.ExecuteNonQuery();
                                
                // Changes only the null-overwrite flag and leaves the rest of the row as it is.
                updateLabelDef = new Command("update TB_LABEL_DEF set OVERWRITE_LABEL_TEXT_WITH_NULL = 1 " +
                                            " where ID = 1316",
                                            updateHelper.TBConnection);
                updateLabelDef.ExecuteNonQuery();

                                
               // Zeroes both absolute and relative offsets and places the label with
               // POSITION_ALONG_OBJECT 2, with auto-labelling on.
               updateLabelDef = new Command("update TB_LABEL_DEF set AUTO_LABEL = 1, " +
                                            "IS_RELATIVE_ORIENTATION  = 0, " +
                                            "POSITION_ALONG_OBJECT = 2, " +
                                            "ABSOLUTE_OFFSET_X =0, " +
                                            "ABSOLUTE_OFFSET_Y = 0, " +
                                            "RELATIVE_OFFSET_X = 0, " +
                                            "RELATIVE_OFFSET_Y = 0," +                                            
                                            "ORIENTATION = 100, " +
                                            "OVERWRITE_LABEL_TEXT_WITH_NULL = 1, " +
                                            "USER_SELECTS_POSITION = 0" +
                                            " where ID = 1241",
                                            updateHelper.TBConnection);
                // A failed statement is reported as an error message of the update; the statements
                // after it are skipped.
                updateLabelDef.ExecuteNonQuery();
        
            }
            catch
            {                
                // Catches every exception and does not rethrow it, so the caller always returns
                // normally; statements that already ran are not undone here.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Label-Definitionen konnten nicht angepasst werden.", null);
            }                       
        }
    }
}
