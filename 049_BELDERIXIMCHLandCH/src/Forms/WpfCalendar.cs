/*
 * WinForms dialog hosting a WPF Calendar. Double-clicking while a date is selected stores that
 * date and closes with OK. GetDate returns default(DateTime) if no date was picked.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Forms
{
	public partial class WpfCalendar : Form
	{
		DateTime dateTime;

		public WpfCalendar()
		{
			InitializeComponent();
			this.calendar.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(Calendar_MouseDoubleClick);
		}

		private void Calendar_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (!this.calendar.SelectedDate.HasValue)
			{
				return;
			}

			dateTime = (DateTime)this.calendar.SelectedDate;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		public DateTime GetDate()
		{
			return dateTime;
		}
	}
}
