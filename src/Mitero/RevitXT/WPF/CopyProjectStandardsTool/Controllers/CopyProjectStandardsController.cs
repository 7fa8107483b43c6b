/*
 * Collects candidate source projects for copying standards and copies the chosen elements into the
 * active document. The constructor creates the list, loads the saved UI options from JSON
 * settings, then adds every other open non-family project. AddSourceDocument adds projects picked
 * as files; these are opened from a temporary copy and marked hidden. Execute can first upgrade
 * the selected source and save its new path, then copies detail views with their contents followed
 * by the other selected elements. Cleanup closes the hidden documents and sets the list to null,
 * so the controller is not used after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.WPF.CopyProjectStandards.Models;
using Mitero.RevitXT.WPF.CopyProjectStandardsTool.Models;
using Mitero.RevitXT.WPF.CopyStandards.Controllers;
using Mitero.RevitXT.WPF.Properties;

namespace Mitero.RevitXT.WPF.CopyProjectStandardsTool.Controllers
{
    using View = Autodesk.Revit.DB.View;
    using Settings = Mitero.RevitXT.WPF.Properties.Settings;

    internal class CopyProjectStandardsController : RvtController
    {
        public CopyProjectStandardsController(UIApplication uiapp) : base(uiapp)
        {
            // The list must exist before ReadData runs, because ReadData only appends to it.
            ModelElements = new List<CopyProjectStandardsModel>();
            LoadSettings();
            ReadData();
            IsInitialized = true;
        }

        public List<CopyProjectStandardsModel> ModelElements { get; set; }

        public CopyProjectStandardsModel SelectedModelElement { get; set; }

        public UiCopyProjectStandardsModel UiModel { get; set; }

        /// <summary>
        /// Only hidden models are terminated, because this controller opened them from temp copies.
        /// Documents that were already open in Revit stay open.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (ModelElements != null)
            {
                foreach (var model in ModelElements)
                {
                    if (model.IsHidden)
                        model.Terminate();
                }

                ModelElements.Clear();
            }

            ModelElements = null;
        }

        /// <summary>
        /// UiModel and SelectedModelElement must be set before this is called. If the upgrade
        /// fails, nothing is copied and false is returned.
        /// </summary>
        public bool Execute(List<CopyProjectStandardsElementModel> selected)
        {
            if (UiModel.UpgradSourceFile)
            {
                if (!SelectedModelElement.Upgrade())
                    return false;
                // The saved path is the upgraded file's path. It stays the original path if the
                // source was not upgradable or the user declined to overwrite.
                UiModel.SourcePath = SelectedModelElement.ProjectFileInfo.FullName;
                SaveSettings();
            }

            return ProcessCopyingStandards(selected);
        }

        public override void FilterData(string filter)
        {
        }

        public override void LoadSettings()
        {
            var settingsJson = Settings.Default.CopyProjectStandards;
            // An empty settings string yields a default model, so UiModel is never left unset
            // here.
            UiModel = UiCopyProjectStandardsModel.LoadJson(settingsJson);
        }

        public override void ReadData()
        {
            foreach (Document d in UiApp.Application.Documents.Cast<Document>())
            {
                // Unsaved documents have an empty PathName. When the active document is unsaved,
                // every other unsaved document matches it and is skipped too.
                if ((d.PathName.Equals(Doc.PathName)) || d.IsFamilyDocument)
                    continue;
                ModelElements.Add(new CopyProjectStandardsModel(d));
            }
        }

        public override void SaveSettings()
        {
            var json = UiModel.GetJson();
            Settings.Default.CopyProjectStandards = json;
            Settings.Default.Save();
        }

        /// <summary>
        /// Returns null for an empty name, the active project's own file or an unusable file.
        /// Returns the existing entry, after a notice, if the file is already listed. The
        /// active-project check ignores case, but the duplicate check below is case-sensitive.
        /// </summary>
        internal CopyProjectStandardsModel AddSourceDocument(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            if (Doc.PathName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
            {
                TaskDialog.Show("Copy Project Standards",
                    "Cannot copy project standards from the same project. Please select a different source file.");
                return null;
            }

            // A match on either the temp copy's path or the original path counts as already
            // loaded.
            var cpsm = ModelElements.FirstOrDefault(x => (x._tempProjectFileInfo?.FullName.Equals(fileName) == true)
                                                         || (x.ProjectFileInfo != null && x.ProjectFileInfo.FullName.Equals(fileName)));
            try
            {
                if (cpsm == null)
                {
                    cpsm = new CopyProjectStandardsModel(UiApp, fileName);
                    if (cpsm.CanBeUsed)
                    {
                        ModelElements.Add(cpsm);
                        return cpsm;
                    }

                    // Setting cpsm to null makes the finally block report the file as unusable. A
                    // family file has already been closed by the model's own constructor.
                    cpsm = null;
                }
                else
                {
                    TaskDialog.Show("Copy Project Standards", "The selected project Already loaded");
                    return cpsm;
                }
            }
            catch (Exception)
            {
                // If the constructor throws, cpsm is still null from the lookup, so the finally
                // block shows the unusable-file message.
                cpsm?.Terminate();
                cpsm = null;
            }
            finally
            {
                // Both early returns above sit outside the try, so an empty name or the
                // same-project case never gets this second dialog.
                if (cpsm == null)
                    TaskDialog.Show("Copy Project Standards", "The selected project can't be used");
            }
            return cpsm;
        }

        private bool ProcessCopyingStandards(List<CopyProjectStandardsElementModel> selected)
        {
            try
            {
                CopyPasteOptions cpo = new CopyPasteOptions();
                // Without this option, the default CopyPasteOptions duplicate-type handling
                // applies.
                if (UiModel.UseDestinationSettings)
                {
                    cpo.SetDuplicateTypeNamesHandler(new CopyUseDestination(UiModel.UseDestinationSettings));
                }

                // Each detail view is copied one at a time. The view goes first, then its own
                // elements go into the new view through the view-to-view overload, which needs the
                // target view to exist.
                var detailViews = selected.Where(x => x.ElemType == CopyProjectStandardsEnum.Details)
                    .ToList();
                if (detailViews.Count > 0)
                {
                    foreach (CopyProjectStandardsElementModel detailView in detailViews)
                    {
                        View dispView = detailView.RvtElement as View;
                        // The first id returned is taken as the new view and used as the target of
                        // the next copy.
                        ICollection<ElementId> newView = ElementTransformUtils.CopyElements(detailView.RvtElement.Document, new List<ElementId> {dispView.Id}, Doc, Transform.Identity, cpo);

                        ElementTransformUtils.CopyElements(dispView, dispView.Elements()
                                .Select(x => x.Id)
                                .ToList(), Doc.GetElement(newView.First()) as View, Transform.Identity, cpo);
                    }
                }

                // The remaining elements are copied in one call from SelectedModelElement's
                // document. Detail views, by contrast, use each element's own document.
                var element = selected.Except(detailViews)
                    .Select(x => x.RvtElement.Id)
                    .ToList();
                if (element.Count > 0)
                    ElementTransformUtils.CopyElements(SelectedModelElement.RvtDoc, element, Doc, Transform.Identity, cpo);
            }
            catch (Exception exception)
            {
                // Any exception stops the remaining copies. Copies already made in this call are
                // not undone here.
                TaskDialog.Show("Copy standard",
                    "Failed\r\n" + exception.Message);
                return false;
            }

            return true;
        }
    }
}
