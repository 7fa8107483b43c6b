/*
 * Holds one shared list of material models built from the material elements of a Revit document.
 * Setting Doc rebuilds the list, and until a document is assigned, Materials stays null.
 */
using Autodesk.Revit.DB;
using Mitero.RevitXT.BELNETRO.Models;
using Mitero.RevitXT.Library;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.RevitXT.BELNETRO.Controllers {
    internal class MaterialController {

        #region DATA

        public List<MaterialsModel> Materials { get; set; }

        private Document _doc;

        internal Document Doc {
            get { return _doc; }
            set {
                _doc = value;
                // Each assignment throws away the old list and fills a new one from the new
                // document.
                LoadMaterials();
            }
        }

        #endregion DATA

        #region SINGLETON

        private static MaterialController _instance;

        internal static MaterialController Instance {
            get {
                if (_instance == null) {
                    _instance = new MaterialController();
                }
                return _instance;
            }
        }

        private MaterialController() {
            // Doc is still null at construction, so this call builds nothing and Materials stays
            // null.
            LoadMaterials();
        }

        private void LoadMaterials() {
            if (this.Doc != null) {
                this.Materials = new List<MaterialsModel>();
                var materials = Selection.GetFromModel(this.Doc, BuiltInCategory.OST_Materials);
                materials.ToList().ForEach(m => {
                    // Elements in the materials category that are not Material instances are
                    // skipped.
                    if (m is Autodesk.Revit.DB.Material mat) {
                        this.Materials.Add(new MaterialsModel(mat));
                    }
                });
            }
        }

        #endregion SINGLETON
    }
}
