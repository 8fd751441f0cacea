/*
 * Two enums that name image resources and their sizes. ImageNames counts up from Add = 0 in
 * declaration order, so inserting or reordering a member shifts every later value. ImageSizes
 * defines six sizes valued 0 to 5 plus several aliases that share those values.
 */
using System;

namespace BELDERIX.API.Core.ImageResources
{
	public enum ImageNames
	{
		/// <summary>
		/// Only Add has an explicit value; for example, BTFidSearch is 1 and BTGlobalUpdate is 2.
		/// </summary>
		Add = 0,
		BTFidSearch, BTGlobalUpdate, BTJobExplorer, BTLabelAlignment, BTLabelChangeDefId, BTLabelOriBaseline, BTLabelOriObject, BTLabelOriSet, BTMetadataFlyIn, BTOpenForm,
		Calculation, Check, CheckAll, Collapse, CollapseAll, Convert, Copy,

		Download,
		EditBox, Enter, Exit, Expand, ExpandAll,

		File, FileAdd, FileExport, FileImport, FileRemove, Filter, FilterAdd, FilterRemove, 

		NORLAVANTokens, GEOBOXID, GEOBOXID_gray, GEOBOXID_white, GoTo,

		LMCHAdditionalVertexPoints, LMCHAdjoiningPropertyCheck, LMCHFilterAdd, LMCHFilterRemove, LMCHPropertyOpenForm,

		Mail,
		OIConnectionDB, OIConnectionFile, OIConnectionMaster, OIConnectionSlave, OITransferExport, OITransferMerge, OITransferSync,
		Open, Overview,

		Refresh, Remove,

		Save, Search, SearchAdd, SearchRemove, Server, SoftwareAdd, SoftwareRemove, SoftwareUpdate, Sync,

		Uncheck, UncheckAll, Upload,

		VersionOverview, ViewBox, ViewList,

		ActionCheck, ALINATOBJ, arrow24_RightTiff, BELDERIX, BtnFilter, Bullet, CheckedGrayCircle, DataDown, DataSource, DataTarget, delete, GENERT, Hook_Check,
		Icon_BiDirectional_30x30_a3a3a3, Icon_Database_Lite_24x24_f07f0f, Icon_Database_Oracle_24x24_2766f1, Icon_IndustryModel_Oracle_48x48_ffffff, Icon_IndustryModel_SQLite_48x48_ffffff,
		Icon_Master_LeftArrow_30x30_ff0000, Icon_Slave_RightArrow_30x30_48bb31, IM_OPTIONPAGE_EMAIL, IM_OPTIONPAGE_SAVEAS, JobHistory, JobsOpenForm, LABELALIGN, LABELDEFS, LABELINFO,
		Menu, NameChanged, Numbers16, Oracle, propertiesOfFeatureClass, search, SearchButton, SelectAll, SETOTRIENT, SETTING, SQLite, ZoomMinus_Active, ZoomPlus_Active

	}

	public enum ImageSizes
	{
		Image16 = 0, 
		Image24, 
		Image32, 
		Image48,
		Image64,
		Image128,
		/// <summary>
		/// Aliases share values, so ExtraSmall, Size_016 and Image16 are all 0, and Enum.ToString
		/// may return any one of the equal names.
		/// </summary>
		ExtraSmall = Image16, Size_016 = Image16,
		Small = Image24, SIZE24x24 = Image24, Size_24x24 = Image24,
		/// <summary>
		/// Size_30x30 maps to Image32 (value 2) and has no value of its own.
		/// </summary>
		Regular = Image32, SIZE32x32 = Image32, Size_30x30 = Image32,
		Medium = Image48, SIZE48x48 = Image48, Size_48x48 = Image48
	}

}
