/*
 * Lists one kind of removable item, chosen by the cleanup type passed to the constructor, and
 * deletes the ones the user checks. For the type, view template and link kinds, ReadData keeps
 * only entries that are not in use. ReadData fills ModelElements, and FilterData narrows it by
 * name. CheckedToSelected builds SelectedElements, which Execute deletes one by one.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Family.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Mitero.RevitXT.Family.Controllers
{
    using View = Autodesk.Revit.DB.View;

    internal class LineCleanupController : RvtController
    {
        /// <summary>
        /// Set once in the constructor. It selects the single branch ReadData runs.
        /// </summary>
        private CleanupEnum _cleanupType;

        public List<LineCleanupModel> ModelElements { get; set; }
        public List<LineCleanupModel> FilteredElements { get; set; }
        public List<LineCleanupModel> SelectedElements { get; set; }
        public string TreeViewDisplayMembers { get; set; }
        public string TreeViewGroupingMembers { get; set; }

        internal LineCleanupController(UIApplication uiapp, CleanupEnum cleanupType) : base(uiapp)
        {
            _cleanupType = cleanupType;
            ModelElements = new List<LineCleanupModel>();
            SelectedElements = new List<LineCleanupModel>();
        }

        /// <summary>
        /// A failed delete is logged and the loop moves on, so one bad item does not stop the rest.
        /// </summary>
        public override void Execute()
        {
            foreach (LineCleanupModel lkm in SelectedElements)
            {
                try
                {
                    Doc.DeleteElement(lkm.RvtId);
                }
                catch (Exception e)
                {
                    Logs.Add(new LogModel(e.Message, LogLevel.Exception));
                }
            }
        }

        public override void ReadData()
        {
            if (_cleanupType == CleanupEnum.LinePattern)
            {
                // The union of the type collector and the non-type collector covers every element,
                // which is then narrowed by a type check to line patterns. The fill pattern branch
                // uses the same approach.
                FilteredElementCollector fec1 = new FilteredElementCollector(Doc).WhereElementIsElementType();
                FilteredElementCollector fec2 = new FilteredElementCollector(Doc).WhereElementIsNotElementType();
                foreach (Element e1 in fec1.UnionWith(fec2).ToElements())
                {
                    if (e1 is LinePatternElement patternElement)
                    {
                        ModelElements.Add(new LineCleanupModel() { Name = patternElement.Name, RvtId = e1.Id });
                    }
                }
            }
            else if (_cleanupType == CleanupEnum.TextNoteType)
            {
                // These are the text note types used by at least one text note. They are removed
                // from the listing below, so only unused types remain.
                ICollection<ElementId> ids = new Collection<ElementId>();

                foreach (TextNote textNote in new FilteredElementCollector(Doc).OfClass(typeof(TextNote)))
                {
                    ids.Add(textNote.TextNoteType.Id);
                }

                FilteredElementCollector fec = new FilteredElementCollector(Doc).OfClass(typeof(TextNoteType));
                // The count guard means Excluding is not called when the document has no text
                // notes.
                if (0 < ids.Count())
                {
                    fec.Excluding(ids);
                }
                foreach (Element e in fec.ToElements())
                {
                    if (e is TextNoteType textNoteType)
                    {
                        ModelElements.Add(new LineCleanupModel() { Name = textNoteType.Name, RvtId = e.Id });
                    }
                }
            }
            else if (_cleanupType == CleanupEnum.FillPattern)
            {
                FilteredElementCollector fec1 = new FilteredElementCollector(Doc).WhereElementIsElementType();
                FilteredElementCollector fec2 = new FilteredElementCollector(Doc).WhereElementIsNotElementType();
                foreach (Element e1 in fec1.UnionWith(fec2).ToElements())
                {
                    if (e1 is FillPatternElement fillPatternElement)
                    {
                        ModelElements.Add(new LineCleanupModel() { Name = fillPatternElement.Name, RvtId = e1.Id });
                    }
                }
            }
            else if (_cleanupType == CleanupEnum.LineType)
            {
                // The entries are the subcategories of the Lines category. Those the model reports
                // as read-only are left out.
                foreach (Category cat in Doc.Settings.Categories[BuiltInCategory.OST_Lines].SubCategories.Cast<Category>().ToList())
                {
                    LineCleanupModel lm = new LineCleanupModel() { Name = cat.Name, RvtId = cat.Id };
                    if (!lm.IsReadOnly(Doc))
                    {
                        ModelElements.Add(lm);
                    }
                }
            }
            else if (_cleanupType == CleanupEnum.ViewTemplate)
            {
                // Despite the name, this holds every non-template view, whether or not it has a
                // template assigned.
                List<View> viewsWithTemplate = new FilteredElementCollector(Doc).OfClass(typeof(View))
                                                                                .Cast<View>()
                                                                                .Where(o => !o.IsTemplate)
                                                                                .ToList();

                List<View> viewTemplates = new FilteredElementCollector(Doc).OfClass(typeof(View))
                                                                                .Cast<View>()
                                                                                .Where(o => o.IsTemplate)
                                                                                .DistinctBy(o => o.Id.GetValueFix())
                                                                                .ToList();
                // Any template assigned to a view is removed, so only unused templates stay. For
                // example, with templates A, B and C and two views both using A, B and C are
                // listed.
                foreach (View view in viewsWithTemplate)
                {
                    if (view.ViewTemplateId != ElementId.InvalidElementId)
                    {
                        viewTemplates.RemoveAll(o => o.Id == view.ViewTemplateId);
                    }
                }

                foreach (View viewTemplate in viewTemplates)
                {
                    // The group label comes from the template's view type, split from camel case
                    // and translated.
                    ModelElements.Add(new LineCleanupModel { Name = viewTemplate.Name, Group = Locale._T(viewTemplate.ViewType.ToString().CamelCaseToString().TranslateEnums()), RvtId = viewTemplate.Id });
                }
                ModelElements = ModelElements.OrderBy(x => x.Group).ThenBy(x => x.Name).ToList();
            }
            else if (_cleanupType == CleanupEnum.DesignOptions)
            {
                List<DesignOption> designOptions = new FilteredElementCollector(Doc).OfClass(typeof(DesignOption))
                                                                                    .Cast<DesignOption>()
                                                                                    .ToList();
                // Primary options are dropped, so only secondary options are offered. If none
                // remain, the method returns early and nothing is added.
                designOptions = designOptions.Where(o => !o.IsPrimary).ToList();

                if (designOptions.Count == 0)
                {
                    return;
                }

                foreach (DesignOption designOption in designOptions)
                {
                    // The set id parameter is read as text, parsed to a long and turned into an
                    // ElementId. The set's name then becomes the group label.
                    ElementId designOptionSetId = long.Parse(designOption.GetParameter(BuiltInParameter.DESIGN_OPTION_SET_ID)).NewElementIdEx();
                    var designOptionSet = Doc.GetElement(designOptionSetId).Name;

                    ModelElements.Add(new LineCleanupModel { Name = designOption.Name, Group = Locale._T(designOptionSet.CamelCaseToString().TranslateEnums()), RvtId = designOption.Id });
                }
                ModelElements = ModelElements.OrderBy(x => x.Group).ThenBy(x => x.Name).ToList();
            }
            else if (_cleanupType == CleanupEnum.RevitLinks)
            {
                FilteredElementCollector fec = new FilteredElementCollector(Doc).OfClass(typeof(RevitLinkInstance));
                List<RevitLinkType> revitLinks = new FilteredElementCollector(Doc).OfClass(typeof(RevitLinkType)).Cast<RevitLinkType>().ToList();
                // A link type is removed once it is found to have an instance. If the lookup for
                // an instance throws, that instance is skipped and its type stays in the list.
                foreach (Element element in fec)
                {
                    try
                    {
                        RevitLinkInstance revitLinkInstance = element as RevitLinkInstance;
                        Document linkDocument = revitLinkInstance.GetLinkDocument();
                        RevitLinkType linkType = Doc.GetElement(revitLinkInstance.GetTypeId()) as RevitLinkType;
                        // Remove RevitLinkType which have RevitLinkInstance
                        revitLinks.RemoveAll(o => o.Id == linkType.Id);
                    }
                    catch (Exception e)
                    {
                    }
                }

                if (revitLinks.Count > 0) // LinkType wihout LinkInstance
                {
                    foreach (RevitLinkType item in revitLinks)
                    {
                        var name = item.Name;
                        ModelElements.Add(new LineCleanupModel { Name = item.Name, Group = Locale._T("Revit links".CamelCaseToString().TranslateEnums()), RvtId = item.Id });
                    }
                    ModelElements = ModelElements.OrderBy(x => x.Group).ThenBy(x => x.Name).ToList();
                }
                // This final sort by name alone replaces the group-then-name order, and the tree
                // display is set to show just the name.
                ModelElements = ModelElements.OrderBy(m => m.Name).ToList();

                TreeViewDisplayMembers = nameof(LineCleanupModel.Name);
            }
        }

        /// <summary>
        /// When the filter is empty, FilteredElements becomes the same list as ModelElements.
        /// Otherwise it matches names by case-insensitive substring, so "dash" matches "Dash Dot".
        /// </summary>
        public override void FilterData(string filter)
        {
            if (filter.IsEmpty())
            {
                FilteredElements = ModelElements;
            }
            else
            {
                FilteredElements = ModelElements.Where(m => m.Name.ContainsIgnoreCase(filter)).ToList();
            }
        }

        /// <summary>
        /// Appends with no duplicate check. Execute deletes whatever has been collected here.
        /// </summary>
        public void CheckedToSelected(LineCleanupModel lm)
        {
            SelectedElements.Add(lm);
        }
    }
}
