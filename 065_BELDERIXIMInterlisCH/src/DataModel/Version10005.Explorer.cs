/*
 * Registers the explorer tree items of an Interlis data model in the tree group named Standard,
 * then fills in node-type strings for them. CreateOrUpdate first builds a dictionary of node-type
 * values keyed by number, hyphen and name. It then builds four lists of TreeItemsController
 * entries, rooted at Datenmodell, Domänen, Topologien and Verschnitte. It looks up the Standard
 * group by name and finds that group's definitions with DefinitionID 1 to 4. Each list is turned
 * into TreeItem objects added to the matching definition. Last, one SQL UPDATE per dictionary
 * entry writes NODETYPES into TB_EXPLORER_ITEM rows where it is still NULL; without a Standard
 * group with a positive ID, only a warning is sent.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Explorer;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Property;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Query;
using Autodesk.Map.IM.Data.Tools;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.InterlisCH.HelperForms;
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.InterlisCH.DataModel
{
	/// <summary>
	/// Static holder with no fields; all work happens in CreateOrUpdate, which keeps everything it
	/// builds in local variables.
	/// </summary>
	internal static class Version10005
	{
		/// <summary>
		/// Uses the helper's TBConnection for three things: the tree explorer whose groups and
		/// definitions get the new items, the connection the UPDATE commands run on, and the
		/// warning channel. It returns nothing; its effects are the items added to group
		/// definitions and the rows changed by the UPDATE statements. A second run calls Items.Add
		/// again for every entry, while the UPDATE fills only NODETYPES values that are still NULL.
		/// </summary>
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			// Checked first, so a null helper fails with ArgumentNullException before any
			// dictionary or list is built and before TBConnection is touched.
			if (updateHelper == null)
				throw new ArgumentNullException(nameof(updateHelper));

			#region Nodetypes by Item
			// Maps a string of the form number, hyphen, name to the text written into NODETYPES.
			// The UPDATE at the end builds the same shape from KEY||'-'||NAME, so an entry only
			// has an effect if its text matches a row exactly, including case and the trailing
			// hyphen. Dictionary.Add throws ArgumentException on a repeated key, so each new entry
			// must differ in the full string. Numbers alone may repeat, as in 3-BOFLAECHE and
			// 3-EINZELOBJEKTE.
			Dictionary<string, string> nodetypesByItem = new Dictionary<string, string>();
			// The root entries, whose keys start with 0-, are given an empty value instead of a
			// number list.
			nodetypesByItem.Add("0-Datenmodell", "");
		// Each value is a list of numbers, each followed by a pipe, the last one included. Entries
		// added in the lists below with last argument 1 or 2 map to 18|, and the empty-named
		// entries with last argument 5 map to 17|.
		nodetypesByItem.Add("2-BODENBEDECKUNG", "18|");
		nodetypesByItem.Add("2-BBNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("3-BOFLAECHE", "1|2|4|31|");
		nodetypesByItem.Add("149-BOFLAECHE_TSUR", "1|2|8|31|");
		nodetypesByItem.Add("151-BOFLAECHE_TSER", "1|2|13|31|");
		nodetypesByItem.Add("150-BOFLAECHE_TISL", "1|2|3|31|");
		nodetypesByItem.Add("152-BOFLAECHE_TCEN", "1|16|31|");
		nodetypesByItem.Add("4-BOFLAECHE_GEOMETRIE", "1|2|6|31|");
		nodetypesByItem.Add("153-BOFLAECHE_TEDG", "1|16|31|");
		nodetypesByItem.Add("5-BOFLAECHESYMBOL", "1|2|3|31|");
		nodetypesByItem.Add("6-EINZELPUNKT_BB", "1|2|3|31|");
		nodetypesByItem.Add("7-EINZELPUNKT_BB_TBL", "1|2|5|31|");
		// A key with nothing after the hyphen matches a list entry created with an empty name,
		// here 10010, which shares the caption EinzelpunktPos with entry 7.
		nodetypesByItem.Add("10010-", "17|");
		nodetypesByItem.Add("8-GEBAEUDENUMMER", "1|16|31|");
		nodetypesByItem.Add("9-GEBAEUDENUMMER_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10008-", "17|");
		nodetypesByItem.Add("10-OBJEKTNAME_BB", "1|16|31|");
		nodetypesByItem.Add("11-OBJEKTNAME_BB_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10009-", "17|");
		nodetypesByItem.Add("12-PROJBOFLAECHE", "1|2|8|31|");
		nodetypesByItem.Add("13-PROJBOFLAECHESYMBOL", "1|2|3|31|");
		nodetypesByItem.Add("14-PROJGEBAEUDENUMMER", "1|16|31|");
		nodetypesByItem.Add("15-PROJGEBAEUDENUMMER_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10006-", "17|");
		nodetypesByItem.Add("16-PROJOBJEKTNAME", "1|16|31|");
		nodetypesByItem.Add("17-PROJOBJEKTNAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10007-", "17|");
		// A new category header starts here, marked again by 18|; the entries under it follow
		// until the next 18| key.
		nodetypesByItem.Add("3-EINZELOBJEKTE", "18|");
		nodetypesByItem.Add("18-EINZELOBJEKT", "1|16|31|");
		nodetypesByItem.Add("19-EINZELPUNKT_EO", "1|2|3|31|");
		nodetypesByItem.Add("20-EINZELPUNKT_EO_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10013-", "17|");
		nodetypesByItem.Add("21-EONACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("22-FLAECHENELEMENT_EO", "1|2|8|31|");
		nodetypesByItem.Add("23-FLAECHENELEMENTSYMBOL", "1|2|3|31|");
		nodetypesByItem.Add("24-LINIENELEMENT_EO", "1|2|6|31|");
		nodetypesByItem.Add("25-LINIENELEMENTSYMBOL", "1|2|3|31|");
		nodetypesByItem.Add("26-OBJEKTNAME_EO", "1|16|31|");
		nodetypesByItem.Add("27-OBJEKTNAME_EO_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10011-", "17|");
		nodetypesByItem.Add("28-OBJEKTNUMMER", "1|16|31|");
		nodetypesByItem.Add("29-OBJEKTNUMMER_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10012-", "17|");
		nodetypesByItem.Add("30-PUNKTELEMENT_EO", "1|2|3|31|");
		nodetypesByItem.Add("4-FIXPUNKTEKATEGORIE1", "18|");
		nodetypesByItem.Add("31-HFP1", "1|2|3|31|");
		nodetypesByItem.Add("32-HFP1_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10001-", "17|");
		nodetypesByItem.Add("33-HFP1NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("34-LFP1", "1|2|3|31|");
		nodetypesByItem.Add("35-LFP1_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10000-", "17|");
		nodetypesByItem.Add("36-LFP1NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("37-LFP1SYMBOL", "1|16|31|");
		nodetypesByItem.Add("5-FIXPUNKTEKATEGORIE2", "18|");
		nodetypesByItem.Add("38-HFP2", "1|2|3|31|");
		nodetypesByItem.Add("39-HFP2_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10003-", "17|");
		nodetypesByItem.Add("40-HFP2NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("41-LFP2", "1|2|3|31|");
		nodetypesByItem.Add("42-LFP2_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10002-", "17|");
		nodetypesByItem.Add("43-LFP2NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("44-LFP2SYMBOL", "1|16|31|");
		nodetypesByItem.Add("6-FIXPUNKTEKATEGORIE3", "18|");
		nodetypesByItem.Add("45-HFP3", "1|2|3|31|");
		nodetypesByItem.Add("46-HFP3_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10005-", "17|");
		nodetypesByItem.Add("47-HFP3NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("48-LFP3", "1|2|3|31|");
		nodetypesByItem.Add("49-LFP3_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10004-", "17|");
		nodetypesByItem.Add("50-LFP3NACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("51-LFP3SYMBOL", "1|16|31|");
		nodetypesByItem.Add("7-GEBAEUDEADRESSEN", "18|");
		nodetypesByItem.Add("52-BENANNTESGEBIET", "1|2|8|31|");
		nodetypesByItem.Add("53-GEBAEUDEBESCHREIBUNG", "1|16|31|");
		nodetypesByItem.Add("54-GEBAEUDEEINGANG", "1|2|3|31|");
		nodetypesByItem.Add("55-GEBAEUDEEINGANG_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10031-", "17|");
		nodetypesByItem.Add("56-GEBAEUDENAME", "1|16|31|");
		nodetypesByItem.Add("57-GEBAEUDENAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10032-", "17|");
		nodetypesByItem.Add("58-GEBNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("59-LOKALISATION", "1|16|31|");
		nodetypesByItem.Add("60-LOKALISATIONSNAME", "1|16|31|");
		nodetypesByItem.Add("61-LOKALISATIONSNAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10030-", "17|");
		nodetypesByItem.Add("62-STRASSENSTUECK", "1|2|6|31|");
		nodetypesByItem.Add("8-GEMEINDEGRENZEN", "18|");
		nodetypesByItem.Add("63-GEMEINDE", "1|16|31|");
		nodetypesByItem.Add("64-GEMEINDEGRENZE", "1|2|4|31|");
		nodetypesByItem.Add("65-GEMEINDEGRENZE_GEOMETRIE", "1|2|6|31|");
		nodetypesByItem.Add("66-GEMNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("67-HOHEITSGRENZPUNKT", "1|2|3|31|");
		nodetypesByItem.Add("68-HOHEITSGRENZPUNKT_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10025-", "17|");
		nodetypesByItem.Add("69-HOHEITSGRENZPUNKTSYMBOL", "1|16|31|");
		nodetypesByItem.Add("70-PROJGEMEINDEGRENZE", "1|2|6|31|");
		nodetypesByItem.Add("13-LIEGENSCHAFTEN", "18|");
		nodetypesByItem.Add("80-BERGWERK", "1|2|12|31|");
		nodetypesByItem.Add("81-BERGWERK_L", "1|2|6|31|");
		nodetypesByItem.Add("82-GRENZPUNKT", "1|2|3|31|");
		nodetypesByItem.Add("83-GRENZPUNKT_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10018-", "17|");
		nodetypesByItem.Add("84-GRENZPUNKTSYMBOL", "1|16|31|");
		nodetypesByItem.Add("85-GRUNDSTUECK", "1|16|31|");
		nodetypesByItem.Add("86-GRUNDSTUECK_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10020-", "17|");
		nodetypesByItem.Add("87-LIEGENSCHAFT", "1|2|4|31|");
		nodetypesByItem.Add("154-LIEGENSCHAFT_TSUR", "1|2|8|31|");
		nodetypesByItem.Add("156-LIEGENSCHAFT_TSER", "1|2|13|31|");
		nodetypesByItem.Add("155-LIEGENSCHAFT_TISL", "1|2|3|31|");
		nodetypesByItem.Add("157-LIEGENSCHAFT_TCEN", "1|16|31|");
		nodetypesByItem.Add("88-LIEGENSCHAFT_GEOMETRIE", "1|2|6|31|");
		nodetypesByItem.Add("158-LIEGENSCHAFT_TEDG", "1|16|31|");
		nodetypesByItem.Add("89-LSNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("90-PROJBERGWERK", "1|2|12|31|");
		nodetypesByItem.Add("91-PROJBERGWERK_L", "1|2|6|31|");
		nodetypesByItem.Add("92-PROJGRUNDSTUECK", "1|16|31|");
		nodetypesByItem.Add("93-PROJGRUNDSTUECK_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10019-", "17|");
		nodetypesByItem.Add("94-PROJLIEGENSCHAFT", "1|2|12|31|");
		nodetypesByItem.Add("95-PROJLIEGENSCHAFT_L", "1|2|6|31|");
		nodetypesByItem.Add("96-PROJSELBSTRECHT", "1|2|12|31|");
		nodetypesByItem.Add("97-PROJSELBSTRECHT_L", "1|2|6|31|");
		nodetypesByItem.Add("98-SELBSTRECHT", "1|2|12|31|");
		nodetypesByItem.Add("99-SELBSTRECHT_L", "1|2|6|31|");
		nodetypesByItem.Add("14-NOMENKLATUR", "18|");
		nodetypesByItem.Add("100-FLURNAME", "1|2|4|31|");
		nodetypesByItem.Add("102-FLURNAME_GEOMETRIE", "1|2|6|31|");
		nodetypesByItem.Add("101-FLURNAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10015-", "17|");
		nodetypesByItem.Add("103-GELAENDENAME", "1|16|31|");
		nodetypesByItem.Add("104-GELAENDENAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10017-", "17|");
		nodetypesByItem.Add("105-NKNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("106-ORTSNAME", "1|2|8|31|");
		nodetypesByItem.Add("107-ORTSNAME_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10016-", "17|");
		nodetypesByItem.Add("19-ROHRLEITUNGEN", "18|");
		nodetypesByItem.Add("133-EINZELPUNKT_RL", "1|2|3|31|");
		nodetypesByItem.Add("134-EINZELPUNKT_RL_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10023-", "17|");
		nodetypesByItem.Add("135-FLAECHENELEMENT_RL", "1|2|12|31|");
		nodetypesByItem.Add("136-FLAECHENELEMENT_RL_L", "1|2|6|31|");
		nodetypesByItem.Add("137-LEITUNGSOBJEKT", "1|16|31|");
		nodetypesByItem.Add("138-LEITUNGSOBJEKT_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10021-", "17|");
		nodetypesByItem.Add("139-LINIENELEMENT_RL", "1|2|6|31|");
		nodetypesByItem.Add("140-PUNKTELEMENT_RL", "1|2|3|31|");
		nodetypesByItem.Add("141-RLNACHFUEHRUNG", "1|2|8|31|");
		nodetypesByItem.Add("142-SIGNALPUNKT", "1|2|3|31|");
		nodetypesByItem.Add("143-SIGNALPUNKT_TBL", "1|2|5|31|");
		nodetypesByItem.Add("10022-", "17|");
		// 23-INTERSECTION and the two IS_ headers below it carry 18| like the other headers, while
		// the numbered 159 to 162 entries under them get the ordinary patterns.
		nodetypesByItem.Add("23-INTERSECTION", "18|");
		nodetypesByItem.Add("24-IS_BOFLA_GEBEINGANG", "18|");
		nodetypesByItem.Add("159-IS_BOFLA_GEBEINGANG", "1|2|3|31|");
		nodetypesByItem.Add("160-IS_BOFLA_GEBEINGANG_TSER", "1|2|13|31|");
		nodetypesByItem.Add("25-IS_PLZ_GEBEINGANG", "18|");
		nodetypesByItem.Add("161-IS_PLZ_GEBEINGANG", "1|2|3|31|");
		nodetypesByItem.Add("162-IS_PLZ_GEBEINGANG_TSER", "1|2|13|31|");
		// From here on the keys belong to the domain, topology and intersection lists. Their
		// numbers (9, 12, 33, 1, 2) overlap keys above, but the names keep every key distinct.
		nodetypesByItem.Add("0-Domänen", "");
		nodetypesByItem.Add("9-BBART_TBD", "20|31|");
		nodetypesByItem.Add("12-EOART_TBD", "20|31|");
		nodetypesByItem.Add("33-PUNKTART_TBD", "20|31|");
		nodetypesByItem.Add("0-Topologien", "");
		// Topology entries have an empty name, so their keys end in a hyphen.
		nodetypesByItem.Add("1-", "23|30|");
		nodetypesByItem.Add("2-", "23|30|");
		nodetypesByItem.Add("0-Verschnitte", "");
		// These keys use mixed case, such as IS_BoFla_Gebeingang, exactly as linkDefinitions
		// spells them; the upper-case IS_BOFLA_GEBEINGANG keys above pair with other numbers.
		nodetypesByItem.Add("1-IS_BoFla_Gebeingang", "36|");
		nodetypesByItem.Add("2-IS_PLZ_Gebeingang", "36|");
			#endregion Nodetypes by Item

			// Entries for the tree under the Datenmodell root, added to the Standard group's
			// definition with DefinitionID 1. The first two arguments of each entry line up with
			// the number and name in a nodetypesByItem key; an entry without a matching key keeps
			// a NULL NODETYPES.
			List<TreeItemsController> itemDefinitions = new List<TreeItemsController>();
			// Each of the four lists starts with an entry numbered 0. Its fourth argument (1 here,
			// then 2, 3 and 4 in the later lists) equals the DefinitionID of the group definition
			// that list is added to.
			itemDefinitions.Add(new TreeItemsController(0, "Datenmodell", "Datenmodell", 1, 0));
		// The last argument follows a fixed pattern in this list. Headers such as this one get 1,
		// the IS_ headers get 2, and ordinary entries get 3. Their _TBL, _TS*, _GEOMETRIE and _L
		// companions get 4, and the empty-named entries get 5.
		itemDefinitions.Add(new TreeItemsController(2, "BODENBEDECKUNG", "Bodenbedeckung", 0, 1));
		itemDefinitions.Add(new TreeItemsController(2, "BBNACHFUEHRUNG", "BBNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(3, "BOFLAECHE", "BoFlaeche", 0, 3));
		itemDefinitions.Add(new TreeItemsController(149, "BOFLAECHE_TSUR", "BoFlaeche Polygon", 0, 4));
		itemDefinitions.Add(new TreeItemsController(151, "BOFLAECHE_TSER", "BoFlaeche Fehler", 0, 4));
		itemDefinitions.Add(new TreeItemsController(150, "BOFLAECHE_TISL", "BoFlaeche Inseln", 0, 4));
		itemDefinitions.Add(new TreeItemsController(152, "BOFLAECHE_TCEN", "BoFlaeche Zentroidzuordnung", 0, 4));
		itemDefinitions.Add(new TreeItemsController(4, "BOFLAECHE_GEOMETRIE", "BoFlaeche_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(153, "BOFLAECHE_TEDG", "BoFlaeche Kante", 0, 4));
		itemDefinitions.Add(new TreeItemsController(5, "BOFLAECHESYMBOL", "BoFlaecheSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(6, "EINZELPUNKT_BB", "Einzelpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(7, "EINZELPUNKT_BB_TBL", "EinzelpunktPos", 0, 4));
		// Entries numbered 10000 and above have an empty name and repeat the caption of the entry
		// just before them.
		itemDefinitions.Add(new TreeItemsController(10010, "", "EinzelpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(8, "GEBAEUDENUMMER", "Gebaeudenummer", 0, 3));
		itemDefinitions.Add(new TreeItemsController(9, "GEBAEUDENUMMER_TBL", "GebaeudenummerPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10008, "", "GebaeudenummerPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(10, "OBJEKTNAME_BB", "Objektname", 0, 3));
		itemDefinitions.Add(new TreeItemsController(11, "OBJEKTNAME_BB_TBL", "ObjektnamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10009, "", "ObjektnamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(12, "PROJBOFLAECHE", "ProjBoFlaeche", 0, 3));
		itemDefinitions.Add(new TreeItemsController(13, "PROJBOFLAECHESYMBOL", "ProjBoFlaecheSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(14, "PROJGEBAEUDENUMMER", "ProjGebaeudenummer", 0, 3));
		itemDefinitions.Add(new TreeItemsController(15, "PROJGEBAEUDENUMMER_TBL", "ProjGebaeudenummerPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10006, "", "ProjGebaeudenummerPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(16, "PROJOBJEKTNAME", "ProjObjektname", 0, 3));
		itemDefinitions.Add(new TreeItemsController(17, "PROJOBJEKTNAME_TBL", "ProjObjektnamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10007, "", "ProjObjektnamePos", 0, 5));
		// Number 3 is reused here for a header, as it is for BOFLAECHE above. Within this list the
		// number alone does not tell entries apart.
		itemDefinitions.Add(new TreeItemsController(3, "EINZELOBJEKTE", "Einzelobjekte", 0, 1));
		itemDefinitions.Add(new TreeItemsController(18, "EINZELOBJEKT", "Einzelobjekt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(19, "EINZELPUNKT_EO", "Einzelpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(20, "EINZELPUNKT_EO_TBL", "EinzelpunktPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10013, "", "EinzelpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(21, "EONACHFUEHRUNG", "EONachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(22, "FLAECHENELEMENT_EO", "Flaechenelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(23, "FLAECHENELEMENTSYMBOL", "FlaechenelementSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(24, "LINIENELEMENT_EO", "Linienelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(25, "LINIENELEMENTSYMBOL", "LinienelementSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(26, "OBJEKTNAME_EO", "Objektname", 0, 3));
		itemDefinitions.Add(new TreeItemsController(27, "OBJEKTNAME_EO_TBL", "ObjektnamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10011, "", "ObjektnamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(28, "OBJEKTNUMMER", "Objektnummer", 0, 3));
		itemDefinitions.Add(new TreeItemsController(29, "OBJEKTNUMMER_TBL", "ObjektnummerPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10012, "", "ObjektnummerPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(30, "PUNKTELEMENT_EO", "Punktelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(4, "FIXPUNKTEKATEGORIE1", "FixpunkteKategorie1", 0, 1));
		itemDefinitions.Add(new TreeItemsController(31, "HFP1", "HFP1", 0, 3));
		itemDefinitions.Add(new TreeItemsController(32, "HFP1_TBL", "HFP1Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10001, "", "HFP1Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(33, "HFP1NACHFUEHRUNG", "HFP1Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(34, "LFP1", "LFP1", 0, 3));
		itemDefinitions.Add(new TreeItemsController(35, "LFP1_TBL", "LFP1Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10000, "", "LFP1Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(36, "LFP1NACHFUEHRUNG", "LFP1Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(37, "LFP1SYMBOL", "LFP1Symbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(5, "FIXPUNKTEKATEGORIE2", "FixpunkteKategorie2", 0, 1));
		itemDefinitions.Add(new TreeItemsController(38, "HFP2", "HFP2", 0, 3));
		itemDefinitions.Add(new TreeItemsController(39, "HFP2_TBL", "HFP2Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10003, "", "HFP2Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(40, "HFP2NACHFUEHRUNG", "HFP2Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(41, "LFP2", "LFP2", 0, 3));
		itemDefinitions.Add(new TreeItemsController(42, "LFP2_TBL", "LFP2Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10002, "", "LFP2Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(43, "LFP2NACHFUEHRUNG", "LFP2Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(44, "LFP2SYMBOL", "LFP2Symbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(6, "FIXPUNKTEKATEGORIE3", "FixpunkteKategorie3", 0, 1));
		itemDefinitions.Add(new TreeItemsController(45, "HFP3", "HFP3", 0, 3));
		itemDefinitions.Add(new TreeItemsController(46, "HFP3_TBL", "HFP3Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10005, "", "HFP3Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(47, "HFP3NACHFUEHRUNG", "HFP3Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(48, "LFP3", "LFP3", 0, 3));
		itemDefinitions.Add(new TreeItemsController(49, "LFP3_TBL", "LFP3Pos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10004, "", "LFP3Pos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(50, "LFP3NACHFUEHRUNG", "LFP3Nachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(51, "LFP3SYMBOL", "LFP3Symbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(7, "GEBAEUDEADRESSEN", "Gebaeudeadressen", 0, 1));
		itemDefinitions.Add(new TreeItemsController(52, "BENANNTESGEBIET", "BenanntesGebiet", 0, 3));
		itemDefinitions.Add(new TreeItemsController(53, "GEBAEUDEBESCHREIBUNG", "GebaeudeBeschreibung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(54, "GEBAEUDEEINGANG", "Gebaeudeeingang", 0, 3));
		itemDefinitions.Add(new TreeItemsController(55, "GEBAEUDEEINGANG_TBL", "HausnummerPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10031, "", "HausnummerPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(56, "GEBAEUDENAME", "GebaeudeName", 0, 3));
		itemDefinitions.Add(new TreeItemsController(57, "GEBAEUDENAME_TBL", "GebaeudeNamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10032, "", "GebaeudeNamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(58, "GEBNACHFUEHRUNG", "GEBNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(59, "LOKALISATION", "Lokalisation", 0, 3));
		itemDefinitions.Add(new TreeItemsController(60, "LOKALISATIONSNAME", "LokalisationsName", 0, 3));
		itemDefinitions.Add(new TreeItemsController(61, "LOKALISATIONSNAME_TBL", "LokalisationsNamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10030, "", "LokalisationsNamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(62, "STRASSENSTUECK", "Strassenstueck", 0, 3));
		itemDefinitions.Add(new TreeItemsController(8, "GEMEINDEGRENZEN", "Gemeindegrenzen", 0, 1));
		itemDefinitions.Add(new TreeItemsController(63, "GEMEINDE", "Gemeinde", 0, 3));
		itemDefinitions.Add(new TreeItemsController(64, "GEMEINDEGRENZE", "Gemeindegrenze", 0, 3));
		itemDefinitions.Add(new TreeItemsController(65, "GEMEINDEGRENZE_GEOMETRIE", "Gemeindegrenze_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(66, "GEMNACHFUEHRUNG", "GEMNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(67, "HOHEITSGRENZPUNKT", "Hoheitsgrenzpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(68, "HOHEITSGRENZPUNKT_TBL", "HoheitsgrenzpunktPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10025, "", "HoheitsgrenzpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(69, "HOHEITSGRENZPUNKTSYMBOL", "HoheitsgrenzpunktSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(70, "PROJGEMEINDEGRENZE", "ProjGemeindegrenze", 0, 3));
		itemDefinitions.Add(new TreeItemsController(13, "LIEGENSCHAFTEN", "Liegenschaften", 0, 1));
		itemDefinitions.Add(new TreeItemsController(80, "BERGWERK", "Bergwerk", 0, 3));
		itemDefinitions.Add(new TreeItemsController(81, "BERGWERK_L", "Bergwerk_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(82, "GRENZPUNKT", "Grenzpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(83, "GRENZPUNKT_TBL", "GrenzpunktPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10018, "", "GrenzpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(84, "GRENZPUNKTSYMBOL", "GrenzpunktSymbol", 0, 3));
		itemDefinitions.Add(new TreeItemsController(85, "GRUNDSTUECK", "Grundstueck", 0, 3));
		itemDefinitions.Add(new TreeItemsController(86, "GRUNDSTUECK_TBL", "GrundstueckPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10020, "", "GrundstueckPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(87, "LIEGENSCHAFT", "Liegenschaft", 0, 3));
		itemDefinitions.Add(new TreeItemsController(154, "LIEGENSCHAFT_TSUR", "Liegenschaft Polygon", 0, 4));
		itemDefinitions.Add(new TreeItemsController(156, "LIEGENSCHAFT_TSER", "Liegenschaft Fehler", 0, 4));
		itemDefinitions.Add(new TreeItemsController(155, "LIEGENSCHAFT_TISL", "Liegenschaft Inseln", 0, 4));
		itemDefinitions.Add(new TreeItemsController(157, "LIEGENSCHAFT_TCEN", "Liegenschaft Zentroidzuordnung", 0, 4));
		itemDefinitions.Add(new TreeItemsController(88, "LIEGENSCHAFT_GEOMETRIE", "Liegenschaft_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(158, "LIEGENSCHAFT_TEDG", "Liegenschaft Kante", 0, 4));
		itemDefinitions.Add(new TreeItemsController(89, "LSNACHFUEHRUNG", "LSNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(90, "PROJBERGWERK", "ProjBergwerk", 0, 3));
		itemDefinitions.Add(new TreeItemsController(91, "PROJBERGWERK_L", "ProjBergwerk_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(92, "PROJGRUNDSTUECK", "ProjGrundstueck", 0, 3));
		itemDefinitions.Add(new TreeItemsController(93, "PROJGRUNDSTUECK_TBL", "ProjGrundstueckPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10019, "", "ProjGrundstueckPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(94, "PROJLIEGENSCHAFT", "ProjLiegenschaft", 0, 3));
		itemDefinitions.Add(new TreeItemsController(95, "PROJLIEGENSCHAFT_L", "ProjLiegenschaft_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(96, "PROJSELBSTRECHT", "ProjSelbstRecht", 0, 3));
		itemDefinitions.Add(new TreeItemsController(97, "PROJSELBSTRECHT_L", "ProjSelbstRecht_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(98, "SELBSTRECHT", "SelbstRecht", 0, 3));
		itemDefinitions.Add(new TreeItemsController(99, "SELBSTRECHT_L", "SelbstRecht_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(14, "NOMENKLATUR", "Nomenklatur", 0, 1));
		itemDefinitions.Add(new TreeItemsController(100, "FLURNAME", "Flurname", 0, 3));
		itemDefinitions.Add(new TreeItemsController(102, "FLURNAME_GEOMETRIE", "Flurname_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(101, "FLURNAME_TBL", "FlurnamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10015, "", "FlurnamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(103, "GELAENDENAME", "Gelaendename", 0, 3));
		itemDefinitions.Add(new TreeItemsController(104, "GELAENDENAME_TBL", "GelaendenamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10017, "", "GelaendenamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(105, "NKNACHFUEHRUNG", "NKNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(106, "ORTSNAME", "Ortsname", 0, 3));
		itemDefinitions.Add(new TreeItemsController(107, "ORTSNAME_TBL", "OrtsnamePos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10016, "", "OrtsnamePos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(19, "ROHRLEITUNGEN", "Rohrleitungen", 0, 1));
		itemDefinitions.Add(new TreeItemsController(133, "EINZELPUNKT_RL", "Einzelpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(134, "EINZELPUNKT_RL_TBL", "EinzelpunktPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10023, "", "EinzelpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(135, "FLAECHENELEMENT_RL", "Flaechenelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(136, "FLAECHENELEMENT_RL_L", "Flaechenelement_Geometrie", 0, 4));
		itemDefinitions.Add(new TreeItemsController(137, "LEITUNGSOBJEKT", "Leitungsobjekt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(138, "LEITUNGSOBJEKT_TBL", "LeitungsobjektPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10021, "", "LeitungsobjektPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(139, "LINIENELEMENT_RL", "Linienelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(140, "PUNKTELEMENT_RL", "Punktelement", 0, 3));
		itemDefinitions.Add(new TreeItemsController(141, "RLNACHFUEHRUNG", "RLNachfuehrung", 0, 3));
		itemDefinitions.Add(new TreeItemsController(142, "SIGNALPUNKT", "Signalpunkt", 0, 3));
		itemDefinitions.Add(new TreeItemsController(143, "SIGNALPUNKT_TBL", "SignalpunktPos", 0, 4));
		itemDefinitions.Add(new TreeItemsController(10022, "", "SignalpunktPos", 0, 5));
		itemDefinitions.Add(new TreeItemsController(23, "INTERSECTION", "Verschnitt", 0, 1));
		// Two entries share the name IS_BOFLA_GEBEINGANG: 24 is a header with last argument 2, and
		// 159 is an ordinary entry with 3; the same holds for 25 and 161 below.
		itemDefinitions.Add(new TreeItemsController(24, "IS_BOFLA_GEBEINGANG", "IS Bodenbedeckung Gebäude", 0, 2));
		itemDefinitions.Add(new TreeItemsController(159, "IS_BOFLA_GEBEINGANG", "IS Bodenbedeckung Gebäude", 0, 3));
		itemDefinitions.Add(new TreeItemsController(160, "IS_BOFLA_GEBEINGANG_TSER", "IS Bodenbedeckung Gebäude Fehler", 0, 4));
		itemDefinitions.Add(new TreeItemsController(25, "IS_PLZ_GEBEINGANG", "IS PLZ Gebaeude", 0, 2));
		itemDefinitions.Add(new TreeItemsController(161, "IS_PLZ_GEBEINGANG", "IS PLZ Gebaeude", 0, 3));
		itemDefinitions.Add(new TreeItemsController(162, "IS_PLZ_GEBEINGANG_TSER", "IS PLZ Gebaeude Fehler", 0, 4));
			// Domain entries, added to the definition with DefinitionID 2; every entry after the
			// root has last argument 6.
			List<TreeItemsController> domainDefinitions = new List<TreeItemsController>();
			domainDefinitions.Add(new TreeItemsController(0, "Domänen", "Domänen", 2, 0));
		domainDefinitions.Add(new TreeItemsController(9, "BBART_TBD", "Art Bodenbedeckung", 0, 6));
		domainDefinitions.Add(new TreeItemsController(12, "EOART_TBD", "Art Einzelobjekte", 0, 6));
		domainDefinitions.Add(new TreeItemsController(33, "PUNKTART_TBD", "Punktart", 0, 6));
			// Entries for the Topologien root, added to the definition with DefinitionID 3; the
			// two entries after the root have an empty name and last argument 7.
			List<TreeItemsController> onlineAnalysisDefinitions = new List<TreeItemsController>();
			onlineAnalysisDefinitions.Add(new TreeItemsController(0, "Topologien", "Topologien", 3, 0));
		onlineAnalysisDefinitions.Add(new TreeItemsController(1, "", "BoFlaeche", 0, 7));
		onlineAnalysisDefinitions.Add(new TreeItemsController(2, "", "Liegenschaft", 0, 7));
			// Entries for the Verschnitte root, added to the definition with DefinitionID 4; the
			// two entries after the root have last argument 8.
			List<TreeItemsController> linkDefinitions = new List<TreeItemsController>();
			linkDefinitions.Add(new TreeItemsController(0, "Verschnitte", "Verschnitte", 4, 0));
		linkDefinitions.Add(new TreeItemsController(1, "IS_BoFla_Gebeingang", "IS Bodenbedeckung Gebäude", 0, 8));
		linkDefinitions.Add(new TreeItemsController(2, "IS_PLZ_Gebeingang", "IS PLZ Gebaeude", 0, 8));
			// Used only to look up a group ID by name. SortedDictionary.Add throws
			// ArgumentException if two groups share a name, which would stop the method before any
			// item is added or any row updated.
			SortedDictionary<string, long> sortedGroups = new SortedDictionary<string, long>();
			foreach (TreeGroup visGroup in updateHelper.TBConnection.TreeExplorer.Groups)
			{
				// Key is the group's name and value its ID, so the lookup below finds a group by
				// its exact, case-sensitive name.
				sortedGroups.Add(visGroup.Name, visGroup.ID);
			}

			// Stays 0 when no group is named Standard, because TryGetValue writes the default
			// value when the key is missing.
			long groupID = 0;

			// Gruppe "Standard" suchen
			sortedGroups.TryGetValue("Standard", out groupID);
			// Only a positive ID counts as found. A miss gives 0, and so does a group whose ID is
			// 0 or below; either case leads to the else branch, which sends only the warning and
			// adds no items.
			if (groupID > 0)
			{
				#region Group Defs holen
				// One slot per DefinitionID from 1 to 4 within the Standard group. A slot still
				// null after the scan is skipped below, so its list is not added.
				TreeGroupDef groupDefDefinitions = null;
				TreeGroupDef groupDefDomains = null;
				TreeGroupDef groupDefOnlineAnalysis = null;
				TreeGroupDef groupDefLinks = null;

				// Scans every group definition of the explorer. When several match the same
				// DefinitionID and group, the last one seen wins, since each match overwrites the
				// variable.
				foreach (TreeGroupDef groupDef in updateHelper.TBConnection.TreeExplorer.GroupDefs)
				{
					// DefinitionID and GroupID are both compared with Equals. The continue after
					// each match skips the remaining checks for that definition.
					if (groupDef.DefinitionID.Equals(1) &&
						groupDef.GroupID.Equals(groupID))
					{
						groupDefDefinitions = groupDef;
						continue;
					}
					if (groupDef.DefinitionID.Equals(2) &&
						groupDef.GroupID.Equals(groupID))
					{
						groupDefDomains = groupDef;
						continue;
					}
					if (groupDef.DefinitionID.Equals(3) &&
						groupDef.GroupID.Equals(groupID))
					{
						groupDefOnlineAnalysis = groupDef;
						continue;
					}
					if (groupDef.DefinitionID.Equals(4) &&
						groupDef.GroupID.Equals(groupID))
					{
						groupDefLinks = groupDef;
						continue;
					}
				}
				#endregion

				// Builds one TreeItem per entry of itemDefinitions, in list order with the root
				// first, and adds each to this definition's Items.
				if (groupDefDefinitions != null)
				{
					foreach (TreeItemsController mapping in itemDefinitions)
					{
						// Each item is created against the connection's TreeExplorer with the
						// entry's KEY; name, caption and category come from the same entry.
						TreeItem item = new TreeItem(updateHelper.TBConnection.TreeExplorer, mapping.KEY);

						item.Name = mapping.NAME;
						item.Caption = mapping.CAPTION;
						item.CategoryID = mapping.CATEGORY_ID;

						// GroupDefID receives the definition's GroupID, which is the Standard
						// group's ID, not a value from the entry; the three loops below do the
						// same.
						item.GroupDefID = groupDefDefinitions.GroupID;
						item.StatementID = mapping.STMT_ID;
                        
						// Added only after every property has been set from the entry.
						groupDefDefinitions.Items.Add(item);
					}
				}

				// Same steps as above, applied to domainDefinitions under the DefinitionID 2
				// definition.
				if (groupDefDomains != null)
				{
					foreach (TreeItemsController mapping in domainDefinitions)
					{
						TreeItem item = new TreeItem(updateHelper.TBConnection.TreeExplorer, mapping.KEY);

						item.Name = mapping.NAME;
						item.Caption = mapping.CAPTION;
						item.CategoryID = mapping.CATEGORY_ID;

						item.GroupDefID = groupDefDomains.GroupID;
						item.StatementID = mapping.STMT_ID;
						
						groupDefDomains.Items.Add(item);
					}
				}

				// Same steps, applied to onlineAnalysisDefinitions under the DefinitionID 3
				// definition.
				if (groupDefOnlineAnalysis != null)
				{
					foreach (TreeItemsController mapping in onlineAnalysisDefinitions)
					{
						TreeItem item = new TreeItem(updateHelper.TBConnection.TreeExplorer, mapping.KEY);

						item.Name = mapping.NAME;
						item.Caption = mapping.CAPTION;
						item.CategoryID = mapping.CATEGORY_ID;

						item.GroupDefID = groupDefOnlineAnalysis.GroupID;
						item.StatementID = mapping.STMT_ID;

						groupDefOnlineAnalysis.Items.Add(item);
					}
				}

				// Same steps, applied to linkDefinitions under the DefinitionID 4 definition.
				if (groupDefLinks != null)
				{
					foreach (TreeItemsController mapping in linkDefinitions)
					{
						TreeItem item = new TreeItem(updateHelper.TBConnection.TreeExplorer, mapping.KEY);

						item.Name = mapping.NAME;
						item.Caption = mapping.CAPTION;
						item.CategoryID = mapping.CATEGORY_ID;

						item.GroupDefID = groupDefLinks.GroupID;
						item.StatementID = mapping.STMT_ID;

						groupDefLinks.Items.Add(item);
					}
				}


				// Nodetypes setzen
				foreach (KeyValuePair<string, string> nodetypes in nodetypesByItem)
				{
					// Runs one UPDATE per dictionary entry, for every entry, even when a group
					// definition was missing above. The WHERE clause joins KEY, a hyphen and NAME
					// and compares the result with the dictionary key. For example, a row with KEY
					// 3 and NAME BOFLAECHE yields 3-BOFLAECHE and receives 1|2|4|31|. The
					// NODETYPES is NULL condition leaves values already set untouched, so running
					// the method again changes none of them. Value and key are placed between
					// single quotes as they stand.
					Command nodetypesCommand = new Command("UPDATE TB_EXPLORER_ITEM set NODETYPES = '" + nodetypes.Value + "'  WHERE NODETYPES is NULL and KEY||'-'||NAME = '" + nodetypes.Key + "'", updateHelper.TBConnection);
					// A statement that matches no row changes nothing. The count returned by
					// ExecuteNonQuery is not checked, so a key with no matching row passes
					// silently.
					nodetypesCommand.ExecuteNonQuery();
				}
			}
			else
				updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, "HINWEIS: Explorer-Profil konnte nicht angelegt werden.", new object[0]);
		}
	}
}
