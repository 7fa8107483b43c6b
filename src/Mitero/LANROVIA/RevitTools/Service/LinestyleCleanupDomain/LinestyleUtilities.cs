/*
 * Reassigns Revit curve elements from one line style to another and lists line styles from the
 * open document, a template file or an embedded text resource. A line style is any graphics style
 * whose category's parent is the built-in Lines category, wrapped in LineStyleData.
 * ReplaceLineStyle runs the swap and the deletion inside one transaction, and deletes the old
 * style only after the swap reports success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.LANROVIA.RevitTools.Common.Services;

namespace Mitero.LANROVIA.RevitTools.Service.LinestyleCleanupDomain
{
    public class LinestyleUtilities : BaseService
    {
        public LinestyleUtilities(ExternalCommandData commandData) : base(commandData)
        {
        }

        public Tuple<bool, bool> ReplaceLineStyle(LineStyleData oldStyle, LineStyleData newStyle)
        {
            // The two styles count as the same document only when their document titles are equal;
            // otherwise the method throws before any transaction starts.
            if (
                !string.Equals(oldStyle.GraphicsStyle.Document.Title,
                    newStyle.GraphicsStyle.Document.Title)) throw new Exception("Document mismatch");

            Document doc = oldStyle.GraphicsStyle.Document;
            using (Transaction t = new Transaction(doc, "Replace Linestyle"))
            {
                if (t.Start() != TransactionStatus.Started)
                {
                    throw new Exception("Unable to start Revit transaction");
                }
                // A failed swap skips the deletion, so the old style survives and the result is
                // (false, false); the transaction is still committed.
                bool swapped = SwapLineStyles(doc, oldStyle, newStyle);

                bool deleted = false;
                if (swapped)
                {
                    deleted = RemoveOldStyle(doc, oldStyle);
                }

                if (t.Commit() != TransactionStatus.Committed)
                {
                    throw new Exception("Unable to commit Revit transaction");
                }

                // Item1 reports whether the curves were reassigned, Item2 whether the old style's
                // category was deleted.
                return new Tuple<bool, bool>(swapped, deleted);
            }
        }

        public IEnumerable<LineStyleData> GetAllLinesSubCategories()
        {
            return GetAllLinesSubCategories(RevitDoc);
        }

        IEnumerable<LineStyleData> GetAllLinesSubCategories(Document revitDoc)
        {
            var linesCategoryId = Category.GetCategory(revitDoc, BuiltInCategory.OST_Lines).Id;
            // The query is lazy, so each enumeration recollects the styles and builds fresh
            // LineStyleData objects.
            return from GraphicsStyle gs in new FilteredElementCollector(revitDoc).OfClass(typeof(GraphicsStyle))
                where gs.GraphicsStyleCategory != null && gs.GraphicsStyleCategory.Parent != null &&
                      gs.GraphicsStyleCategory.Parent.Id == linesCategoryId
                select new LineStyleData(revitDoc, gs);
        }

        public IEnumerable<string> GetLineStandardsFromSettings()
        {
            string[] standards = null;
            var coreAssembly = typeof(LinestyleUtilities).Assembly;
            // Single throws if no resource name, or more than one, ends with this file name.
            var resourceName = coreAssembly.GetManifestResourceNames()
                .Single(str => str.EndsWith("PopulousLineStandards.txt"));
            using (Stream stream = coreAssembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                string res = reader.ReadToEnd();
                // An empty or whitespace-only resource returns null instead of an empty sequence;
                // "A | B|C" gives "A", "B" and "C".
                if (!string.IsNullOrWhiteSpace(res))
                {
                    standards = res?.Split('|');
                    for (int i = 0; i < standards.Length; i++)
                        standards[i] = standards[i]?.Trim();
                }
            }

            return standards;
        }

        public IEnumerable<LineStyleData> GetStandardsFromRevitTemplate(string templatePath)
        {
            Document templateDoc = RevitApp.OpenDocumentFile(templatePath);
            var templateItemNames = (from lsd in GetAllLinesSubCategories(templateDoc) select lsd.LineStyleName);
            // The default HashSet comparer makes this a case-sensitive exact match between
            // template names and the current document's names.
            var templateStylenames = new HashSet<string>(templateItemNames);
            return from lsd in GetAllLinesSubCategories()
                where templateStylenames.Contains(lsd.LineStyleName)
                select lsd;
        }

        public IEnumerable<string> GetStandardNamesFromRevitTemplate(string templatePath)
        {
            Document templateDoc = RevitApp.OpenDocumentFile(templatePath);
            // Names that repeat in the template appear only once in the result.
            return new HashSet<string>(from lsd in GetAllLinesSubCategories(templateDoc) select lsd.LineStyleName);
        }

        bool RemoveOldStyle(Document revitDoc, LineStyleData oldStyle)
        {
            try
            {

                // Deleting the style's category id removes the style; any exception is caught and
                // reported as false.
                revitDoc.Delete(oldStyle.LinestyleCategory.Id);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        bool SwapLineStyles(Document revitDoc, LineStyleData oldStyle, LineStyleData newStyle)
        {
                    try
                    {
                        
                    
                    // Every curve element whose line style id equals the old graphics style id is
                    // selected for reassignment.
                    foreach (var curve in (from CurveElement ce in new FilteredElementCollector(revitDoc).OfClass(typeof(CurveElement))
                        where ce.LineStyle.Id == oldStyle.GraphicsStyle.Id
                        select ce))
                    {
                        curve.LineStyle = newStyle.GraphicsStyle;
                    }

                    return true;
                }
                catch (Exception)
                {
                    // Any exception while reassigning curves returns false, which tells
                    // ReplaceLineStyle to skip the deletion.
                    return false;
                }
        }
    }
}
