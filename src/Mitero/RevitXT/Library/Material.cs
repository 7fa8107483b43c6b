using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Parameter = Autodesk.Revit.DB.Parameter;

namespace Mitero.RevitXT.Library
{
    using View = Autodesk.Revit.DB.View;
    /// <summary>
    /// Helper methods for reading, renaming and deleting Revit materials
    /// </summary>
    public class Material()
    {
        /// <summary>
        /// Returns the Materials that exist within the document and are used by an element
        /// <para>Call '.Values' to get the list of materials</para>
        /// </summary>
        public static Dictionary<string,Autodesk.Revit.DB.Material> GetMaterialsFromModel(Document doc)
        {
            var matlist = new Dictionary<string,Autodesk.Revit.DB.Material>();
            foreach (var elem in doc.ElementsWithMaterial())
            {
                if (elem is Autodesk.Revit.DB.Material material)
                {
                    if (!matlist.ContainsKey(elem.Name))
                    {
                        matlist.Add(elem.Name, material);
                    }
                }
            }
            return matlist;
        }

        /// <summary>
        /// Returns the Materials that are in use within a View
        /// <para>Call '.Values' to get the list of materials</para>
        /// </summary>
        public static Dictionary<string,Autodesk.Revit.DB.Material> GetMaterialsFromView(Document doc, View view)
        {
            var allMatList = new Dictionary<string,Autodesk.Revit.DB.Material>();
            using var elemEnum = view.Elements().GetEnumerator();
            while (elemEnum.MoveNext())
            {
                var elem = elemEnum.Current;
                var matList = elem.GetMaterials();
                foreach (var material in (from object mat in matList
                                          let m = mat as Autodesk.Revit.DB.Material
                                          where m != null
                                          select m))
                {
                    if (!allMatList.ContainsKey(material.Name))
                    {
                        allMatList.Add(material.Name, material);
                    }
                }
            }
            return allMatList;
        }

        /// <summary>
        /// Retrieve all materials from the Revit model
        /// </summary>
        public static Dictionary<string, Autodesk.Revit.DB.Material> GetAllMaterialsFromDocument(Document doc)
        {
            var matList = new Dictionary<string, Autodesk.Revit.DB.Material>();
            var fec = new FilteredElementCollector(doc);
            var ie = fec.OfClass(typeof(Autodesk.Revit.DB.Material)).GetElementIterator();
            ie.Reset();

            while (ie.MoveNext())
            {
                if (ie.Current is Autodesk.Revit.DB.Material material && !matList.ContainsKey(material.Name))
                    matList.Add(material.Name, material);
            }
            return matList;
        }

        /// <summary>
        /// Retrieve all materials from the Revit model.
        /// <para>Returns a list of Revit materials.</para>
        /// </summary>
        public static List<MaterialLegendData> GetMaterials(Document doc)
        {
            var ml = new List<MaterialLegendData>();
            var fec = new FilteredElementCollector(doc);

            var ie = fec.OfClass(typeof(Autodesk.Revit.DB.Material)).GetElementIterator();
            ie.Reset();

            while (ie.MoveNext())
            {
                if (ie.Current is Autodesk.Revit.DB.Material mat)
                    ml.Add(new MaterialLegendData(mat));
            }

            return ml;
        }

        /// <summary>
        /// Rename the Revit material with the specified prefix and suffix
        /// </summary>
        public static void RenameMaterial(Autodesk.Revit.DB.Material m, string p, string s)
        {
            var matName = p + m.Name + s;
            m.Name = matName;
        }

        /// <summary>
        /// Delete Revit Material from the Revit Document
        /// </summary>
        public static void DeleteMaterial(Document doc, Autodesk.Revit.DB.Material material)
        {
            ElementId elId = material.Id;
            doc.Delete(elId);
        }
    }
}
