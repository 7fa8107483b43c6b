/*
 * Lines up the single viewport on many sheets with the position it has on a chosen master sheet.
 * GetViewSheetsWithOneViewOnly offers the sheets that can take part.
 * UpdateViewSheetsViewPortPosition reads the centre of the master viewport and moves the first
 * viewport of each other sheet by the difference, all inside one transaction.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Mitero.LANROVIA.RevitTools.Common.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Mitero.LANROVIA.RevitTools.Common.Utils;

namespace Mitero.LANROVIA.RevitTools.Service.SheetPlacementPropagatorDomain
{
    public class SheetPlacementService : BaseService
    {
        public SheetPlacementService(ExternalCommandData commandData): base(commandData)
        {
        }

        /// <summary>
        /// The query is lazy: the sheets are collected again each time the result is enumerated.
        /// </summary>
        public IEnumerable<ViewSheet> GetViewSheetsWithOneViewOnly()
        {
            return new FilteredElementCollector(RevitDoc)
                .OfClass(typeof(ViewSheet))
                .Cast<ViewSheet>()
                .Where(vs => HasOnlyOneViewport(vs));
        }

        private bool HasOnlyOneViewport(ViewSheet vs)
        {
            // Placeholder sheets are left out, and so are sheets with zero or two or more
            // viewports.
            return (!vs.IsPlaceholder && (vs.GetAllViewports().Count == 1));
        }



        /// <summary>
        /// Returns false without opening a transaction if the master sheet has no viewport or no
        /// box centre. Otherwise it returns true only if every sheet moved successfully.
        /// </summary>
        public bool UpdateViewSheetsViewPortPosition(ViewSheet masterViewSheet, List<ViewSheet> sheetsToUpdate)
        {
            var theViewport = masterViewSheet.GetFirstViewport();
            if (theViewport != null)
            {
                var masterPos = theViewport.GetBoxCenter();
                if (masterPos != null)
                {
                    bool isSuccess = true;
                    using (Transaction t = new Transaction(RevitDoc, "Update Sheet Viewport Positions"))
                    {
                        t.Start();
                        foreach (var sheet in sheetsToUpdate)
                        {
                            // The master sheet may appear in the list, so it is skipped and never
                            // moved against itself.
                            if (sheet.Id != masterViewSheet.Id)
                                isSuccess &= UpdateSheetViewportLocation(masterPos, sheet);
                        }

                        // Commits the moves that worked even when some sheets failed.
                        t.Commit();
                    }
                    return isSuccess;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private bool UpdateSheetViewportLocation(XYZ xyzMasterLocation, ViewSheet sheet)
        {
            var viewPort = sheet.GetFirstViewport();
            if (viewPort == null) return false;
            var vPXYZ = viewPort.GetBoxCenter();
            if (vPXYZ == null) return false;
            // The offset is master minus current. For example, master (1,2,0) and current
            // (0.5,2,0) give a move of (0.5,0,0), which lands the box centre on the master
            // position.
            var finalDifferencePt = xyzMasterLocation - vPXYZ;
            // A zero offset needs no move and still counts as success.
            if (!finalDifferencePt.IsZeroLength())
            {
                try
                {
                    ElementTransformUtils.MoveElement(RevitDoc, viewPort.Id, finalDifferencePt);
                }
                catch (Exception)
                {
                    // A failed move is reported as false, and the caller carries on with the other
                    // sheets.
                    return false;
                }
            }

            return true;
        }
    }
}
