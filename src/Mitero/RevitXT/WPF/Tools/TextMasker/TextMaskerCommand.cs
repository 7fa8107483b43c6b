/*
 * Revit command that places a masking filled region behind text elements in the active plan view,
 * turned to match each text's rotation. Each mask and its text are linked by storing
 * "textUniqueId|maskUniqueId" in extensible storage on both elements, so a later run can find
 * existing masks by text UniqueId. A run first gathers the view's masking regions that carry this
 * data and deletes those whose text no longer exists. For each text it then keeps a mask whose
 * extents still match, or replaces it. Each text gets its own transaction inside a
 * TransactionGroup, which is assimilated on success or rolled back when CreateTextMask returns
 * false.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using ObjectType = Autodesk.Revit.UI.Selection.ObjectType;

namespace Mitero.RevitXT.WPF.Tools.TextMasker
{
    [Transaction(TransactionMode.Manual)]
    public class TextMaskerCommand : IExternalCommand
    {
        /// <summary>
        /// The field name and schema GUID together identify the stored link; both must stay
        /// unchanged for masks made by earlier runs to be recognised.
        /// </summary>
        private readonly string textMaskerFieldName = "TextMasker";

        private readonly Guid TEXTMASKERGUID = new Guid("{0C87A1EE-A980-4EF7-B8EF-1EDE674B0E74}");

        private UIApplication _uiApp;

        /// <summary>
        /// Both document accessors derive from _uiApp and return null until Execute assigns it.
        /// </summary>
        private Document _doc
        {
            get
            {
                return _uiDoc?.Document;
            }
        }

        private UIDocument _uiDoc
        {
            get
            {
                return _uiApp?.ActiveUIDocument;
            }
        }

        public bool CreateTextMask(List<TextElement> textElements)
        {
            try
            {
                List<FilledRegion> source = Selection.GetFromActiveView(_doc, BuiltInCategory.OST_DetailComponents).OfType<FilledRegion>().Where((FilledRegion o) => o.IsMasking).ToList();
                Dictionary<string, FilledRegion> dictionary = new Dictionary<string, FilledRegion>();
                foreach (FilledRegion item4 in source)
                {
                    string dataFromElement = ExtensibleStorageUtils.GetDataFromElement(TEXTMASKERGUID, textMaskerFieldName, item4);
                    if (dataFromElement != null)
                    {
                        // Only data that splits into exactly two parts is used, keyed by text
                        // UniqueId. If two regions name the same text, the later one wins.
                        string[] array = dataFromElement.Split('|');
                        if (array.Length == 2)
                        {
                            dictionary[array[0]] = item4;
                        }
                    }
                }
                // Masks whose text is gone are deleted and committed before any new masks are
                // made.
                using (Transaction transaction = new Transaction(_doc, "Delete old Mask"))
                {
                    transaction.Start();
                    RemoveDeleted(dictionary);
                    transaction.Commit();
                }
                foreach (TextElement textElement in textElements)
                {
                    if (textElement == null)
                    {
                        continue;
                    }
                    using (Transaction transaction2 = new Transaction(_doc, "Create Mask"))
                    {
                        transaction2.Start();
                        // Leader removal only affects the measurement: the rollback below restores
                        // the leaders, so the measured boxes exclude them.
                        if (textElement is TextNote textNote)
                        {
                            textNote.RemoveLeaders();
                        }
                        // The variable named rightDirection holds the view direction, which
                        // becomes the rotation axis perpendicular to the view plane.
                        XYZ rightDirection = _uiDoc.ActiveGraphicalView.ViewDirection;
                        // Example: text running along the view's right direction gives an angle of
                        // 0, so num = π and the text is turned half a turn. Its box is then
                        // axis-aligned and unchanged in extent.
                        double num = System.Math.PI - textElement.BaseDirection.AngleOnPlaneTo(_uiDoc.ActiveGraphicalView.RightDirection, _uiDoc.ActiveGraphicalView.ViewDirection);
                        // Box of the text as placed, later compared with any existing mask's box
                        // to decide whether that mask is still current.
                        BoundingBoxXYZ boundingBoxXYZ = textElement.get_BoundingBox(_uiDoc.ActiveGraphicalView);
                        Line axis = Line.CreateUnbound((boundingBoxXYZ.Max + boundingBoxXYZ.Min) / 2.0, rightDirection);
                        // Turning the text to the view axes makes its box fit tightly; that box is
                        // measured next.
                        ElementTransformUtils.RotateElement(_doc, textElement.Id, axis, 0.0 - num);
                        BoundingBoxXYZ boundingBoxXYZ2 = textElement.get_BoundingBox(_uiDoc.ActiveGraphicalView);
                        // The rollback undoes the rotation and the leader removal, and the same
                        // transaction is restarted for the real edits.
                        transaction2.RollBack();
                        transaction2.Start();
                        FilledRegion value = dictionary.FirstOrDefault((KeyValuePair<string, FilledRegion> o) => o.Key.Equals(textElement.UniqueId)).Value;
                        if (value != null)
                        {
                            BoundingBoxXYZ boundingBoxXYZ3 = value.get_BoundingBox(_uiDoc.ActiveGraphicalView);
                            // A mask whose box still matches is kept. The continue leaves the
                            // using block, which disposes the open transaction and discards it
                            // with no changes made.
                            if (boundingBoxXYZ3.Min.IsAlmostEqualTo(boundingBoxXYZ.Min) && boundingBoxXYZ3.Max.IsAlmostEqualTo(boundingBoxXYZ.Max))
                            {
                                continue;
                            }
                            // A stale mask is deleted and dropped from the dictionary so a new one
                            // replaces it.
                            _doc.Delete(value.Id);
                            dictionary.Remove(textElement.UniqueId);
                        }
                        // The four bottom corners of the tight box are mapped through the crop box
                        // transform and closed into one rectangular loop.
                        List<CurveLoop> list = (from o in boundingBoxXYZ2.BottomCorners().Select((XYZ o) => _uiDoc.ActiveGraphicalView.CropBox.Transform.OfPoint(o)).ToList().ToCurveLoopList(true)
                                                select o).ToList();
                        value = FilledRegion.CreateMaskingRegion(_doc, _uiDoc.ActiveGraphicalView.Id, list);
                        // First throws if no matching graphics style exists; the outer catch then
                        // returns false.
                        GraphicsStyle item = new FilteredElementCollector(_doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>().First((GraphicsStyle o) => o.GraphicsStyleType == GraphicsStyleType.Projection && o.GraphicsStyleCategory.Id.GetValueFix() == -2000064);
                        value.SetLineStyleId(item.Id);
                        // Rotating by +num about the same axis turns the axis-aligned mask back
                        // into the text's orientation.
                        ElementTransformUtils.RotateElement(_doc, value.Id, axis, num);
                        StoreData(value, textElement.UniqueId, value.UniqueId);
                        StoreData(textElement, textElement.UniqueId, value.UniqueId);
                        transaction2.Commit();
                    }
                }
            }
            catch (Exception)
            {
                // Masks already committed for earlier texts remain in the caller's group, which
                // then rolls them back.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Masks every text note in the active view as one undoable group; any exception is
        /// swallowed.
        /// </summary>
        public void MaskTextAll()
        {
            try
            {
                List<TextElement> textElements = Selection.GetFromActiveView(_doc, BuiltInCategory.OST_TextNotes).OfType<TextElement>().ToList();
                using (TransactionGroup transactionGroup = new TransactionGroup(_doc, "Mask textElement"))
                {
                    transactionGroup.Start();
                    if (CreateTextMask(textElements))
                    {
                        transactionGroup.Assimilate();
                    }
                    else
                    {
                        transactionGroup.RollBack();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repeats picking until the user picks a non-text element or cancels (PickObject throws on
        /// cancel). Each pick is masked in its own group.
        /// </summary>
        public void MaskTextBySelection()
        {
            try
            {
                TextElement textElement;
                while (true)
                {
                    textElement = null;
                    try
                    {
                        textElement = (_doc.GetElement(_uiDoc.Selection.PickObject(ObjectType.Element)) as TextElement);
                        if (textElement == null)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    using TransactionGroup transactionGroup = new TransactionGroup(_doc, "Mask textElement");
                    // The group is disposed at the end of each loop pass.
                    transactionGroup.Start();
                    if (CreateTextMask(new List<TextElement> { textElement }))
                    {
                        transactionGroup.Assimilate();
                    }
                    else
                    {
                        transactionGroup.RollBack();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Iterates over a copy of the keys, because entries are removed during the loop.
        /// </summary>
        public void RemoveDeleted(Dictionary<string, FilledRegion> filDic)
        {
            List<ElementId> list = new List<ElementId>();
            foreach (string item in filDic.Keys.ToList())
            {
                // GetElement with a string looks up by UniqueId; a missing or non-text element
                // marks its mask for deletion.
                if (!(_doc.GetElement(item) is TextElement))
                {
                    list.Add(filDic[item].Id);
                    filDic.Remove(item);
                }
            }
            _doc.Delete(list);
            // Regenerate updates the document after the deletions, before the masking pass reads
            // bounding boxes.
            _doc.Regenerate();
        }

        /// <summary>
        /// Checks the licence and that the view is a plan type, then masks all text. Exceptions are
        /// shown in a dialog, yet Succeeded is still returned.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                if (!Msg.License)
                {
                    message = Msg.NoLicenseMsg();
                    return Result.Failed;
                }
                // Must be set before any use of _uiDoc or _doc.
                _uiApp = commandData.Application;
                if (_uiDoc.ActiveGraphicalView.ViewType != ViewType.AreaPlan && _uiDoc.ActiveGraphicalView.ViewType != ViewType.FloorPlan && _uiDoc.ActiveGraphicalView.ViewType != ViewType.CeilingPlan && _uiDoc.ActiveGraphicalView.ViewType != ViewType.EngineeringPlan)
                {
                    message = "Tool can be used in Plan View only.";
                    return Result.Failed;
                }
                MaskTextAll();
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Error", ex.Message);
            }
            return Result.Succeeded;
        }

        private void StoreData(Element ele, string txtuniqId, string filledUniqId)
        {
            // This format matches the '|' split used when reading masks back in CreateTextMask.
            string text = txtuniqId + "|" + filledUniqId;
            ExtensibleStorageUtils.SetDataToElement(TEXTMASKERGUID, textMaskerFieldName, "document", text, ele, AccessLevel.Public);
        }
    }
}
