/*
 * Loads each family file under a source folder into the active project and saves an editable copy
 * into a mirrored destination folder, copying every other file across unchanged. Execute walks the
 * folders through ProcessFolder and ProcessFiles, which hand each .rfa file to UpgradeFamily; that
 * commits the load in its own transaction and then calls ExportFamily. A second pass in Execute
 * exports project families into per-category subfolders: all of them, or only those whose names
 * UpgradeFamily recorded in _familiesToExport. A dialog handler stays attached for the whole run
 * so load prompts are answered without user input.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

using Mitero.Library;

using FamilyUtility = Mitero.RevitXT.Library.Family;

namespace Mitero.RevitXT.UpgradeFamilies
{
	using Family = Autodesk.Revit.DB.Family;
	public class UpgradeFamilies
	{
		/// <summary>
		/// Counts families written by the category export pass in Execute.
		/// </summary>
		public int NumberExported { get; internal set; }
		/// <summary>
		/// Counts families written by UpgradeFamily; it stays zero when export-all is on, because
		/// that path skips the per-file export.
		/// </summary>
		public int NumberConverted
		{
			get
			{
				return _numberConverted;
			}
		}

		// Fields
		private Document _doc;
		private UIApplication _app;

		private bool _skipBackupFiles;
		private int _numberConverted;

		private string _sourceFolder;
		private string _destinationFolder;
		private bool _recurse;
		private bool _exportAll;

		/// <summary>
		/// Names of families that neither existed in the project nor loaded; a non-empty list
		/// triggers the category export pass even when export-all is off.
		/// </summary>
		private System.Collections.Generic.List<string> _familiesToExport = new System.Collections.Generic.List<string>();

		public UpgradeFamilies(UIApplication app, string sourcePath, string destPath, bool recurse, bool exportAll, bool skipBackupFiles)
		{
			_doc = app.ActiveUIDocument.Document;
			_app = app;
			_sourceFolder = sourcePath;
			_destinationFolder = destPath;
			_recurse = recurse;
			_exportAll = exportAll;
			_skipBackupFiles = skipBackupFiles;
			NumberExported = 0;
		}

		public void Execute()
		{
			try
			{

				UIApplication app = _app;
				// Subscribed before any load so the family-exists prompt is answered
				// automatically; the finally block removes it even when a step throws or returns
				// early.
				app.DialogBoxShowing += new EventHandler<DialogBoxShowingEventArgs>(a_DialogBoxShowing);

				DirectoryInfo sourceDir = new DirectoryInfo(_sourceFolder);
				ProcessFolder(sourceDir, _recurse);

				if (_exportAll || ((_exportAll == false) && (_familiesToExport.Count) > 0))
				{
					FilteredElementCollector fec = new FilteredElementCollector(_doc);
					FilteredElementIterator fei = fec.OfClass(typeof(Family)).GetElementIterator();
					fei.Reset();
					while (fei.MoveNext())
					{
						Family fam = fei.Current as Family;
						if (FamilyUtility.IsExportable(fam))
						{
							if (_exportAll || ((_exportAll == false) && _familiesToExport.Contains(fam.Name)))
							{
								try
								{
									// Builds a per-category subfolder, e.g. destination D:\Out and
									// category Doors give D:\Out\Doors\.
									String destinationFolder = this._destinationFolder.EnsureEndsWith(@"\") + fam.FamilyCategory.Name + @"\";
									if (Directory.Exists(destinationFolder) == false)
									{
										Directory.CreateDirectory(destinationFolder);
									}
									if (ExportFamily(destinationFolder, fam))
									{
										NumberExported++;
									}
								}
								catch
								{
									// Any failure creating the folder or exporting ends the whole
									// pass at the first family that fails.
									MessageBox.Show("Unable to access the output directory", "Error");
									return;
								}
							}
						}
					}
				}
				
				if (Directory.Exists(_destinationFolder))
				{
					ProcessFocus.ProcessStartEx(_destinationFolder);
				}
			}
			finally
			{
				UIApplication app = _app;
				app.DialogBoxShowing -= new EventHandler<DialogBoxShowingEventArgs>(a_DialogBoxShowing);
			}
		}

		private bool ProcessFolder(DirectoryInfo folder, bool recurse)
		{
			if (recurse)
			{
				DirectoryInfo[] subFolders = folder.GetDirectories();
				if (subFolders.Length != 0)
				{
					foreach (DirectoryInfo subDir in subFolders)
					{
						ProcessFolder(subDir, recurse);
					}
				}
			}
			ProcessFiles(folder);
			return true;
		}

		private void ProcessFiles(DirectoryInfo folder)
		{
			FileInfo[] files = folder.GetFiles("*.*");
			if (files.Length != 0)
			{
				// Strips the source prefix to mirror the folder tree, e.g. source C:\Lib and
				// folder C:\Lib\Doors give \Doors, so files land in the destination plus \Doors.
				String folderName = folder.FullName.Remove(0, _sourceFolder.Length);
				String destinationFolder = Path.Combine(_destinationFolder, folderName.TrimStart('\\'));
				if (Directory.Exists(destinationFolder) == false)
				{
					Directory.CreateDirectory(destinationFolder);
				}
				foreach (FileInfo fi in files)
				{
					// Backup copies are recognised by a dot, four digits and .rfa in the path,
					// such as Door.0001.rfa.
					if (_skipBackupFiles && Regex.IsMatch(fi.FullName, @"\.\d\d\d\d\.rfa"))
						continue;

					if (string.Compare(fi.Extension, ".rfa", true) == 0)
						UpgradeFamily(fi.FullName, destinationFolder);
					else
					{
						var destinationFile = destinationFolder.EnsureEndsWith(@"\") + fi.Name;
						File.Copy(fi.FullName, destinationFile, true);
					}
				}
			}
		}

		private bool UpgradeFamily(string fileName, string destPath)
		{
			// Takes the file name without its extension, e.g.
			// C:\Lib\Single.rfa gives Single.
			String famName = Path.GetFileNameWithoutExtension(fileName);
			bool blnLoaded = false;
			Family fam = null;
			using (Transaction trans = new Transaction(_doc))
			{
				trans.Start("Import");
				// An existing family of that name is reused and LoadFamily is then not called; the
				// transaction is committed on both branches.
				if (FamilyUtility.FamilyExists(_doc, famName, out fam) || _doc.LoadFamily(fileName, out fam))
				{
					blnLoaded = true;
				}
				else
				{
					_familiesToExport.Add(famName);
					trans.Commit();
					return false;
				}
				trans.Commit();
			}
			// With export-all on, saving is left to the second pass in Execute, so files are not
			// written twice.
			if (!_exportAll && blnLoaded && ExportFamily(destPath, fam))
			{
				_numberConverted++;
				return true;
			}
			return false;
		}

		private bool ExportFamily(String destPath, Family fam)
		{
			// EditFamily opens a separate family document; a null result means nothing is written
			// and false is returned.
			Document famDoc = _doc.EditFamily(fam);
			if (famDoc != null)
			{
				String exportFile = destPath.EnsureEndsWith(@"\") + fam.Name + ".rfa";
				// The old file is deleted first so SaveAs writes to a free path.
				if (File.Exists(exportFile))
				{
					File.Delete(exportFile);
				}
				try
				{
					famDoc.SaveAs(exportFile);
				}
				finally
				{
					// Closed without saving, since the copy was already written by SaveAs.
					famDoc.Close(false);
				}
				return true;
			}
			return false;
		}

		private void a_DialogBoxShowing(object sender, DialogBoxShowingEventArgs e)
		{
			TaskDialogShowingEventArgs taskDialog = e as TaskDialogShowingEventArgs;
			// Only this one dialog id is answered, always with the second command link; all other
			// dialogs show as usual.
			if (taskDialog != null && taskDialog.DialogId.Equals("TaskDialog_Family_Already_Exists"))
			{
				taskDialog.OverrideResult((int)TaskDialogResult.CommandLink2);
			}
		}
	}
}
