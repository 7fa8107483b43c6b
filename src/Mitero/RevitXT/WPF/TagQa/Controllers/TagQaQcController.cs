/*
 * Selects elements of one model category in the active view by how they relate to independent
 * tags, and remembers the chosen category between sessions. The constructor builds the sorted
 * category list and then restores the saved category from the application settings. Execute
 * collects the category's elements in the active view, along with the view's tags whose first
 * tagged local element is in that category (for SelectWOHost, also those whose tagged element
 * is missing). It filters them by Action and replaces the current selection. SaveSettings writes
 * the category back as a hash code, which LoadSettings later matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.TagQa.Models;

namespace Mitero.RevitXT.WPF.TagQa.Controllers
{
    internal class TagQaQcController : RvtController
    {
        #region Constructor

        public TagQaQcController(UIApplication uiapp) : base(uiapp)
        {
            ModelElements = new List<TagQaQcModel>();
            Categories = new List<CategoryData2>();
            // ReadData must run before LoadSettings, because LoadSettings looks up the saved
            // category in Categories and falls back to its first entry.
            ReadData();
            LoadSettings();
        }
        #endregion

        #region Properties

        public List<TagQaQcModel> ModelElements { get; set; }

        public UiTagQaQcModel UiModel { get; set; }

        public List<CategoryData2> Categories { get; set; }

        public Category SelectedCategory { get; set; }

        /// <summary>
        /// Chooses the branch Execute takes; if it is never set, it is SelectWOTags, the enum's
        /// zero value.
        /// </summary>
        public TagQaQcActionE Action { get; set; }
        #endregion

        #region Overrides

        public override void LoadSettings()
        {
            string configString = Mitero.RevitXT.Properties.Settings.Default.UiTagQaQcModel;
            UiModel = UiTagQaQcModel.LoadJson(configString);

            // Categories are matched by GetHashCode against the value SaveSettings stored, so both
            // sides must hash the same way.
            CategoryData2 selCategory = Categories
                .Where(c => c.CategoryObj.GetHashCode() == UiModel.SelectedCategoryId).FirstOrDefault();

            if (selCategory != null)
            {
                SelectedCategory = selCategory.CategoryObj;
            }
            else
            {
                // First throws InvalidOperationException if ReadData found no model categories.
                SelectedCategory = Categories.First().CategoryObj;
            }
        }

        public override void SaveSettings()
        {
            UiModel.SelectedCategoryId = SelectedCategory.GetHashCode();

            string configString = UiModel.GetJson();
            Mitero.RevitXT.Properties.Settings.Default.UiTagQaQcModel = configString;
            Mitero.RevitXT.Properties.Settings.Default.Save();
        }

        public override void Execute()
        {
            List<Element> modelElements =
                Selection.GetFromActiveView(Doc, SelectedCategory.ToBuiltinCategory());

            List<IndependentTag> tags = new List<IndependentTag>();

            foreach (Element t in Selection.GetFromView(Doc, typeof(IndependentTag), Doc.ActiveView))
            {
                if (t is IndependentTag tag)
                {
                    Element host = null;
                    // Only the first local element a tag points at is considered; a tag with none
                    // leaves host null and is kept only to select the tags without a host.
                    ElementId hostId = tag.GetTaggedLocalElementIds().FirstOrDefault();

                    if (hostId != null)
                    {
                        host = Doc.GetById(hostId);
                    }

                    if (host != null && host?.Category.GetHashCode() == SelectedCategory.GetHashCode() ||
                        host == null && Action == TagQaQcActionE.SelectWOHost)
                    {
                        tags.Add(tag);
                    }
                }
            }

            List<Element> elements = new List<Element>();

            // SelectWOHost selects tags rather than model elements: tags whose tagged id, or that
            // id's host, hashes the same as InvalidElementId.
            if (Action == TagQaQcActionE.SelectWOHost)
            {
                foreach (IndependentTag tag in tags)
                {
                    if (tag.GetTaggedElementId().GetHashCode() == ElementId.InvalidElementId.GetHashCode() ||
                        tag.GetTaggedElementId().HostElementId.GetHashCode() == ElementId.InvalidElementId.GetHashCode())
                        elements.Add(tag);
                }
            }
            else
            {
                foreach (Element e in modelElements)
                {
                    // Only the first matching tag is used, so an element with several tags counts
                    // once and, for SelectWTagsAndTags, brings just that one tag.
                    IndependentTag tag = tags.Where(t => t.GetTaggedElementId().HostElementId.GetHashCode() == e.Id.GetHashCode()).FirstOrDefault();

                    // && binds tighter than ||, so each line is a complete Action-and-tag test.
                    if (Action == TagQaQcActionE.SelectWOTags && tag == null ||
                        Action == TagQaQcActionE.SelectWTags && tag != null ||
                        Action == TagQaQcActionE.SelectWTagsAndTags && tag != null)
                    {
                        elements.Add(e);

                        if (Action == TagQaQcActionE.SelectWTagsAndTags)
                        {
                            elements.Add(tag);
                        }
                    }
                }
            }

            // When nothing matches, the user's existing selection is left as it was.
            if (elements.Count > 0)
            {
                UiApp.ActiveUIDocument.Selection.ClearSelection();
                UiApp.ActiveUIDocument.Selection.Add(elements);
            }
        }

        public override void ReadData()
        {
            List<long> modelCategories = CategoryModel.GetModelCategories();

            foreach (Category c in Doc.Settings.Categories)
            {
                if (modelCategories.Contains(c.GetHashCode()))
                {
                    Categories.Add(new CategoryData2(c));
                }
            }

            // Replaces the list instead of sorting it in place, so any earlier reference to
            // Categories still holds the unsorted list.
            Categories = Categories.OrderBy(c => c.CategoryNameProperty).ToList();
        }
        #endregion
    }
}
