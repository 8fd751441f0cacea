namespace BELDERIX.IM.CH.LandCH.Forms
{
	partial class WpfCalendar
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WpfCalendar));
			this.host = new System.Windows.Forms.Integration.ElementHost();
			this.calendar = new System.Windows.Controls.Calendar();
			this.SuspendLayout();
			// 
			// host
			// 
			this.host.Location = new System.Drawing.Point(0, 0);
			this.host.Name = "host";
			this.host.Size = new System.Drawing.Size(183, 164);
			this.host.TabIndex = 0;
			this.host.Text = "elementHost1";
			this.host.Child = this.calendar;
			// 
			// WpfCalendar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(183, 164);
			this.Controls.Add(this.host);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WpfCalendar";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Integration.ElementHost host;
		private System.Windows.Controls.Calendar calendar;
	}
}
