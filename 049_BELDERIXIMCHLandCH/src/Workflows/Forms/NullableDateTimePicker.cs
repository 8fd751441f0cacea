using System;
using System.Drawing;
using System.Windows.Forms;
using BELDERIX.IM.CH.LandCH.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	/// <summary>
	/// Class NullableDateTimePicker.
	/// Implements the <see cref="System.Windows.Forms.DateTimePicker" />
	/// </summary>
	/// <seealso cref="System.Windows.Forms.DateTimePicker" />
	public class NullableDateTimePicker : DateTimePicker
    {
		/// <summary>
		/// The original format
		/// </summary>
		DateTimePickerFormat origFormat;
		/// <summary>
		/// The original custom format
		/// </summary>
		string origCustomFormat;
		/// <summary>
		/// The date is null
		/// </summary>
		bool dateIsNull;

		/// <summary>
		/// Initializes a new instance of the <see cref="NullableDateTimePicker"/> class.
		/// </summary>
		public NullableDateTimePicker()
        {
            // Widest range the control allows, so ValueNullable and Value treat only dates outside
            // it as empty.
            MinDate = DateTimePicker.MinimumDateTime;
            MaxDate = DateTimePicker.MaximumDateTime;

            // Kept so the display can be restored after the blank format that marks an empty date.
            origFormat = Format;
            origCustomFormat = CustomFormat;
        }

		/// <summary>
		/// Gets or sets the format.
		/// </summary>
		/// <value>The format.</value>
        public new DateTimePickerFormat Format
        {
            get { return base.Format; }
            set
            {
                // Also stored as the original so clearing and restoring the date keeps the
                // caller's choice.
                origFormat = value;
                base.Format = value;
            }
        }

		/// <summary>
		/// Gets or sets the custom format.
		/// </summary>
		/// <value>The custom format.</value>
        public new string CustomFormat
        {
            get { return base.CustomFormat; }
            set
            {
                origCustomFormat = value;
                base.CustomFormat = value;
            }
        }

		/// <summary>
		/// Gets or sets the value nullable.
		/// </summary>
		/// <value>The value nullable.</value>
        public DateTime? ValueNullable
        {
            get
            {
                if (dateIsNull)
                    return null;
                else
                    return Value;
            }
            set
            {
                // Null and out-of-range dates are both shown as empty: a single-space custom
                // format hides the text, and the base value gets the current time only because it
                // cannot hold null.
                if (value == null || value < MinDate || value > MaxDate)
                {
                    dateIsNull = true;
                    base.Value = DateTime.Now;
                    base.Format = DateTimePickerFormat.Custom;
                    base.CustomFormat = " ";
                }
                else
                {
                    dateIsNull = false;
                    // Format is restored before the value so the date shows at once in the
                    // caller's format.
                    base.Format = origFormat;
                    base.CustomFormat = origCustomFormat;
                    base.Value = value.Value;
                }
            }
        }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
        public new DateTime Value
        {
            get
            {
                // An empty date reads as DateTime.MinValue here; use ValueNullable to tell empty
                // from a real date.
                if (dateIsNull)
                    return DateTime.MinValue;
                else
                    return base.Value;
            }
            set
            {
                // Setting a date outside MinDate..MaxDate clears the picker instead of throwing.
                if (value < MinDate || value > MaxDate)
                {
                    dateIsNull = true;
                    base.Value = DateTime.Now;
                    base.Format = DateTimePickerFormat.Custom;
                    base.CustomFormat = " ";
                }
                else
                {
                    dateIsNull = false;
                    base.Format = origFormat;
                    base.CustomFormat = origCustomFormat;
                    base.Value = value;
                }
            }
        }

		/// <summary>
		/// Handle the CloseUp event to check for a cleared date.
		/// </summary>
		/// <param name="eventargs">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnCloseUp(EventArgs eventargs)
        {
            // Closing the drop-down with no mouse button held takes the date shown in the
            // calendar, so the empty state is left and the normal format returns.
            if (MouseButtons == MouseButtons.None && dateIsNull)
            {
                // Goes through the new setters, which also overwrite the saved originals with the
                // same values.
                Format = origFormat;
                CustomFormat = origCustomFormat;
                dateIsNull = false;
            }

            base.OnCloseUp(eventargs);
        }

		/// <summary>
		/// Handle keyboard events, including DEL for setting null date.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete clears the date after the base control has handled the key.
            if (e.KeyCode == Keys.Delete)
              ValueNullable = null;
        }

		/// <summary>
		/// Preprocesses input messages within the control.
		/// </summary>
		/// <param name="msg">A <see cref="T:System.Windows.Forms.Message" />, passed by reference, that represents the window message to process.</param>
		/// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys" /> values that represents the key to process.</param>
		/// <returns><see langword="true" /> if the message was processed by the control; otherwise, <see langword="false" />.</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+D opens the separate calendar window and is consumed so the base picker does
            // not see it.
            if (keyData == (Keys.Control | Keys.D))
            {
                ShowCalendar();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

		/// <summary>
		/// Shows the calendar.
		/// </summary>
		private void ShowCalendar()
        {
            WpfCalendar calendar = new WpfCalendar();
            Point ctlLoc = PointToScreen(new Point());
            // Placed at the control's top-left on screen, 7 pixels left and 20 pixels down.
            calendar.Location = new Point(ctlLoc.X - 7, ctlLoc.Y + 20);
            calendar.StartPosition = FormStartPosition.Manual;

            if (calendar.ShowDialog() == DialogResult.OK)
            {
                // Goes through Value, so a date outside the allowed range leaves the picker empty.
                Value = calendar.GetDate();
            }
        }
    }
}
