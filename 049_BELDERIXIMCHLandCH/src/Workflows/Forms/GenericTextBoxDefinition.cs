/*
 * Holds the text of one text-box field in a workflow form and names TitleTextBoxDesktop as the
 * control type that shows it. Value and ValueInitialize both read Content; they differ only in how
 * they write.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
    public class GenericTextBoxDefinition : GenericTextInputDefinition
    {
        public GenericTextBoxDefinition(String title)
            : base(title)
        { }

		public override Type TypeUIControl
		{
			get { return typeof(TitleTextBoxDesktop); }
		}

		public override String Value
        {
            get
            {
                return Content;
            }
        }

        protected internal override String ValueInitialize
        {
            get
            {
                return Content;
            }
            set
            {
                // Writes the field directly, bypassing Content, so initializing the value raises
                // no OnDataChanged.
                content = value;
            }
        }

        public String Content
        {
            get
            {
                return content;
            }
			set
            {
                // Notifies only on a real change, so assigning the same text again raises nothing.
                if (content != value)
                {
                    content = value;
                    OnDataChanged();
                }
            }
        }

        /// <summary>
        /// TitleTextBoxDesktop applies this limit only when it is greater than zero.
        /// </summary>
        public Int32 ContentMaxlength
        {
            get
            {
                return contentMaxlength;
            }
            set
            {
                contentMaxlength = value;
            }
        }

        private String content;
        private Int32 contentMaxlength;
    }
}
