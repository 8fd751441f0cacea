/*
 * Progress window implementing IUserFeedback. Start resets and shows it, PerformStep advances a
 * counter and repaints only every UpdateAfterSteps steps or on reaching Max, and Finish hides it.
 * It also shows message boxes and XML validation errors, and it logs exceptions.
 */
using System;
using System.Windows.Forms;
using log4net;
using BELDERIX.IM.CH.AVGBS.Serialization;
using System.Collections.Generic;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.AVGBS
{
    internal partial class InteractiveUserFeedback : Form, IUserFeedback
    {
        /// <summary>
        /// Counts the steps since Start. Between repaints it can be ahead of the bar's Value.
        /// </summary>
        private int _current = 0;
        /// <summary>
        /// This is the repaint interval. It is used as a modulo divisor, so it must not be zero.
        /// </summary>
        private int _updateAfterSteps = 10;
        /// <summary>
        /// PerformStep does nothing unless this is true, which is only between Start and Finish.
        /// </summary>
        private bool isRunning = false;

        public InteractiveUserFeedback()
        {
            InitializeComponent();
        }
        #region IUserFeedback
        public int Max
        {
            get
            {
                return PrgrsBar.Maximum;
            }
            set
            {
                PrgrsBar.Maximum = value;
                UpdateProgressLbl();
            }
        }

        public int Current
        {
            get
            {
                return _current;
            }
        }

        public string Description
        {
            get
            {
                return LblDescription.Text;
            }
            set
            {
                LblDescription.Text = value;
            }
        }

        public int UpdateAfterSteps
        {
            get
            {
                return _updateAfterSteps;
            }
            set
            {
                _updateAfterSteps = value;
            }
        }

        public void Start()
        {
            _current = 0;
            PrgrsBar.Value = 0;
            UpdateProgressLbl();
            Show();
            // DoEvents lets the form paint before the caller's work blocks the UI thread.
            System.Windows.Forms.Application.DoEvents();
            isRunning = true;
        }

        public void Finish()
        {
            this.Hide();
            isRunning = false;
        }

        public void PerformStep()
        {
            if (isRunning)
            {
                _current = _current + 1;
                // With Max 25 and an interval of 10, the bar repaints at 10, 20 and 25. A step
                // past Max that lands on a multiple of the interval would set a Value above
                // Maximum, which ProgressBar rejects.
                if ((_current % _updateAfterSteps) == 0 || _current == this.Max)
                {
                    PrgrsBar.Value = _current;
                    UpdateProgressLbl();
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Warning and Error get their own icons. Every other type, including Information, uses the
        /// asterisk icon.
        /// </summary>
        public void ShowMessage(MessageType type, string message)
        {
            MessageBoxIcon icon;
            switch (type)
            {
                case MessageType.Warning: icon = MessageBoxIcon.Exclamation; break;
                case MessageType.Error: icon = MessageBoxIcon.Hand; break;
                default: icon = MessageBoxIcon.Asterisk; break;
            }
            MessageBox.Show(message, Properties.Resources.AVGBS, MessageBoxButtons.OK, icon);
        }

        public void ShowXmlValidatonErrors(List<XmlSchemaException> exceptions)
        {
            ValidationErrorsForm form = new ValidationErrorsForm();
            form.SetErrors(exceptions);
            form.Title = Properties.Resources.XmlErrorsTitle;
            form.Description = Properties.Resources.XmlErrorsDescription;
            form.ShowDialog();
        }

        /// <summary>
        /// The user sees only the message text, while the full exception is logged under the logger
        /// of the catching type.
        /// </summary>
        public void ShowException(Exception exception, Type catchedby)
        {
            ShowMessage(MessageType.Error, exception.Message);
            LogManager.GetLogger(catchedby).Error(exception.Message, exception);
        }

        #endregion

        /// <summary>
        /// The text is built from the bar's Value and Maximum, so it shows the last repaint rather
        /// than Current.
        /// </summary>
        private void UpdateProgressLbl()
        {
            LblProgress.Text = string.Format(Properties.Resources.ProgressInformation, PrgrsBar.Value, PrgrsBar.Maximum);
        }
    }
}
