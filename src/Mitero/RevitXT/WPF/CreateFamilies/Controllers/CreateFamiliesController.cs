/*
 * Converts every .dwg file in a configured folder into a Revit family file. For each drawing it
 * opens a new family document from the configured template and imports the drawing into a view.
 * Solids found in the import's geometry are rebuilt as free-form elements, then the import and the
 * editable subcategories are deleted. The result is saved as an .rfa beside the drawing. Dialog
 * values are kept as a JSON string in the application settings: the constructor loads them, and
 * Execute stores them again before it processes anything.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.CreateFamilies.Models;
using Mitero.RevitXT.WPF.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Mitero.RevitXT.WPF.CreateFamilies.Controllers
{
    class CreateFamiliesController : RvtController
    {
        public List<CreateFamiliesModel> ModelElements { get; set; }
        public List<CreateFamiliesModel> FilteredElements { get; set; }
        public List<CreateFamiliesModel> SelectedElements { get; set; }
        public string TreeViewDisplayMembers { get; set; }
        public string TreeViewGroupingMembers { get; set; }
        public UiCreateFamiliesModel UiModel { get; set; }
        
        /// <summary>
        /// LoadSettings must run before the folder line, because it assigns UiModel. If the active
        /// document was never saved, PathName is empty and the loaded DwgPath is kept; otherwise
        /// the folder becomes the "parts" subfolder next to the document.
        /// </summary>
        public CreateFamiliesController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<CreateFamiliesModel>();
            LoadSettings();
            if (!string.IsNullOrEmpty(Doc.PathName))
            {
                UiModel.DwgPath = Path.GetDirectoryName(Doc.PathName).EnsureEndsWithBackslash().ConcatWith("parts\\");
            }

        }

        public override void LoadSettings()
        {
            // The settings hold the whole dialog model as one JSON string, which LoadJson turns
            // back into a UiCreateFamiliesModel.
            var jsonString = Properties.Settings.Default.UiCreateFamiliesModel;
            UiModel = UiCreateFamiliesModel.LoadJson(jsonString);
        }

        public override void SaveSettings()
        {
            var jsonString = UiModel.GetJson();
            Properties.Settings.Default.UiCreateFamiliesModel = jsonString;
            Properties.Settings.Default.Save();
        }

        public override void Execute()
        {
            // Saving first keeps the current dialog values even if the conversion below throws.
            SaveSettings();
            var files = Directory.GetFiles(UiModel.DwgPath);
            foreach (var file in files)
            {
                // string.EndsWith is case-sensitive here, so a file named "PLAN.DWG" is skipped.
                if (!file.EndsWith(".dwg")) { continue; }
                var doc = UiApp.Application.NewFamilyDocument(UiModel.Template);
                // Set only after Commit succeeds, so a drawing whose transaction rolled back
                // produces no .rfa file.
                var committed = false;
                using (var t = new MyTransaction(doc))
                {
                    try
                    {
                        t.Start("Create family");
                        var id = ElementId.InvalidElementId;
                        DWGImportOptions importOptions = new DWGImportOptions();
                        var views = Views.GetAllViews(doc);
                        // The drawing goes into the view named "Ref. Level" if one exists,
                        // otherwise into the first view; the new import's id comes back through
                        // id.
                        doc.Import(file, importOptions, views.Where(v => v.Name.IsEqualTo("Ref. Level")).FirstOrDefault() ?? views.FirstOrDefault(), out id);
                        var fileSistance = doc.GetElementFromDocument(id);
                        if (fileSistance != null)
                        {
                            var option = new Options();
                            option.DetailLevel = ViewDetailLevel.Fine;
                            var geoms = fileSistance.get_Geometry(option);
                            foreach (var geom in geoms)
                            {
                                // Solids are collected from the import's symbol geometry and from
                                // one further level of nested instances, and each becomes a
                                // FreeFormElement in the family.
                                if (geom is GeometryInstance gi1)
                                {
                                    foreach (var geom1 in gi1.SymbolGeometry)
                                    {
                                        if (geom1 is Solid s1)
                                        {
                                            FreeFormElement.Create(doc, s1);
                                        }

                                        if (geom1 is GeometryInstance gi2)
                                        {
                                            foreach (var geom2 in gi2.SymbolGeometry)
                                            {
                                                if (geom2 is Solid s2)
                                                {
                                                    FreeFormElement.Create(doc, s2);
                                                }
                                            }

                                        }
                                    }
                                }
                                foreach (var obj in (geom as GeometryElement).GetObjects())
                                {
                                    if (obj is Solid s)
                                    {
                                        FreeFormElement.Create(doc, s);
                                    }
                                }
                            }
                            // After the solids are copied, the import is unpinned and deleted so
                            // that only the free-form elements remain, and the document is
                            // regenerated before subcategories are removed.
                            fileSistance.Pinned = false;
                            doc.DeleteElement(fileSistance);
                            doc.RegenerateDocument();
                            CleanupSubCategories(doc);
                        }
                        t.Commit();
                        committed = true;
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the transaction rolled back, and the loop
                        // carries on with the next drawing.
                        Mitero.Library.Messages.ShowLogError(ex.Message);
                        t.RollBack();
                    }
                }
                if (doc != null)
                {
                    try
                    {
                        if (committed)
                        {
                            var fileInfo = new FileInfo(file);
                            // Example: C:\parts\Box.dwg with Prefix "F_" and Suffix "_v" gives
                            // C:\parts\F_Box_v.rfa. Replace removes every ".dwg" occurrence in the
                            // name, and any existing file is overwritten.
                            var saveAsPath = $"{fileInfo.DirectoryName.EnsureEndsWithBackslash()}{UiModel.Prefix}{fileInfo.Name.Replace(".dwg", "")}{UiModel.Suffix}.rfa";
                            SaveAsOptions sao = new SaveAsOptions();
                            sao.OverwriteExistingFile = true;
                            doc.SaveAs(saveAsPath, sao);
                        }
                    }
                    finally
                    {
                        // Placed in finally so the family document is closed without saving even
                        // when SaveAs throws.
                        doc.Close(false);
                    }
                }
            }
        }

        /// <summary>
        /// Runs inside the caller's open transaction. It deletes every subcategory that is not
        /// read-only, across all categories of the family. A failed deletion is swallowed, so one
        /// subcategory that cannot be removed does not abort the whole family.
        /// </summary>
        private void CleanupSubCategories(Document doc)
        {
            var f = doc.Settings.Categories;
            foreach (Category cat in f)
            {
                foreach (Category subCat in cat.SubCategories)
                {
                    if (!subCat.IsReadOnly)
                    {
                        try
                        {
                            doc.DeleteElement(subCat.Id);
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }
    }
}
