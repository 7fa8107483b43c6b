/*
 * Edits one calculated parameter rule in a WinForms user control, copying values between its
 * controls and SelectedModel and raising ValueChanged after each edit. The owner sets Controller
 * and calls FillData to bind the three combo boxes, then sets SelectedModel and calls
 * DisplayProperties to load it. The radio buttons pick a selection option, and EnableComboBoxes
 * enables only the matching inputs and pushes the option, category and filter names into the
 * model. A category is keyed by the hash code of its category Id, or by CategoryIndexProperty when
 * it has no category object.
 */
using Autodesk.Revit.DB;
using Mitero.Library.Extensions;
using Mitero.RevitXT.BELNETRO.Controllers;
using Mitero.RevitXT.BELNETRO.Models;
using Mitero.RevitXT.Library.Data;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mitero.RevitXT.BELNETRO.Forms
{
	public partial class UiCalculatedParameterDefinitionControl : UserControl
	{
		public UiCalculatedParameterDefinitionControl()
		{
			InitializeComponent();
		}

		internal CalculatedParameterDefinitionController Controller { get; set; }
		internal UiCalculatedParameterDefinitionModel SelectedModel { get; set; }
		internal int BindingIndex { get; set; }

		/// <summary>
		/// True only while DisplayProperties runs. Every handler checks it, so loading the controls
		/// neither writes back to the model nor fires ValueChanged.
		/// </summary>
		private bool _initializing = false;
		/// <summary>
		/// DisplayProperties seeds this from the model, and EnableComboBoxes overwrites it from
		/// whichever radio button is checked.
		/// </summary>
		private PropertySelectT _selectedOption;

		[Category("Action")]
		[Description("Fires whenever value changes in the user control.")]

		internal event ValueChangedEventHandler ValueChanged;

		internal delegate void ValueChangedEventHandler(object sender, ValueChangedEventArgs e);

		/// <summary>
		/// Raises ValueChanged with this control as sender. It does nothing when there are no
		/// subscribers.
		/// </summary>
		protected virtual void OnValueChanged(ValueChangedEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}

		/// <summary>
		/// A click changes two radio buttons, so EnableComboBoxes can run more than once per click;
		/// each run reads the current Checked states.
		/// </summary>
		private void optModel_CheckedChanged(object sender, EventArgs e)
		{
			EnableComboBoxes();
		}

		private void optView_CheckedChanged(object sender, EventArgs e)
		{
			EnableComboBoxes();
		}

		private void optFilter_CheckedChanged(object sender, EventArgs e)
		{
			EnableComboBoxes();
		}

		private void optSelection_CheckedChanged(object sender, EventArgs e)
		{
			EnableComboBoxes();
		}

		/// <summary>
		/// This must run before DisplayProperties, which searches the bound items. Category items
		/// show Controller.CategoryDisplayMember, and both filter lists show Name.
		/// </summary>
		internal void FillData()
		{
			cmbCategory.BeginUpdate();
			cmbCategory.DataSource = Controller.Categories;
			cmbCategory.DisplayMember = Controller.CategoryDisplayMember;
			cmbCategory.EndUpdate();

			cmbParameterFilter.BeginUpdate();
			cmbParameterFilter.DataSource = Controller.ParameterFilterMembers;
			cmbParameterFilter.DisplayMember = "Name";
			cmbParameterFilter.EndUpdate();

			cmbSelectionFilter.BeginUpdate();
			cmbSelectionFilter.DataSource = Controller.SelectionFilterMembers;
			cmbSelectionFilter.DisplayMember = "Name";
			cmbSelectionFilter.EndUpdate();
		}

		/// <summary>
		/// SelectedModel must be set first, since its fields are read without a null check.
		/// </summary>
		public void DisplayProperties()
		{
			_initializing = true;

			UiCalculatedParameterDefinitionModel defModel = SelectedModel;


			txtName.Text = defModel.Name;
			txtParameter.Text = defModel.Parameter;
			_selectedOption = defModel.SelectionOption;
			// Checking a radio button raises CheckedChanged and runs EnableComboBoxes. Because
			// _initializing is set, only the enabled states and _selectedOption change.
			CheckOptions();
			// Selects the first category whose key equals CategoryIndex, using the same key rule
			// as EnableComboBoxes and cmbCategory_SelectedIndexChanged. If nothing matches, the
			// selection is left as it is.
			foreach (CategoryData2 cd in cmbCategory.Items)
			{
				if (cd.CategoryObj != null)
				{
					if (cd.CategoryObj.Id.GetHashCode() == defModel.CategoryIndex)
					{
						cmbCategory.SelectedItem = cd;
						break;
					}
				}
				else
				{
					if (cd.CategoryIndexProperty == defModel.CategoryIndex)
					{
						cmbCategory.SelectedItem = cd;
						break;
					}
				}
			}
			// Items that are not ParameterFilterElement are skipped, and the first name that
			// IsEqualTo the stored name wins.
			foreach (var pf in cmbParameterFilter.Items)
			{
				ParameterFilterElement pfet = pf as ParameterFilterElement;
				if (pfet != null)
				{
					if (pfet.Name.IsEqualTo(defModel.ParameterFilterName))
					{
						cmbParameterFilter.SelectedItem = pf;
						break;
					}
				}
			}
			cmbParameterFilter.SetComboText(defModel.ParameterFilterName);

			foreach (var sf in cmbSelectionFilter.Items)
			{
				SelectionFilterElement pfse = sf as SelectionFilterElement;
				if (pfse != null)
				{
					if (pfse.Name.IsEqualTo(defModel.SelectionFilterName))
					{
						cmbSelectionFilter.SelectedItem = sf;
						break;
					}
				}
			}
			cmbSelectionFilter.SetComboText(defModel.SelectionFilterName);
			txtFormula.Text = defModel.Formula;
			chkRunOnDocumentChange.Checked = defModel.RunOnDocumentChange;
			// It is cleared only after every control is loaded, so the selection events raised
			// above cannot write partial values back.
			_initializing = false;
		}

		private void EnableComboBoxes()
		{
			// The run-on-document-change box is enabled only in the Active Selection branch below.
			this.chkRunOnDocumentChange.Enabled = false;
			// Model and View both pick elements through the category list.
			if (optModel.Checked || optView.Checked)
			{
				cmbCategory.Enabled = true;
				cmbParameterFilter.Enabled = false;
				cmbSelectionFilter.Enabled = false;
				if (optModel.Checked)
				{
					_selectedOption = PropertySelectT.Model;
				}
				else
				{
					_selectedOption = PropertySelectT.View;
				}
			}
			else if (optParameterFilter.Checked)
			{
				cmbCategory.Enabled = false;
				cmbParameterFilter.Enabled = true;

				cmbSelectionFilter.Enabled = false;
				_selectedOption = PropertySelectT.ParameterFilter;
			}
			else if (optSelectionFilter.Checked)
			{
				cmbCategory.Enabled = false;
				cmbParameterFilter.Enabled = false;

				cmbSelectionFilter.Enabled = true;
				_selectedOption = PropertySelectT.SelectionFilter;
			}
			else
			{
				// Having no other radio button checked means Active Selection, which matches the
				// default case in CheckOptions.
				this.chkRunOnDocumentChange.Enabled = true;
				cmbCategory.Enabled = false;
				cmbParameterFilter.Enabled = false;
				cmbSelectionFilter.Enabled = false;
				_selectedOption = PropertySelectT.Selection;
			}
			// Outside loading, the category key and both filter texts are written even when the
			// chosen option doesn't use them, so the model keeps every stored value.
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.SelectionOption = _selectedOption;
					CategoryData2 categoryData = cmbCategory.SelectedItem as CategoryData2;
					if (categoryData != null)
					{
						if (categoryData.CategoryObj != null)
						{
							SelectedModel.CategoryIndex = categoryData.CategoryObj.Id.GetHashCode();
						}
						else
						{
							SelectedModel.CategoryIndex = categoryData.CategoryIndexProperty;
						}
					}
					SelectedModel.ParameterFilterName = cmbParameterFilter.Text;
					SelectedModel.SelectionFilterName = cmbSelectionFilter.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		private void CheckOptions()
		{
			switch (_selectedOption)
			{
				case PropertySelectT.Model:
					{
						optModel.Checked = true;
					}
					break;
				case PropertySelectT.View:
					{
						optView.Checked = true;
					}
					break;
				case PropertySelectT.ParameterFilter:
					{
						optParameterFilter.Checked = true;
					}
					break;
				case PropertySelectT.SelectionFilter:
					{
						optSelectionFilter.Checked = true;
					}
					break;
				default:
					{
						optSelection.Checked = true;
					}
					break;
			}
		}

		/// <summary>
		/// Name and the checkbox are stored on Validating, while the parameter and formula are
		/// stored on Validated. All four skip during loading or when there is no model.
		/// </summary>
		private void txtName_Validating(object sender, CancelEventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.Name = txtName.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		private void txtParameter_Validated(object sender, EventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.Parameter = txtParameter.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		private void txtFormula_Validated(object sender, EventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.Formula = txtFormula.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		private void chkRunOnDocumentChange_Validating(object sender, CancelEventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.RunOnDocumentChange = chkRunOnDocumentChange.Checked;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		/// <summary>
		/// The model changes and is reported only when the selection is a CategoryData2. A null
		/// selection leaves it untouched.
		/// </summary>
		private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					CategoryData2 categoryData = cmbCategory.SelectedItem as CategoryData2;
					if (categoryData != null)
					{
						if (categoryData.CategoryObj != null)
						{
							SelectedModel.CategoryIndex = categoryData.CategoryObj.Id.GetHashCode();
						}
						else
						{
							SelectedModel.CategoryIndex = categoryData.CategoryIndexProperty;
						}
						OnValueChanged(new ValueChangedEventArgs(SelectedModel));
					}
				}
			}
		}

		/// <summary>
		/// The combo's display text is stored, not the element itself; DisplayProperties finds the
		/// element again by that name.
		/// </summary>
		private void cmbParameterFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.ParameterFilterName = cmbParameterFilter.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}

		private void cmbSelectionFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_initializing == false)
			{
				if (SelectedModel != null)
				{
					SelectedModel.SelectionFilterName = this.cmbSelectionFilter.Text;
					OnValueChanged(new ValueChangedEventArgs(SelectedModel));
				}
			}
		}
	}

	/// <summary>
	/// Carries the edited model, which is the same instance as SelectedModel, to ValueChanged
	/// subscribers.
	/// </summary>
	public class ValueChangedEventArgs
	{
		public UiCalculatedParameterDefinitionModel NewModel { get; set; }
		public ValueChangedEventArgs(UiCalculatedParameterDefinitionModel model)
		{
			NewModel = model;
		}
	}
}
