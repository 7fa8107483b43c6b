/*
 * Paints slope results onto faces through the view's spatial field manager, which the constructor
 * finds or creates once per view. SetUserOptions should run before PaintAVF, since it sets the
 * mode and the slope limit that GetSlopeForPoint compares each sampled point against. PaintAVF
 * samples each face on a grid in UV space and turns each inside point into one value. It then
 * hands the points and values to the field manager under a single registered result. ViewHasAVF
 * and ClearResultsFromView act on the same field manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Analysis;

using Mitero.LANROVIA.SlopeAnalyzer.Services;
using Mitero.LANROVIA.SlopeAnalyzer.ViewModels;

namespace Mitero.LANROVIA.SlopeAnalyzer.AVF
{
    /// <summary>
    /// Analysis Visualization Framework Manager
    /// </summary>
    internal class AVFManager
    {
        private View _view = null;
        private SpatialFieldManager _fieldManager = null;
        /// <summary>
        /// Slope limit parsed from the user's text; 0.001 when either the pattern or the value is
        /// blank.
        /// </summary>
        private double _dUserSpecifiedSlope;
        SlopeComputer _slopeComputer = null;
        /// <summary>
        /// Max is used until SetUserOptions changes it.
        /// </summary>
        SlopeAnalyzerOptions _slopeAnalyzerOptions = SlopeAnalyzerOptions.Max;     

        public AVFManager(View view)
        {
            _view = view;          
            // Reuses a manager already attached to the view, so earlier results can still be found
            // and cleared; otherwise one is created with one measurement per point.
            _fieldManager = SpatialFieldManager.GetSpatialFieldManager(_view);
            if (_fieldManager is null)
            {
                _fieldManager = SpatialFieldManager.CreateSpatialFieldManager(_view, 1);
            }

            _slopeComputer = new SlopeComputer();
        }

        public bool SetUserOptions(SlopeAnalyzerOptions slopeAnalyzerOption, string slopePattern, string userSpecifiedSlope)
        {
            _slopeAnalyzerOptions = slopeAnalyzerOption;

            if (!String.IsNullOrWhiteSpace(slopePattern) && !String.IsNullOrWhiteSpace(userSpecifiedSlope))
            {
                _dUserSpecifiedSlope = _slopeComputer.ConvertUserInputToSlope(slopePattern, userSpecifiedSlope);
            }
            else
            {
                _dUserSpecifiedSlope = 0.001;
            }
            // A converted limit of zero or below reports failure; the blank-input default of 0.001
            // always passes.
            return (_dUserSpecifiedSlope > 0.0);
        }

        public bool ViewHasAVF()
        {
            return (_fieldManager.GetRegisteredResults().Count > 0);
        }

        public void ClearResultsFromView()
        {
            _fieldManager.Clear();
        }

        public bool PaintAVF(List<Face> allFaces)
        {
            AnalysisResultSchema slopeResultSchema = new AnalysisResultSchema("Schema 1", "Schema 1 Description");
            IList<int> registeredResultIds = new List<int>();
            registeredResultIds = _fieldManager.GetRegisteredResults();
            int iSlopeRegistrationId = 0;
            // Every paint call shares one result registration: the first one already on the view,
            // or a new one.
            if (registeredResultIds.Count == 0)
            {
                iSlopeRegistrationId = _fieldManager.RegisterResult(slopeResultSchema);
            }
            else
            {
                iSlopeRegistrationId = registeredResultIds.First();
            }

            // Iterate over all of the faces
            List<Face> tobepaintedFaces = _slopeAnalyzerOptions == SlopeAnalyzerOptions.Warp? allFaces.Where(f => !(f is PlanarFace)).ToList() : allFaces;

            // In Warp mode planar faces were filtered out above, so every point painted in that
            // mode gets 1.0.
            foreach (Face currentFace in tobepaintedFaces)
            {
                IList<UV> paintedUVPoints = new List<UV>();
                IList<ValueAtPoint> slopeValues = new List<ValueAtPoint>();

                // get bounding-box
                BoundingBoxUV currentFaceBBox = currentFace.GetBoundingBox();

                bool bAnalysisValuePainted = false;
                // U and V each step by a fifth of the bounding-box span while below the maximum,
                // so each face is tried at about five by five points; points outside the trimmed
                // face are dropped.
                int iUStep = 0, iVStep = 0;
                // Apply Analysis Value, row by row
                for (double dU = currentFaceBBox.Min.U; dU < currentFaceBBox.Max.U; dU += (currentFaceBBox.Max.U - currentFaceBBox.Min.U) / 5.0)
                {
                    iVStep = 0;
                    for (double dV = currentFaceBBox.Min.V; dV < currentFaceBBox.Max.V; dV += (currentFaceBBox.Max.V - currentFaceBBox.Min.V) / 5.0)
                    {
                        UV currentPoint = new UV(dU, dV);
                        if (currentFace.IsInside(currentPoint))
                        {
                            paintedUVPoints.Add(currentPoint);
                            ValueAtPoint currentValue = new ValueAtPoint(GetSlopeForPoint(currentFace, currentPoint));

                            // atleast one value must have the display value on. 
                            if(iUStep == 3 && iVStep == 3 && bAnalysisValuePainted == false)
                            {
                                // Only the point at grid step (3,3) gets the display flag, and
                                // only when that point lies inside the face.
                                currentValue.SetFlags(1);
                                bAnalysisValuePainted = true;
                            }
                            slopeValues.Add(currentValue);
                        }
                        iVStep++;
                    }
                    iUStep++;
                }

                FieldDomainPointsByUV points = new FieldDomainPointsByUV(paintedUVPoints);
                FieldValues vals = new FieldValues(slopeValues);
                // Each call adds a new primitive for the face; the point and value lists stay
                // paired by index.
                int slopeResultIndex = _fieldManager.AddSpatialFieldPrimitive(currentFace.Reference);

                _fieldManager.UpdateSpatialFieldPrimitive(slopeResultIndex, points, vals, iSlopeRegistrationId);
            }

            return true;
        }

        private List<double> GetSlopeForPoint(Face face, UV uv)
        {
            List<double> displayValue = new List<double>();
            double dFaceSlopePercent = _slopeComputer.GetSlopeForFace(face, uv);
            double dDisplayValue = double.MinValue;
            switch (_slopeAnalyzerOptions)
            {
                case SlopeAnalyzerOptions.Max:
                    // Example: slope 12 with limit 10 gives 1.0, and slope 8 gives 0.0.
                    dDisplayValue = (dFaceSlopePercent >= _dUserSpecifiedSlope) ? 1.0 : 0.0;
                    break;
                case SlopeAnalyzerOptions.Min:
                    dDisplayValue = (dFaceSlopePercent <= _dUserSpecifiedSlope) ? 1.0 : 0.0;
                    break;
                case SlopeAnalyzerOptions.Warp:
                    dDisplayValue = (face is PlanarFace) ? 0.0 : 1.0;
                    break;
                case SlopeAnalyzerOptions.SlopeText:
                    dDisplayValue = dFaceSlopePercent;
                    break;
                // Any other mode keeps double.MinValue.
                default:
                    break;
            }
            displayValue.Add(dDisplayValue);
            // Returns a single-element list, one value for the point.
            return displayValue;
        }
    }
}
