/*
 * Holds the element names and version that XmlSettingsReader and XmlSymbolWriter share, so written
 * symbol files match what the reader looks for.
 */
using System;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Symbols
{
	public static class XmlStaticVariables
	{
		public const string ROOT = "BELDERIX.DisplayDefinition";
		/// <summary>
		/// Written into every new symbol file, and the highest file version the reader accepts.
		/// </summary>
		public static Version readerVersion = new Version("1.0.1");

		public const string SYMBOLKEY_VERSION = "Version";
		public const string SYMBOLKEY_TYPE = "Type";
		public const string SYMBOLKEY_DEFAULTNAME = "DefaultName";
		public const string SYMBOLKEY_SYMBOLINSTANCE = "SymbolInstance";
	}


}
