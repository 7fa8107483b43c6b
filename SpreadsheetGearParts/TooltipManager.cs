/*
 * Keeps one ToolTip per ToolTipTarget for validation messages, created on first show and always
 * displayed on the WorkbookView at the given coordinates. The hide calls hide tooltips but keep
 * them for reuse. Dispose hides and disposes every tooltip and drops both the tooltips and the
 * view.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using SpreadsheetGear.Windows.Forms;

/// <summary>
/// Shows and hides the tool tips of validation page controls over a WorkbookView.
/// </summary>
internal class TooltipManager : IValidationToolTips
{
	#region Private Variables

	WorkbookView workbookView;
	Dictionary<ToolTipTarget, ToolTip> validationPageToolTips;
	
	#endregion

	#region Constructor

	internal TooltipManager(WorkbookView workbookView)
	{
		this.workbookView = workbookView;
	}
	#endregion

	#region IValidationToolTips Members

	void IValidationToolTips.Dispose()
	{
		// HasValidationPageToolTip is false both before any tooltip exists and when none were
		// added.
		if (HasValidationPageToolTip)
		{
			foreach (ToolTipTarget control in validationPageToolTips.Keys)
			{
				ToolTip validationPageToolTip = GetValidationPageToolTip(control);
				if (validationPageToolTip != null)
				{
					validationPageToolTip.Hide(WorkbookView);
					validationPageToolTip.Dispose();
				}
			}
			validationPageToolTips = null;
		}
		workbookView = null;
	}

	/// <summary>
	/// Hides the validation page tool tip for the specified control.
	/// </summary>
	void IValidationToolTips.Hide(ToolTipTarget control)
	{
		HideValidationListOrMessageWindow(control);
	}

	/// <summary>
	/// Hides all validation page tool tips.
	/// </summary>
	void IValidationToolTips.Localize()
	{
		if (HasValidationPageToolTip)
		{
			foreach (ToolTipTarget control in validationPageToolTips.Keys)
			{
				// Any exception while hiding one tooltip is swallowed, so the remaining ones are
				// still hidden.
				try	{ HideValidationListOrMessageWindow(control); }
				catch {}
			}
		}
	}

	void IValidationToolTips.HideTransientValidationPageToolTips()
	{
		// Tooltips are hidden only when the workbook view and its children do not hold the focus.
		if (HasValidationPageToolTip && !WorkbookView.ContainsFocus)
		{
			foreach (ToolTipTarget control in validationPageToolTips.Keys)
				HideValidationListOrMessageWindow(control);
		}
	}

	void IValidationToolTips.ShowValidationPageToolTip(ToolTipTarget control, ToolTipIcon toolTipIcon, string toolTipTitle, string toolTipText, int toolTipLeft , int toolTipTop, int toolTipDuration, bool useToolTipFading)
	{
		ToolTip validationPageToolTip = GetValidationPageToolTip(control);
		// The first show for a target creates its tooltip and the dictionary if needed. Later
		// shows reuse it and re-apply every setting.
		if (validationPageToolTip == null)
		{
			validationPageToolTip = new ToolTip();
			if (validationPageToolTips == null)
				validationPageToolTips = new Dictionary<ToolTipTarget, ToolTip>();
			validationPageToolTips.Add(control, validationPageToolTip);
		}
		
		validationPageToolTip.UseFading = useToolTipFading;
		validationPageToolTip.ToolTipIcon = toolTipIcon;
		validationPageToolTip.ToolTipTitle = toolTipTitle;
		// Left and top are relative to the WorkbookView, and the duration is in milliseconds.
		validationPageToolTip.Show(toolTipText, WorkbookView, toolTipLeft, toolTipTop, toolTipDuration);
	}
	#endregion

	#region Private Properties

	bool HasValidationPageToolTip { get { return validationPageToolTips != null && validationPageToolTips.Count > 0; } }

	WorkbookView WorkbookView { get { return workbookView; } }
	#endregion

	#region Private Methods

	ToolTip GetValidationPageToolTip(ToolTipTarget control)
	{
		ToolTip validationPageToolTip;
		// Both a missing dictionary and an unknown target yield null.
		if (validationPageToolTips != null)
			validationPageToolTips.TryGetValue(control, out validationPageToolTip);
		else
			validationPageToolTip = null;
		return validationPageToolTip;
	}

	void HideValidationListOrMessageWindow(ToolTipTarget control)
	{
		ToolTip validationPageToolTip = GetValidationPageToolTip(control);
		if (validationPageToolTip != null)
			validationPageToolTip.Hide(WorkbookView);
	}

	#endregion
}
