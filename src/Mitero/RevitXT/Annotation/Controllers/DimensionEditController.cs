/*
 * Rebuilds an existing dimension with references added from picked elements. Execute takes the
 * dimension from the first selected dimension, or else asks the user to pick one. It then loops,
 * picking elements and passing each element's references, produced by DimensionByLineModel, to the
 * dimension model. When the loop ends, it creates a new dimension from the accumulated line and
 * references, deletes the old one, and rewraps the new one as ModelElement.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.RevitXT.Annotation.Models;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using System;
using System.Linq;
using ObjectType = Autodesk.Revit.UI.Selection.ObjectType;

namespace Mitero.RevitXT.Annotation.Controllers
{
    using Geometry = Mitero.RevitXT.Library.Geometry;
    using Settings = Mitero.RevitXT.Properties.Settings;
    internal class DimensionEditController : RvtController
    {
        /// <summary>
        /// The dimension being edited; after Execute it holds the newly created replacement.
        /// </summary>
        public DimensionEditModel ModelElement { get; set; }
        public UiDimensionByLineModel UiModel { get; set; }

        public DimensionEditController(UIApplication uiapp) : base(uiapp)
        {
            ModelElement = null;
            LoadSettings();
        }

        public override void LoadSettings()
        {
            var settingJson = Settings.Default.UiDimensionByLineModel;
            UiModel = UiDimensionByLineModel.LoadJson(settingJson);
        }

        public override void SaveSettings()
        {
            string settingJson = UiModel.GetJson();
            Settings.Default.UiDimensionByLineModel = settingJson;
            Settings.Default.Save();
        }

        public override void Execute()
        {
            // Section and elevation views always get a fresh sketch plane on the view plane; other
            // views get one only if none exists.
            if (ActiveView.SketchPlane == null || ActiveView.IsSectionOrElevation())
            {
                var pln = Geometry.CreatePlane(Doc, ActiveView.ViewDirection, ActiveView.Origin);

                var sp = Doc.CreateNewSketchPlane(pln);

                ActiveView.SketchPlane = sp;
            }

            var opt = UiApp.Application.Create.NewGeometryOptions();
            opt.View = ActiveView;
            opt.ComputeReferences = true;
            opt.IncludeNonVisibleObjects = true;
            var optDetail = UiApp.Application.Create.NewGeometryOptions();
            optDetail.DetailLevel = ViewDetailLevel.Fine;
            optDetail.ComputeReferences = true;
            Func<long, bool> isDimensionCategory = x => x == BuiltInCategory.OST_Dimensions.GetHashCodeEx();
            var elems = Selection.FilterSelectionSet(RvtSelection,
                isDimensionCategory, Doc);
            // Only the first selected dimension is edited.
            if (elems.Count >= 1)
            {
                ModelElement = new DimensionEditModel(elems.FirstOrDefault());
            }

            // If the pick is cancelled or returns no element, ModelElement stays null and Execute
            // does nothing more.
            if (ModelElement == null)
            {
                try
                {
                    var r = RvtSelection.PickObject(ObjectType.Element,
                        new Library.SelectionFilter.Dimension(),
                        Locale._T("Pick dimension."));

                    var element = Doc.GetElement(r);
                    if (element != null)
                        ModelElement = new DimensionEditModel(element);
                }
                catch
                {
                    // ignored
                }
            }

            if (ModelElement != null)
            {
                Element element = null;
                do
                {
                    try
                    {
                        // Reset for each pick; whatever GetReferences writes back into it is
                        // discarded.
                        XYZ _dimensionDirection = null;
                        var r = RvtSelection.PickObject(ObjectType.Element, Locale._T("Pick element to add/remove to dimension line."));
                        element = Doc.GetElement(r);

                        var model = new DimensionByLineModel(element);

                        ModelElement.UpdateDimension(model.GetReferences(ActiveView,
                                                                 opt,
                                                                 optDetail,
                                                                 UiModel,
                                                                 ref _dimensionDirection));

                    }
                    catch
                    {
                        // Any exception, including cancelling the pick with Esc, ends the loop and
                        // moves on to rebuilding the dimension.
                        element = null;
                    }

                }
                while (element != null);

                // The new dimension is built from the model's line and its accumulated references.
                var dim = !Doc.IsFamilyDocument
                    ? Doc.Create.NewDimension(Doc.ActiveView, ModelElement.GetDimensionLine(), ModelElement.References)
                    : Doc.FamilyCreate.NewDimension(Doc.ActiveView, ModelElement.GetDimensionLine(), ModelElement.References);
                dim.UpdateGraphics(Doc);

                // The old dimension is deleted only after its replacement exists, so its data
                // stays readable while the new one is created.
                Doc.DeleteElement(ModelElement.RvtElement);
                ModelElement = new DimensionEditModel(dim);
            }
        }
        /// <summary>
        /// Same view check as the by-line tool: plan, section or elevation, otherwise message is
        /// set and false returned.
        /// </summary>
        internal bool HasData(ref string message)
        {
            if (ActiveView.IsPlanView() || ActiveView.IsSectionOrElevation())
                return true;

            message = Locale._T("Please run the tool in plan view, section or elevation.");
            return false;
        }
    }
}
