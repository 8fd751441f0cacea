/*
 * Defines a wizard page type derived from the Map IM wizard BasePage; its constructor is empty, so
 * in this code the page adds nothing to what the base page provides.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Collections.Generic;

using BELDERIX.IM.API;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.UI;

namespace BELDERIX.IM.CH.Interlis2.Import
{
	/// <summary>
	/// Interaction logic for ConfigImportDataPage.xaml
	/// </summary>
	public partial class ConfigImportDataPage : Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages.BasePage
	{
		public ConfigImportDataPage()
		{
		}
	}
}
