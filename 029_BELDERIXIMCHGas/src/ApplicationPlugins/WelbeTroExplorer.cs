/*
 * A document fly-in panel built on the Map IM DocumentFlyIn base. The constructor runs the
 * designer setup, which names the container and applies stored resources, and then sets a
 * localized title. The class also supplies the name of its icon file.
 */
using System.Windows.Forms;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Exception;
using System.Resources;

using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Utilities.App;

namespace BELDERIX.IM.CH.Gas.ApplicationPlugins
{
        /// <summary>
	/// Description of FlyIn.
	/// </summary>
	public class WelbeTroExplorer : Autodesk.Map.IM.Forms.DocumentFlyIn
	{
		private System.ComponentModel.IContainer components;
		
		public WelbeTroExplorer()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// This runs after InitializeComponent, so this localized title replaces any Text that
			// ApplyResources gave the form.
			this.Text = BELDERIX.IM.CH.Gas.Properties.Resources.WelbeTroExplorerTitleText;
		}
		
		public override string PictureFile()
		{
			return "GEOBOXwater.ico";
		}
		
		/// <summary>
		/// We clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelbeTroExplorer));
            this.ContainerName = "WelbeTroExplorerFlyIn";
            resources.ApplyResources(this, "$this");
		}
		#endregion
	}
}
