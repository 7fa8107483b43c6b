/*
 * Runs when the command is invoked: it checks the license, then shows the options form modally
 * over the main window. When the user confirms, it passes the chosen folders and flags to
 * UpgradeFamilies and runs it synchronously. Cancelling the form returns Cancelled, and any
 * exception is reported through message as Failed.
 */
using System;
using System.Reflection;

using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;

using System.Windows.Forms;
using Autodesk.Windows;

using Mitero.Library;

using UIFramework;

using Application = Autodesk.Revit.ApplicationServices.Application;

namespace Mitero.RevitXT.UpgradeFamilies
{
	[Regeneration(RegenerationOption.Manual)]
	[Journaling(JournalingMode.NoCommandData)]
	[Transaction(TransactionMode.Manual)]
	[Obfuscation(Feature = "renaming", ApplyToMembers = false)]
	public class UpgradeFamiliesCommand : IExternalCommand
	{
		// Fields
		private UpgradeFamiliesForm _upgradeForm = null;

		public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
		{
			// Without a license the command stops before touching the document or showing the
			// form.
			if (!Msg.License)
			{
				message = Msg.NoLicenseMsg();
				return Result.Failed;
			}
			
			var doc = commandData.Application.ActiveUIDocument.Document;
			UIApplication app = commandData.Application;

			try
			{
				if (commandData == null)
				{
					throw new ArgumentNullException("commandData");
				}
				_upgradeForm = new UpgradeFamiliesForm();
				WindowHandle revitWindowHandle = ProcessFocus.GetCurrentProcessHandle();
				// Both checks are needed: the Upgrade button carries DialogResult.OK, and
				// ProcessFamilies is set only once every validation and confirmation has passed.
				if ((_upgradeForm.ShowDialog(revitWindowHandle) == DialogResult.OK) && _upgradeForm.ProcessFamilies)
				{
					var ribbon = UIFramework.RevitRibbonControl.RibbonControl;
					ribbon.SaveState();
					UpgradeFamilies fam = new UpgradeFamilies(app, _upgradeForm.Source, _upgradeForm.Destination, _upgradeForm.RecurseSubfolders, _upgradeForm.ExportAll, _upgradeForm.SkipBackupFiles);
					fam.Execute();
					return Result.Succeeded;
				}
				return Result.Cancelled;
			}
			catch (Exception exception)
			{
				message = exception.Message;
				return Result.Failed;
			}
			finally
			{
				if (_upgradeForm != null)
				{
					_upgradeForm.Dispose();
					_upgradeForm = null;
				}
			}
		}
	}
}
