/*
 * A string-keyed dictionary with typed accessors for a cell's selected index and its validation
 * and hyperlink dialog properties; each property reads and writes one fixed key.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the selected index and the validation and hyperlink properties by key.
/// </summary>
internal class CellExtendedProperties : Dictionary<string, object>
{
	#region Private Constants
	private const string selectedIndexKey = "SelectedIndex";
	private const string validationPropertiesKey = "ValidationProperties";
	private const string hyperlinkPropertiesKey = "HyperlinkProperties";
	#endregion

	#region Internal Properties

	/// <summary>
	/// The getter indexes the dictionary directly, so it throws KeyNotFoundException until a value
	/// has been stored under this key.
	/// </summary>
	internal int SelectedIndex
	{
		get { return (int)this[selectedIndexKey]; }
		set { this[selectedIndexKey] = value; }
	}

	internal ValidationPropertiesDialog.Properties ValidationProperties
	{
		get
		{
			// Unlike SelectedIndex, a missing entry yields null here instead of an exception; a
			// value stored under this key that is not of this type fails the cast.
			object value;
			if (TryGetValue(validationPropertiesKey, out value))
				return (ValidationPropertiesDialog.Properties)value;
			return null;
		}
		set { this[validationPropertiesKey] = value; }
	}

	internal HyperlinkPropertiesDialog.Properties HyperlinkProperties
	{
		get
		{
			object value;
			if (TryGetValue(hyperlinkPropertiesKey, out value))
				return (HyperlinkPropertiesDialog.Properties)value;
			return null;
		}
		set { this[hyperlinkPropertiesKey] = value; }
	}

	#endregion

	public CellExtendedProperties()
	{
	}
}
