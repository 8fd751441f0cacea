/*
 * Holds the names and values SettingExporter and SettingImporter share for the .dts transfer file:
 * element names, the root name, the file filter and the current transfer version.
 */
using System;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Transfer
{
	public static class StaticVariables
	{
		public const string EXPORT_VERSION = "Version";
		public const string EXPORT_SETTINGS = "Settings";
		public const string EXPORT_SETTING = "Setting";
		/// <summary>
		/// SettingImporter refuses files with a higher Version.
		/// </summary>
		public static Version TransferVersion = new Version("1.0.1");
		public static string RootNode = "BELDERIX.DISPLAYDEFINITION.EXPORT";
		public static string DialogFilter = "DisplayToolSettings (*.dts)|*.dts";
	}
}
