/*
 * Loads a concrete implementation of this abstract factory by name from a separate assembly and
 * hands it out as a shared instance. GetInstance tries the load at most once per process. It
 * passes each attempt value from 양.섯 through 양.쉞 to ᠭ<IntegrationFactory>.샊 until one returns an
 * instance. It then runs Initialize with the caller's uiManager on every successful call.
 */
using System;

internal abstract class IntegrationFactory
{
	private const string IntegrationAssemblyName = "SpreadsheetGear.Windows.Forms.Integration";

	internal const string LoadErrorMessage = "Unable to load SpreadsheetGear.Windows.Forms.Integration.dll which contains Windows Forms and WPF integration capabilities.";
	private const string ImplementationTypeName = "SG.Windows.Forms.Integration.FactoryImpl";

	private static IntegrationFactory _instance = null;

	private static string _loadErrorText = "Unable to load SpreadsheetGear.Windows.Forms.Integration.dll which contains Windows Forms and WPF integration capabilities.";

	/// <summary>
	/// Set in a finally block, so a throwing load is never retried. Later calls see a null instance
	/// and throw without the inner exception text.
	/// </summary>
	private static bool _loadAttempted = false;

	internal abstract 啔 GetViewFromControl(object target);

	internal abstract object GetParentWindow(object target);

	internal abstract object GetTopLevelControl(object target);

	internal abstract 砟 GetGraphicsContext(object target);

	internal abstract void CreateWorkbookView(촅 settings, bool createControl, SpreadsheetGear.IWorkbook workbook, out 奆 workbookView, out object control);

	/// <summary>
	/// Convenience overload that passes a null workbook to the abstract overload.
	/// </summary>
	internal void CreateWorkbookView(촅 settings, bool createControl, out 奆 workbookView, out object control)
	{
		CreateWorkbookView(settings, createControl, null, out workbookView, out control);
	}

	internal abstract void Initialize(滹 uiManager);

	internal abstract 철 CreateDialog(퀭 dialogInfo);

	internal abstract bool IsSupportedControl(object target);

	internal abstract 철 CreateCommand(쨯 uiJob, object workbookView, dp executeDel, string displayText, bool disableWorkbookOnExecute, out string unavailableReason);

	internal static IntegrationFactory GetInstance(滹 uiManager)
	{
		Exception e = null;

		if (!_loadAttempted)
		{
			// Double-checked locking on the static string keeps concurrent first callers from
			// loading twice.
			lock (_loadErrorText)
			{
				if (!_loadAttempted)
				{
					try
					{
						for (양 attempt = 양.섯; (int)attempt <= (int)양.쉞 && _instance == null; ++attempt)
						{
							_instance = ᠭ<IntegrationFactory>.샊(IntegrationAssemblyName, ImplementationTypeName, attempt, ref e);
						}
					}
					finally
					{
						_loadAttempted = true;
					}
				}
			}
		}

		if (_instance == null)
		{
			string text = _loadErrorText;

			if (e != null)
			{
				text = text + "\r\n\r\n" + e.ToString();
			}

			throw new InvalidOperationException(text);
		}

		_instance.Initialize(uiManager);

		return _instance;
	}

	internal static IntegrationFactory GetInstanceSafe(滹 uiManager)
	{
		try
		{
			return GetInstance(uiManager);
		}
		catch (Exception e)
		{
			// With an instance present, the exception came from Initialize. It is retried once,
			// and a second failure propagates.
			if (_instance == null)
			{
				throw new InvalidOperationException(_loadErrorText + "\r\n\r\n" + e.ToString());
			}

			_instance.Initialize(uiManager);

			return _instance;
		}
	}

	internal abstract 壡 ShowWorkbookDesigner(쨯 uiJob, 奆 workbookView, object owner, object objToActivate, bool showModal, bool showInTaskBar, bool topMost);
}
