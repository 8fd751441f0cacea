using Autodesk.Map.IM.Forms;
using System.ComponentModel;

namespace BELDERIX.IM.CH.Water.ApplicationPlugins
{
	/// <summary>
	/// Den BELDERIX.IM Wasser-Explorer darstellen.
	/// </summary>
	public class WelbeTroExplorer : DocumentFlyIn
	{
		/// <summary>
		/// Die Wasser-Explorer Klasse instanzieren.
		/// </summary>
		public WelbeTroExplorer()
		{
			InitializeComponent();

			this.Text = "Wasser-Explorer";
		}

		/// <summary>
		/// Die Dateinamme des zu nutzenden BELDERIX.IM Symbols.
		/// </summary>
		/// <returns>Den Dateinamen im Stil von "logo.gif".</returns>
		public override string PictureFile()
		{
			// The icon is looked up by this file name, so the file must ship under exactly this
			// name.
			return "GEOBOXwater.ico";
		}

		/// <summary>
		/// Aufgerufen wenn der ApplicationPlugin disposed wird.
		/// </summary>
		/// <param name="disposing">Wenn true, disposen sich die Elemente, andernfalls nicht.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelbeTroExplorer));
			//
			// WelbeTroExplorer
			//
			this.ContainerName = "WelbeTroExplorerFlyIn";
			resources.ApplyResources(this, "$this");
		}

		private IContainer components;
	}
}
