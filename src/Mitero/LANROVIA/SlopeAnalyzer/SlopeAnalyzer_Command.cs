/*
 * Runs the slope analysis as a manual-transaction Revit command. It clears any earlier analysis
 * results from the active view, shows the input window, gathers the selected or picked elements,
 * and hands their faces to AVFManager for painting. The display styles are rebuilt in their own
 * transaction before any faces are collected, and the style applied to the view depends on the
 * chosen analysis option. GetAllFaces turns each element's view-specific geometry into one flat
 * face list, optionally keeping only faces whose normal points upward. The user's choices flow
 * from the window's view model into both the face filter and AVFManager.SetUserOptions.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.LANROVIA.RevitTools.Common.Services;
using Mitero.LANROVIA.SlopeAnalyzer.AVF;
using Mitero.LANROVIA.SlopeAnalyzer.Services;
using Mitero.LANROVIA.SlopeAnalyzer.ViewModels;
using Mitero.LANROVIA.SlopeAnalyzer.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitero.LANROVIA.SlopeAnalyzer
{
    /// <summary>
    /// Manual mode lets this command open and commit its own transaction in
    /// SetupSlopeAnalysisDisplayStyles.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    public class SlopeAnalyzer_Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiDoc = commandData.Application.ActiveUIDocument;
            var revitDoc = uiDoc.Document;

            // check current view, see if there's already an AVF result and ask the user to delete old results
            var avfManager = new AVFManager(uiDoc.ActiveView);
            // Existing results are always cleared once found; the dialog only decides whether a
            // new analysis follows, and answering No ends the command as a success with the view
            // left without results.
            if (avfManager.ViewHasAVF())
            {
                avfManager.ClearResultsFromView();
                var td = new TaskDialog("Northwind Slope Analyzer")
                {
                    MainInstruction = "Analyze a new slope?",
                    MainContent = "Analysis results were recently cleared from this view, do you want to analyze another element?",
                    CommonButtons = TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No,
                    DefaultButton = TaskDialogResult.No
                };
                var result = td.Show();
                if (result == TaskDialogResult.No)
                {
                    return Result.Succeeded;
                }
            }


            // Init shows the window modally, so nothing below runs until the user closes it; all
            // later choices are read from inputWindow.viewModel.
            SlopeAnalyzerInputMW inputWindow = new SlopeAnalyzerInputMW(commandData);

            var res = inputWindow.Init(); // returns cancelled if the user pressed the cancel button
            if (res == Result.Cancelled)
            {
                return res;
            }

            // An existing selection is used as is; the user is asked to pick elements only when
            // nothing is preselected.
            var elementIds = uiDoc.Selection.GetElementIds().ToList();
            if (elementIds.Count == 0)
            {
                elementIds = uiDoc.Selection.PickObjects(ObjectType.Element).Select(e => e.ElementId).ToList();
            }

            if (elementIds == null || elementIds.Count == 0)
            {
                message = "No element selected";
                return Result.Failed;
            }

            try
            {
                // setup analysis display styles to easily switch between different analysis types
                if (!SetupSlopeAnalysisDisplayStyles(revitDoc, inputWindow.viewModel.SelectedAnalyzeOption))
                {
                    message = "Unable to set up analysis display styles";
                    return Result.Failed;
                }

                // get all faces (or only top facing ones) from the input elements
                List<Face> facesFromSelectedElement = new List<Face>();
                foreach (var id in elementIds)
                {
                    var element = revitDoc.GetElement(id);

                    // this might happen when dealing with group linked element.
                    if (element == null)
                    {
                        message = "null reference found for selected element(s)";
                        return Result.Failed;
                    }
                    // Faces from all elements go into one list, so AVFManager receives a single
                    // set with no record of which element each face came from.
                    facesFromSelectedElement.AddRange(GetAllFaces(element, uiDoc.ActiveView, inputWindow.viewModel.TopFacesOnly ? FacesOption.TopFacesOnly : FacesOption.AllFaces));
                }

                // feed them into our workflow
                if (!avfManager.SetUserOptions(inputWindow.viewModel.SelectedAnalyzeOption, inputWindow.viewModel.SelectedPattern, inputWindow.viewModel.SpecifiedSlope))
                {
                    message = "failed to set user options in AVFViewManager";
                    return Result.Failed;
                }
                // PaintAVF runs only after SetUserOptions has succeeded, so painting uses the
                // options just set.
                avfManager.PaintAVF(facesFromSelectedElement);
            }
            catch (Exception e)
            {
                message = e.ToString();
                return Result.Failed;
            }

            return Result.Succeeded;
        }

        // setup two analysis display styles, one for min/max slope that shows only min and max slope
        // the other one show all slopes together with the slope ranges
        // this method would setup these two analysis display styles then enable them based on the user selection from input window
        private bool SetupSlopeAnalysisDisplayStyles(Document revitDoc, SlopeAnalyzerOptions slopeAnalyzerOption)
        {
            // Both styles are matched by name; these names must stay equal to the ones passed to
            // CreateAnalysisDisplayStyle below, or earlier styles would not be found and deleted
            // here.
            var slopeDisplayItem = from elem in new FilteredElementCollector(revitDoc).OfClass(typeof(AnalysisDisplayStyle))
                                   where elem.Name == "PopulousSlopeMaxMinDisplayStyle" || elem.Name == "PopulousSlopeTextDisplayStyle"
                                   select elem;

            using (Transaction t = new Transaction(revitDoc, "Analysis Display Style Setup"))
            {
                // If the transaction cannot start, nothing is changed and the caller reports a
                // failure.
                if (t.Start() != TransactionStatus.Started)
                {
                    return false;
                }
                if (slopeDisplayItem.Count() > 0)
                {
                    // Deleting and recreating the styles on every run means the settings in the
                    // two Create methods always take effect, even if the styles were edited in the
                    // project.
                    revitDoc.Delete(slopeDisplayItem.Select(elem => elem.Id).ToList());
                }

                // by default, analysis display style's "Create New Style" would only setup colored surface settings for MEP objects
                // so we need to manually set them up if we want to enable analysis on other categories
                var maxMinDisplayStyle = CreateMaxMinSlopeDisplayStyle(revitDoc);
                var slopeRangeDisplayStyle = CreateSlopeTextDisplayStyle(revitDoc);

                // Max, Min and Warp get the coloured-surface style; any other option falls through
                // to the text-marker style.
                switch (slopeAnalyzerOption)
                {
                    case SlopeAnalyzerOptions.Max:
                    case SlopeAnalyzerOptions.Min:
                    case SlopeAnalyzerOptions.Warp:
                        revitDoc.ActiveView.AnalysisDisplayStyleId = maxMinDisplayStyle.Id;
                        break;
                    default:
                        revitDoc.ActiveView.AnalysisDisplayStyleId = slopeRangeDisplayStyle.Id;
                        break;
                }

                return t.Commit() == TransactionStatus.Committed;
            }
        }

        // create an analysis display style which enables text type display
        private AnalysisDisplayStyle CreateSlopeTextDisplayStyle(Document revitDoc)
        {
            // Markers show text labels for every point, and colours run as a gradient from green
            // at the lowest value to red at the highest.
            AnalysisDisplayMarkersAndTextSettings s1 = new AnalysisDisplayMarkersAndTextSettings();
            s1.TextLabelType = AnalysisDisplayStyleMarkerTextLabelType.ShowAll;
            AnalysisDisplayColorSettings s2 = new AnalysisDisplayColorSettings();
            s2.ColorSettingsType = AnalysisDisplayStyleColorSettingsType.GradientColor;
            Color color1 = new Color(255, 0, 0);
            Color color2 = new Color(0, 255, 0);
            s2.MaxColor = color1;
            s2.MinColor = color2;

            AnalysisDisplayLegendSettings s3 = new AnalysisDisplayLegendSettings();
            // The legend is split into 10 steps with its values rounded to 0.05.
            s3.NumberOfSteps = 10;
            s3.Rounding = 0.05;
            s3.ShowDataDescription = false;
            s3.ShowLegend = true;

            return AnalysisDisplayStyle.CreateAnalysisDisplayStyle(revitDoc, "PopulousSlopeTextDisplayStyle", s1, s2, s3);
        }

        // create an analysis display style which enables color surface with gradient color and display legend
        private static AnalysisDisplayStyle CreateMaxMinSlopeDisplayStyle(Document revitDoc)
        {
            // Faces are shaded as coloured surfaces without grid lines; colour and legend settings
            // match the text style, with green for the lowest value and red for the highest.
            AnalysisDisplayColoredSurfaceSettings s1 = new AnalysisDisplayColoredSurfaceSettings();
            s1.ShowGridLines = false; // disable grid lines for surfaces
            AnalysisDisplayColorSettings s2 = new AnalysisDisplayColorSettings();
            Color color1 = new Color(255, 0, 0);
            Color color2 = new Color(0, 255, 0);
            s2.MaxColor = color1;
            s2.MinColor = color2;

            AnalysisDisplayLegendSettings s3 = new AnalysisDisplayLegendSettings();
            s3.NumberOfSteps = 10;
            s3.Rounding = 0.05;
            s3.ShowDataDescription = false;
            s3.ShowLegend = true;

            return AnalysisDisplayStyle.CreateAnalysisDisplayStyle(revitDoc, "PopulousSlopeMaxMinDisplayStyle", s1, s2, s3);
        }

        // get all faces, or only the top facing ones, from an input element
        private List<Face> GetAllFaces(Element selectedElement, View view, FacesOption facesOption)
        {
            List<Face> facesFromSelectedElement = new List<Face>();
            // Setting View yields the geometry as shown in that view, and ComputeReferences makes
            // the returned faces carry references.
            Options op = new Options();
            op.View = view;
            op.ComputeReferences = true;
            GeometryElement geom = selectedElement.get_Geometry(op);
            // Solids lying directly in the element's geometry are read here; the symbol geometry
            // of instances is read in the second loop.
            foreach (GeometryObject geometryObject in geom.Where(go => go is Solid))
            {
                foreach (Face eachFace in ((Solid)geometryObject).Faces)
                {
                    if (facesOption == FacesOption.TopFacesOnly)
                    {
                        // A face counts as top facing when its normal at parameter (0,0) has a
                        // positive Z part; vertical faces (dot product 0) and downward faces are
                        // dropped, and a curved face is judged only at that one point.
                        if (eachFace.ComputeNormal(new UV(0.0, 0.0)).DotProduct(XYZ.BasisZ) > 0.0)
                        {
                            facesFromSelectedElement.Add(eachFace);
                        }
                    }
                    else
                    {
                        facesFromSelectedElement.Add(eachFace);
                    }
                }
            }

            foreach (GeometryObject geometryObject in geom.Where(go => go is GeometryInstance))
            {
                // GetSymbolGeometry returns the symbol's geometry in its own coordinates, so the
                // upward test below uses untransformed normals; only solids one level down are
                // read, and nested instances are not expanded.
                foreach (GeometryObject gObj in ((GeometryInstance)geometryObject).GetSymbolGeometry().Where(go => go is Solid))
                {
                    foreach (Face eachFace in ((Solid)gObj).Faces)
                    {
                        if (facesOption == FacesOption.TopFacesOnly)
                        {
                            if (eachFace.ComputeNormal(new UV(0.0, 0.0)).DotProduct(XYZ.BasisZ) > 0.0)
                            {
                                facesFromSelectedElement.Add(eachFace);
                            }
                        }
                        else
                        {
                            facesFromSelectedElement.Add(eachFace);
                        }
                    }
                }
            }
            return facesFromSelectedElement;
        }
    }
}
