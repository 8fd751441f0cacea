/*
 * Abstract base for one field of a GenericTextInputData. Subclasses supply the current Value, the
 * ValueInitialize that settings load and save, and the control type to create for the field. A
 * changed ErrorMessage, or a subclass's call to OnDataChanged, is passed on to the owning data,
 * which ignores nested calls.
 */
using System;

namespace BELDERIX.IM.CH.LandCH.Workflows.Forms
{
	public abstract class GenericTextInputDefinition
	{
		protected GenericTextInputDefinition(string title)
		{
			this.title = title;
		}

		private GenericTextInputData parent;
		public GenericTextInputData Parent
		{
			get { return parent; }
			internal set { parent = value; }
		}

		private readonly String title;
		public string Title
		{
			get { return title; }
		}


	    private bool isMandatory;
		public bool IsMandatory
		{
			get { return isMandatory; }
			set { isMandatory = value; }
		}

        private bool isInSettings;
        public bool IsInSettings
        {
            get { return isInSettings; }
            set { isInSettings = value; }
        }

        public abstract Type TypeUIControl { get; }

		private string errorMessage;
		internal string ErrorMessage
		{
			get { return errorMessage; }
			set
			{
				// Only a real change notifies the parent, which must already be set.
				if (value != errorMessage)
				{
					errorMessage = value;
					OnDataChanged();
				}
			}
		}

		internal virtual Boolean IsDataComplete
		{
			// A mandatory field with an empty Value fails, and any error message fails, even for
			// an optional field.
			get { return ( ! this.IsMandatory || !String.IsNullOrEmpty(Value) ) && String.IsNullOrEmpty(ErrorMessage); }
		}

		public abstract String Value { get; }
        protected internal abstract String ValueInitialize { get; set; }

		protected void OnDataChanged()
		{
			parent.OnDataChangedInternal();
		}
	}
}
