using System;

namespace BELDERIX.API.Core.ImageResources
{
	public enum ImageNames
	{
		/// <summary>
		/// Values are implicit and follow declaration order from zero, so inserting a name shifts
		/// every later value; anything storing these as numbers would then point to another image.
		/// </summary>
		Add = 0,
		/// <summary>
		/// Names are used as given; new entries are grouped by first letter.
		/// </summary>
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

		VersionOverview, ViewBox, ViewList

	}

	public enum ImageSizes
	{
		/// <summary>
		/// Numbers count up from zero in order; the name gives the pixel size, e.g. Image48 is 48.
		/// </summary>
		Image16 = 0, 
		Image24, 
		Image32, 
		Image48,
		Image64,
		Image128
	}

}
