/*
 * Represents one source project for copying standards: either a document already open in Revit, or
 * a file opened from a temporary copy placed beside it. The file constructor reads the file header
 * for version checks, copies the file, opens the copy and marks it hidden; family files are closed
 * again and rejected. LoadElements builds the list of copyable items once. Terminate closes the
 * document and deletes the temp copy. Upgrade saves the opened document under a version-suffixed
 * name and repoints ProjectFileInfo to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Newtonsoft.Json;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.WPF.CopyProjectStandards.Models;

namespace Mitero.RevitXT.WPF.CopyProjectStandardsTool.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    [JsonObject(MemberSerialization.OptIn)]
    internal class CopyProjectStandardsModel
    {
        /// <summary>
        /// For an unsaved document ProjectFileInfo stays null, so ToString shows "&lt;Unnamed&gt;".
        /// IsHidden stays false, so controller cleanup leaves this document open.
        /// </summary>
        public CopyProjectStandardsModel(Document doc)
        {
            RvtDoc = doc;
            Uiapp = doc.Application;
            if (!string.IsNullOrEmpty(doc.PathName))
            {
                ProjectFileInfo = new FileInfo(doc.PathName);
            }
        }

        public CopyProjectStandardsModel(UIApplication uiapp, string fileName)
        {
            Uiapp = uiapp.Application;
            ProjectFileInfo = new FileInfo(fileName);
            // BasicFileInfo reads the file's version data without opening it. A file from a later
            // version cannot be used. Any file not saved in the current version is marked
            // upgradable.
            using (var basicFileInfo = BasicFileInfo.Extract(fileName))
            {
                CanBeUsed = !basicFileInfo.IsSavedInLaterVersion;
                IsUpgradable = !basicFileInfo.IsSavedInCurrentVersion;
            }

            if (CanBeUsed)
            {
                // The document is opened from the temp copy rather than the chosen file. If the
                // copy fails, CanBeUsed becomes false and nothing is opened.
                CanBeUsed = Copy();
                if (CanBeUsed)
                {
                    RvtDoc = uiapp.Application.OpenDocumentFile(_tempProjectFileInfo.FullName);
                    // IsHidden marks documents this model opened itself. Only those are closed by
                    // the controller's Cleanup.
                    IsHidden = true;
                    if (RvtDoc.IsFamilyDocument)
                    {
                        Terminate();
                        CanBeUsed = false;
                    }
                }
            }
        }

        public CopyProjectStandardsModel()
        {
        }

        /// <summary>
        /// Stays null until Copy succeeds. Terminate relies on it to delete the copy.
        /// </summary>
        public FileInfo _tempProjectFileInfo { get; private set; }

        public bool CanBeUsed { get; set; }

        public List<CopyProjectStandardsElementModel> Elements { get; internal set; }

        public bool IsHidden { get; set; }

        public bool IsUpgradable { get; set; }

        public bool OpenedTemp { get; internal set; }

        public FileInfo ProjectFileInfo { get; private set; }

        public Document RvtDoc { get; set; }

        /// <summary>
        /// Used as the temp-file suffix. For example, Office.rvt is copied to Office_ plus this
        /// string plus .rvt in the same folder.
        /// </summary>
        public string TempString => Uiapp.VersionName + "_Temp";

        public Autodesk.Revit.ApplicationServices.Application Uiapp { get;  }

        /// <summary>
        /// The list is built only while Elements is null. Terminate empties it without setting it
        /// to null, so a terminated model is not rebuilt and keeps no elements.
        /// </summary>
        public void LoadElements()
        {
            if (Elements == null)
            {
                Elements = new List<CopyProjectStandardsElementModel>();
                var views = Views.GetDetailViews(RvtDoc)
                    .Where(x => !x.IsTemplate).OrderBy(o => o.Name).ToList();
                foreach (var view in views)
                {
                    var s = new CopyProjectStandardsElementModel(view, CopyProjectStandardsEnum.Details);
                    Elements.Add(s);
                }

                var materials = Library.Material.GetAllMaterialsFromDocument(RvtDoc).OrderBy(o => o.Value.Name)
                    .ToList();
                foreach (var material in materials)
                {
                    var s = new CopyProjectStandardsElementModel(material.Value, CopyProjectStandardsEnum.Materials);
                    Elements.Add(s);
                }

                var legends = Views.GetLegendViews(RvtDoc)
                    .Where(x => !x.IsTemplate).OrderBy(o => o.Name).ToList();
                foreach (var legend in legends)
                {
                    var s = new CopyProjectStandardsElementModel(legend, CopyProjectStandardsEnum.Legends);
                    Elements.Add(s);
                }

                var viewTemplates = Views.GetAllViewTemplates(RvtDoc)
                    .OrderBy(o => o.Name).ToList();
                foreach (var view in viewTemplates)
                {
                    var s = new CopyProjectStandardsElementModel(view, CopyProjectStandardsEnum.ViewTemplates);
                    Elements.Add(s);
                }

                var schedules = Views.GetSchedules(RvtDoc).OrderBy(o => o.Value.Name)
                    .ToList();
                foreach (var schedule in schedules)
                {
                    // View-specific schedules are left out, so only schedules that stand on their
                    // own are offered.
                    if (schedule.Value.ViewSpecific == false)
                    {
                        var s = new CopyProjectStandardsElementModel(schedule.Value, CopyProjectStandardsEnum.Schedules);
                        Elements.Add(s);
                    }
                }

                // LINQ OrderBy is stable. Items sharing a Grouping value keep their category order
                // and the name order from the sorts above.
                Elements = Elements.OrderBy(o => o.Grouping)
                    .ToList();
            }
        }

        /// <summary>
        /// Shows the file name only when a path is known and the document, if any, has a non-empty
        /// path name. Otherwise it shows "&lt;Unnamed&gt;".
        /// </summary>
        public override string ToString()
        {
            return ProjectFileInfo != null && (RvtDoc == null || !RvtDoc.PathName.IsEmpty())
                ? ProjectFileInfo.Name
                : "<Unnamed>";
        }

        internal bool Copy()
        {
            try
            {
                var tempFileName = Path.Combine(Path.GetDirectoryName(ProjectFileInfo.FullName),
                    Path.GetFileNameWithoutExtension(ProjectFileInfo.FullName) + "_" + TempString + ".rvt");
                // Overwrite is allowed, so a temp copy left by an earlier run is replaced. Any IO
                // failure is reported only as false.
                _tempProjectFileInfo = ProjectFileInfo.CopyTo(tempFileName, true);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Close(false) closes the document without saving. Any exception is swallowed, and if
        /// Close throws, the temp file is not deleted. RvtDoc is cleared either way.
        /// </summary>
        internal void Terminate()
        {
            try
            {
                RvtDoc.Close(false);
                _tempProjectFileInfo.Delete();
            }
            catch (Exception)
            {
            }

            RvtDoc = null;
            Elements?.Clear();
        }

        /// <summary>
        /// Returns true without doing anything when the file is not upgradable or the user declines
        /// to overwrite. It returns false only when saving throws. The new name is the original
        /// name plus an underscore, the application's version number and .rvt.
        /// </summary>
        internal bool Upgrade()
        {
            if (IsUpgradable)
            {
                try
                {
                    string newName = Path.GetFileNameWithoutExtension(ProjectFileInfo.FullName)
                                     + "_" + Uiapp.VersionNumber
                                     + ".rvt";
                    string upgradedFileName = Path.Combine(ProjectFileInfo.Directory.FullName, newName);
                    var td = new TaskDialog("Copy Project Standards");
                    var bResult = TaskDialogCommonButtons.Yes;
                    if (System.IO.File.Exists(upgradedFileName))
                    {
                        td.MainInstruction = "Upgraded file already exists, do you want to overwrite";
                        td.CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No;
                        if (td.Show() != TaskDialogResult.Yes)
                        {
                            bResult = TaskDialogCommonButtons.No;
                        }
                    }

                    if (bResult == TaskDialogCommonButtons.Yes)
                    {
                        // RvtDoc is the opened temp copy, so saving it under the new name leaves
                        // the original file unchanged. The controller then stores ProjectFileInfo
                        // as SourcePath.
                        RvtDoc.SaveAs(upgradedFileName);
                        ProjectFileInfo = new FileInfo(upgradedFileName);
                    }
                }
                catch (Exception exception)
                {
                    TaskDialog.Show("Copy project standards", "Could not upgrade the project file.\n\n" + exception.Message);
                    return false;
                }
            }

            return true;
        }
    }
}
