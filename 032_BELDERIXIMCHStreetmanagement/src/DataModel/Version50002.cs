/*
 * Seeds SM_RC_RECONST_MOD with a fixed catalogue of 33 reconstruction models during document
 * update. SetVersion takes the feature class, and for each entry from GetList it creates a
 * feature, fills five attributes and inserts it. Existing rows are not read, so every call inserts
 * all 33 rows again.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Doc.Core;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
  /// <summary>
  /// Sets the document for the following version: 5.0.2
  /// In 5.0.0 wurden viele Änderungen im Bereich Sachmassnahmen umgesetzt.
  /// In Version 5.0.2 wurde eine Problem im SM_V_R_RECONSTRUCTION_2 behoben.
  /// </summary>
  internal static class Version50002
  {
    /// <summary>
    /// Sets the document version.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="System.ArgumentNullException">updateHelper</exception>
    internal static void SetVersion(Autodesk.Map.IM.Update.DocumentStructure updateHelper)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // The feature class is looked up once and reused for all 33 inserts.
      var fc = updateHelper.TBConnection.FeatureClasses["SM_RC_RECONST_MOD"];
      foreach (var mod in GetList())
      {
        var feature = fc.CreateFeature();
        feature.Attributes["ID_RC_TYPE"].Value = mod.ID_RC_TYPE;
        feature.Attributes["ID_RC_RECONST_TYPE"].Value = mod.ID_RC_RECONST_TYPE;
        feature.Attributes["ID_RC_COVER_TYPE"].Value = mod.ID_RC_COVER_TYPE;
        feature.Attributes["MODEL_NAME"].Value = mod.MODEL_NAME;
        feature.Attributes["ID_RC_UNIT_TYPE"].Value = mod.ID_RC_UNIT_TYPE;
        // The feature is passed by ref, so the call may replace the local reference; it is not
        // used again, because the next iteration creates a fresh one.
        fc.InsertFeature(ref feature);
      }
    }

    /// <summary>
    /// Builds the catalogue as a new list on each call, and the rows are inserted in this order.
    /// </summary>
    private static List<ReconstMod> GetList()
    {
      // In every entry the first and last numbers are equal. The first number is 1 for names
      // starting S- and 2 for names starting R-, and the third is 1 for Bet names and 2 for Bit
      // names. The second numbers cover 1 to 31, with 18 and 24 each used twice, once under each
      // third value, so the second number alone does not identify a row.
      var result = new List<ReconstMod>(){
										new ReconstMod(1,	5,	1,	"S-Bet-Verstärkung Hocheinbau", 1),
										new ReconstMod(1,	29,	1,	"S-Bet-Oberbauerneuerung", 1),
										new ReconstMod(1,	8,	1,	"S-Bet-Ersatz", 1),
										new ReconstMod(1,	20,	2,	"S-Bit-Belagsüberzug", 1),
										new ReconstMod(1,	4,	2,	"S-Bit-Belagserneuerung", 1),
										new ReconstMod(1,	27,	2,	"S-Bit-Verstärkung", 1),
										new ReconstMod(1,	15,	2,	"S-Bit-Oberbauerneuerung", 1),
										new ReconstMod(1,	7,	2,	"S-Bit-Kaltmikrobelag", 1),
										new ReconstMod(1,	11,	2,	"S-Bit-Dünnschichtbelag", 1),
										new ReconstMod(1,	21,	2,	"S-Bit-Splittmastixasphalt", 1),
										new ReconstMod(1,	22,	2,	"S-Bit-Drainasphalt", 1),
										new ReconstMod(1,	16,	2,	"S-Bit-Gussasphalt", 1),
										new ReconstMod(1,	28,	2,	"S-Bit-Hot Rolled Asphalt", 1),
										new ReconstMod(1,	17,	2,	"S-Bit-Repaving", 1),
										new ReconstMod(1,	23,	2,	"S-Bit-Remixing", 1),
										new ReconstMod(2,	12,	1,	"R-Bet-Erneuerung der Fugenfüllung", 2),
										new ReconstMod(2,	2,	1,	"R-Bet-Ausbildung und Dichtung einer Abschlussfuge",2),
										new ReconstMod(2,	25,	1,	"R-Bet-Oberflächenverbesserung",2),
										new ReconstMod(2,	18,	1,	"R-Bet-Örtliche Reparatur",2),
										new ReconstMod(2,	10,	1,	"R-Bet-Belagsüberzug",2),
										new ReconstMod(2,	30,	1,	"R-Bet-Reparatur Kantenschäden",2),
										new ReconstMod(2,	19,	1,	"R-Bet-Imprägnierungen",2),
										new ReconstMod(2,	13,	1,	"R-Bet-Beschichtungen",2),
										new ReconstMod(2,	24,	1,	"R-Bet-Rissanierung",2),
										new ReconstMod(2,	31,	1,	"R-Bet-Nachträgliche Verdübelungen",2),
										new ReconstMod(2,	26,	1,	"R-Bet-Unterpressen von Platten",2),
										new ReconstMod(2,	14,	1,	"R-Bet-Injektionen",2),
										new ReconstMod(2,	3,	1,	"R-Bet-Ausgleich von Stufenbildung",2),
										new ReconstMod(2,	18,	2,	"R-Bit-Örtliche Reparatur",2),
										new ReconstMod(2,	24,	2,	"R-Bit-Rissanierung",2),
										new ReconstMod(2,	6,	2,	"R-Bit-Oberflächenverbesserung (Kaltmikrobelag, Belagsüberzug)",2),
										new ReconstMod(2,	1,	2,	"R-Bit-Abfräsen beschädigter Belagsteile",2),
										new ReconstMod(2,	9,	2,	"R-Bit-Schlaglöcher reparieren",2)
              };
      return result;
    }
  }
}
