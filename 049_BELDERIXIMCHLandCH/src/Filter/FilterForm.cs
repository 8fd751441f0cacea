/*
 * Modal form that collects a from/to range and, for property features, a number-domain and a
 * property-type choice, then asks FilterController for the matching FIDs. The controller fills and
 * preselects the combo boxes before ShowDialog. On Filter, the form validates and queries the
 * controller. A non-empty result is pushed into the dialog and the form closes with OK; otherwise
 * a message appears and the form stays open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH.Filter
{
	public partial class FilterForm : Form
	{
		FilterController controller;
		bool showPanel;
		/// <summary>
		/// Value of the leading "All" entry in both combo boxes; the controller skips any criterion
		/// whose value is not greater than 0.
		/// </summary>
		const long DEFAULTVALUE = 0;


		public FilterForm(FilterController controller)
		{
			this.InitializeComponent();
			this.controller = controller;
		}

		internal void ShowPanel(bool showPanel)
		{
			this.showPanel = showPanel;
			panel1.Visible = showPanel;
			// The taller height leaves room for the combo-box panel.
			Height = showPanel ? 280 : 215;
		}

		internal void SetNbIdent(System.Collections.Generic.IEnumerable<ComboBoxItem<long>> items)
		{
			// The "All" entry always goes first, so index 0 is the fallback used by
			// SetNbIdentIndex.
			nbIdentComboBox.Items.Add(new ComboBoxItem<long>
			{
				Text = Resources.FilterForm_ComboBoxItem_All,
				Value = DEFAULTVALUE
			});

			foreach(var item in items)
			{
				nbIdentComboBox.Items.Add(item);

			}
		}

		internal void SetNbIdentIndex(long nbIdentID)
		{
			var item = nbIdentComboBox.Items.OfType<ComboBoxItem<long>>().FirstOrDefault(i => i.Value == nbIdentID);

			if (item != null)
			{
				nbIdentComboBox.SelectedIndex = nbIdentComboBox.Items.IndexOf( item );
			}
			else
			{
				// With no match, "All" is selected. SetNbIdent must run first, because index 0 on
				// an empty list throws.
				nbIdentComboBox.SelectedIndex = 0; 
			}
		}

		internal void SetPropertyType(System.Collections.Generic.IEnumerable<ComboBoxItem<long>> items)
		{
			propertyTypeComboBox.Items.Add(new ComboBoxItem<long>
			{
				Text = Resources.FilterForm_ComboBoxItem_All,
				Value = DEFAULTVALUE
			});

			foreach (var item in items)
			{
				propertyTypeComboBox.Items.Add(item);
			}

			
		}

		internal void SetPropertyTypeIndex(long propertyTypeID)
		{
			var item = propertyTypeComboBox.Items.OfType<ComboBoxItem<long>>().FirstOrDefault(i => i.Value == propertyTypeID);

			if (item != null)
			{
				propertyTypeComboBox.SelectedIndex = propertyTypeComboBox.Items.IndexOf(item);
			}
			else
			{
				// As for the number domain, an unknown ID falls back to "All"; SetPropertyType
				// must run first.
				propertyTypeComboBox.SelectedIndex = 0;
			}
		}

		void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		void filterButton_Click(object sender, EventArgs e)
		{
			if(CheckForm())
			{
				var fidFilter = Enumerable.Empty<long>().ToList();

				if(showPanel)
				{
					// CheckForm has already confirmed that both selections are ComboBoxItem<long>,
					// so these casts are not null here.
					var nbIdent = (nbIdentComboBox.SelectedItem as ComboBoxItem<long>).Value;
					var propertyType = (propertyTypeComboBox.SelectedItem as ComboBoxItem<long>).Value;

					fidFilter = controller.CreateFilter(fromTextBox.Text, toTextBox.Text, nbIdent, propertyType).ToList();
				}
				else
				{
					fidFilter = controller.CreateFilter(fromTextBox.Text, toTextBox.Text).ToList();
				}

				if(fidFilter.Any())
				{
					controller.SetFilterToForm(fidFilter);
					// Setting DialogResult on a modal form closes it.
					DialogResult = DialogResult.OK;
				}
				else
				{
					// An empty result keeps the form open so the range can be changed.
					MessageBox.Show(Resources.FilterForm_NoElementsFound);
				}
			}
		}

		bool CheckForm()
		{
			// Clears marks from a previous click; every field is then checked, so all errors show
			// at once.
			errorProvider.Clear();

			bool isValid = true;

			if(showPanel)
			{
				var selectedNbIdent = nbIdentComboBox.SelectedItem as ComboBoxItem<long>;

				if(selectedNbIdent == null)
				{
					isValid = false;
					errorProvider.SetError(nbIdentComboBox, Resources.FilterForm_ErrComboBoxNoItemSelected);
				}

				var selectedPropertyType = propertyTypeComboBox.SelectedItem as ComboBoxItem<long>;

				if(selectedPropertyType == null)
				{
					isValid = false;
					errorProvider.SetError(propertyTypeComboBox, Resources.FilterForm_ErrComboBoxNoItemSelected);
				}
			}

			if(string.IsNullOrEmpty(fromTextBox.Text))
			{
				isValid = false;
				errorProvider.SetError(fromTextBox, Resources.FilterForm_ErrTexboxIsEmpty);
			}

			if(string.IsNullOrEmpty(toTextBox.Text))
			{
				isValid = false;
				errorProvider.SetError(toTextBox, Resources.FilterForm_ErrTexboxIsEmpty);
			}

			return isValid;
		}
	}
}
