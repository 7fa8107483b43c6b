/*
 * Aligns one picked text note or tag, or another annotation element, to a first picked element
 * along a chosen edge, centre line or midpoint. DoAlign runs the two picks inside a
 * sub-transaction and hands the pair to AlignElement. AlignElement sends text-note pairs to
 * AlignTextNote and tags being moved to AlignTags; any other element is moved by a vector. Every
 * path takes its offset from GetAlignmentPoint, which compares the two elements' aligned bounding
 * boxes in the reference element's view. Text-note leaders are saved and removed before the move,
 * then rebuilt by RestoreLeaders.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Mitero.Library;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.SelectionFilter;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Plumbing;
using System.Collections.Generic;
using Autodesk.Revit.Creation;
using Autodesk.Revit.Exceptions;
using Mitero.Library.Extensions;
using Mitero.RevitXT;

namespace Mitero.RevitXT.Annotation.Controllers
{
    using View = Autodesk.Revit.DB.View;
    /// <summary>
    /// Controller for the interactive align command; it works on the document and UI application
    /// supplied by RvtController.
    /// </summary>
    internal class InteractiveAlignController : RvtController
    {
        internal enum AlignmentTypeT
        {
            Left = 0,
            Center = 1,
            Right = 2,
            Bottom = 3,
            Middle = 4,
            Top = 5,
            Base = 6
        }

        /// <summary>
        /// Holds a copy of one text-note leader's geometry, so the leader can be rebuilt after
        /// AlignTextNote removes all leaders from the note.
        /// </summary>
        private class MiteroLeader
        {
            internal MiteroLeader(XYZ Anchor, XYZ Elbow, XYZ End, LeaderShape LeaderShape)
            {
                this.Anchor = Anchor;
                this.Elbow = Elbow;
                this.End = End;
                this.LeaderShape = LeaderShape;
            }
            internal XYZ Anchor { get; set; }
            internal XYZ Elbow { get; set; }
            internal XYZ End { get; set; }
            internal LeaderShape LeaderShape { get; set; }
            /// <summary>
            /// A leader is Horizontal when its elbow and anchor have the same Y after rounding, and
            /// Vertical otherwise.
            /// </summary>
            internal TagOrientation LeaderOrientation
            {
                get
                {
                    // Uses the character length of Eps's string form as the number of decimal
                    // places for rounding.
                    int mod = Mitero.Library.Math.Eps.ToString().Length;

                    if (System.Math.Round(Elbow.Y, mod) == System.Math.Round(Anchor.Y, mod))
                    {
                        return TagOrientation.Horizontal;
                    }
                    else
                    {
                        return TagOrientation.Vertical;
                    }
                }
            }
        }

        internal InteractiveAlignController(UIApplication uiapp) : base(uiapp)
        {
            _textFilter = new TextOrTag();
        }

        /// <summary>
        /// Selection filter shared by both picks in DoAlign, so each pick accepts only text or
        /// tags.
        /// </summary>
        readonly TextOrTag _textFilter;

        /// <summary>
        /// pick element & give it to the subfunction
        /// </summary>
        /// <returns></returns>
        internal bool DoAlign(AlignmentTypeT alignmentType)
        {
            // Any exception, including cancelling a pick with Esc, is swallowed here and the
            // method returns false.
            try
            {
                Element el1 = null;
                Element el2 = null;
                // The picks run in their own sub-transaction, which is committed before the
                // alignment changes start.
                using (var st = new MySubTransaction(Doc))
                {
                    st.Start("Select Elements");
                    var r = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, _textFilter,
                                                                   Locale._T("Align to."));
                    if (r != null)
                    {
                        el1 = Doc.GetElementFromDocument(r);
                        // The first element stays highlighted while the user picks the element to
                        // move.
                        UiDoc.SelectionSetAdd(el1);
                        var r2 = UiApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, _textFilter,
                                    Locale._T("Text or tag to align."));
                        if (r2 != null)
                        {
                            el2 = Doc.GetElementFromDocument(r2);
                        }
                        UiDoc.SelectionSetClear();
                        st.Commit();
                    }
                }
                // Alignment runs only when both picks produced an element; el1 is the reference
                // and el2 is the element that moves.
                if (el1 != null && el2 != null)
                {
                    AlignElement(el1, el2, alignmentType);
                    Doc.Regenerate();
                    return true;
                }

            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// e1 is the reference and e2 is the element that moves; the first matching case wins, and
        /// a text note moved to a non-text reference falls through to the generic move.
        /// </summary>
        public void AlignElement(Element e1, Element e2, AlignmentTypeT alignmentType)
        {
            if (e1 is TextNote srcTextNoteElement)
            {
                if (e2 is TextNote targetTxtNote)
                {
                    AlignTextNote(srcTextNoteElement, targetTxtNote, alignmentType);
                    return;
                }
            }
            // A tag being moved keeps its host and only gets a new head position, so it is handled
            // apart from the generic move.
            if (e2 is IndependentTag targetTagElement)
            {
                AlignTags(targetTagElement, e1, alignmentType);
                return;
            }

            // GetAlignmentPoint translates srcP by the offset, so subtracting srcP again leaves
            // just the move vector for e2.
            var srcP = e1.get_BoundingBox(e1.Document.ActiveView).GetMidPoint();
            var targetP = GetAlignmentPoint(e1, e2, srcP, alignmentType) - srcP;
            Mitero.RevitXT.Library.Extensions.ElemExtensions.MoveElement(e2, e2.Document, targetP);
        }

        /// <summary>
        /// Despite the parameter names, tagElement is the tag being moved and e2 is the reference
        /// element.
        /// </summary>
        private void AlignTags(IndependentTag tagElement, Element e2, AlignmentTypeT alignmentType)
        {
            var te2 = e2 as IndependentTag;
            var p1 = tagElement.LeadersPresentationMode;
            var p2 = LeadersPresentationMode.ShowAll;
            // The reference's leader mode is switched only when the reference is itself a tag; p2
            // keeps its original mode for restoring later.
            if (te2 != null)
            {
                p2 = te2.LeadersPresentationMode;
                te2.LeadersPresentationMode = LeadersPresentationMode.ShowBends;
            }
            tagElement.LeadersPresentationMode = LeadersPresentationMode.ShowBends;

            // The regeneration makes the bounding boxes used below match the ShowBends display.
            Doc.Regenerate();

            // The tag head moves by the box offset, so its position relative to its own box is
            // kept.
            var p = GetAlignmentPoint(e2, tagElement, tagElement.TagHeadPosition, alignmentType);

            tagElement.TagHeadPosition = p;

            // Both leader modes go back to what they were before the alignment.
            tagElement.LeadersPresentationMode = p1;
            if (te2 != null)
            {
                te2.LeadersPresentationMode = p2;
            }
            Doc.Regenerate();
        }

        /// <summary>
        /// Always returns true; a failure surfaces only as an exception.
        /// </summary>
        public bool AlignTextNote(TextNote sourceElement, TextNote targetTextNote, AlignmentTypeT alignmentType)
        {
            List<MiteroLeader> elbows = new List<MiteroLeader>();
            foreach (Leader l1 in targetTextNote.GetLeaders())
            {
                elbows.Add(new MiteroLeader(l1.Anchor, l1.Elbow, l1.End, l1.LeaderShape));
            }
            // With the leaders removed, the target's bounding box covers only its text; they are
            // rebuilt after the move.
            targetTextNote.RemoveLeaders();
            sourceElement.Document.Regenerate();
            var hostView = sourceElement.Document.GetElementFromDocument(sourceElement.OwnerViewId) as View;
            // Both rotation angles are measured in the plane of the target note, with this normal
            // as the axis.
            var normal = targetTextNote.BaseDirection.CrossProduct(targetTextNote.UpDirection);
            double angle1 = sourceElement.BaseDirection.AngleOnPlaneTo(XYZ.BasisX, normal);
            double angle2 = targetTextNote.BaseDirection.AngleOnPlaneTo(XYZ.BasisX, normal);
            // Rotating by angle2 turns the target's base direction onto the X axis, and the
            // optional second rotation by -angle1 then gives it the source's angle.
            targetTextNote.RotateElement(Doc, targetTextNote.GetMidPoint(hostView), normal, angle2);
            if (angle1 != 0)
            {
                targetTextNote.RotateElement(Doc, targetTextNote.GetMidPoint(hostView), normal, -angle1);
            }

            // The insertion point Coord is shifted by the box offset, so the text keeps its place
            // relative to its own box.
            var targetPoint = GetAlignmentPoint(sourceElement, targetTextNote, targetTextNote.Coord, alignmentType, angle1);

            targetTextNote.Coord = targetPoint;
            RestoreLeaders(targetTextNote, elbows, alignmentType);
            return true;
        }

        /// <summary>
        /// Adds one new leader for each saved leader, in the saved order, and restores its end
        /// point and, where possible, its elbow.
        /// </summary>
        private void RestoreLeaders(TextNote txtNoteElement, IList<MiteroLeader> miteroLeaders, AlignmentTypeT alignmentType)
        {
            var documentElement = txtNoteElement.Document.GetElementFromDocument(txtNoteElement.OwnerViewId) as View;
            // The minimum corner of the moved note decides the side: a saved end left of its X
            // gives a left-hand leader, otherwise right-hand.
            var locP = txtNoteElement.GetMinPoint( documentElement);
            IList<Leader> leaders = txtNoteElement.GetLeaders();
            for (int i = 0; i < miteroLeaders.Count; i++)
            {
                var kl = miteroLeaders[i];
                TextNoteLeaderTypes leaderDirection = TextNoteLeaderTypes.TNLT_STRAIGHT_L;
                if (kl.LeaderShape == LeaderShape.Arc)
                {
                    leaderDirection = kl.End.X < locP.X ? TextNoteLeaderTypes.TNLT_ARC_L : TextNoteLeaderTypes.TNLT_ARC_R;
                }
                else
                {
                    leaderDirection = kl.End.X < locP.X ? TextNoteLeaderTypes.TNLT_STRAIGHT_L : TextNoteLeaderTypes.TNLT_STRAIGHT_R;
                }
                var elbow = kl.Elbow;
                var orient = TagOrientation.Vertical;
                // This recomputes the orientation with five decimal places and compares it with
                // LeaderOrientation, which rounds to a different number of places.
                if (System.Math.Round(kl.Elbow.Y,5) == System.Math.Round(kl.Anchor.Y,5))
                {
                    orient = TagOrientation.Horizontal;
                }
                Leader tagNewLeader = txtNoteElement.AddLeader(leaderDirection);
                // When both orientation checks agree, an elbow lying along the move direction
                // keeps the new leader's default coordinate on that axis: for a horizontal leader
                // under Top or Bottom alignment, Y is taken from the new leader and X is kept.
                if (kl.LeaderOrientation == orient)
                {
                    if (orient == TagOrientation.Horizontal)
                    {
                        if (alignmentType == AlignmentTypeT.Top || alignmentType == AlignmentTypeT.Bottom)
                        {
                            elbow = new XYZ(kl.Elbow.X, tagNewLeader.Elbow.Y, kl.Elbow.Z);
                        }
                    }
                    else if (orient == TagOrientation.Vertical)
                    {
                        // A vertical leader under Left or Right alignment takes its X from the new
                        // leader and keeps its saved Y.
                        if (alignmentType == AlignmentTypeT.Left || alignmentType == AlignmentTypeT.Right)
                        {
                            elbow = new XYZ(tagNewLeader.Elbow.X, kl.Elbow.Y, kl.Elbow.Z);
                        }
                    }
                }


                tagNewLeader.Elbow = elbow;
                // The end keeps its saved position, so the leader still points at the same place
                // after the text moves.
                tagNewLeader.End = kl.End;
                txtNoteElement.UpdateGraphics(Doc);
            }
        }

        /// <summary>
        /// Returns referencePoint shifted by the distance from e2's chosen box feature to e1's; the
        /// offset is mapped through the view transform of e1's owner view, or of the active view
        /// when e1 has no owner view.
        /// </summary>
        public XYZ GetAlignmentPoint(Element e1, Element e2, XYZ referencePoint, AlignmentTypeT alignmentType, double sourceangle = 0D)
        {
            // The regeneration makes sure both boxes reflect any rotation or leader change made
            // earlier.
            e2.Document.Regenerate();
            var hostView = e1.Document.GetElementFromDocument(e1.OwnerViewId) as View ?? e1.Document.ActiveView;

            var box1 = e1.GetAlignedBoundingBox(hostView);
            var box2 = e2.GetAlignedBoundingBox(hostView);

            XYZ p1 = XYZ.Zero;
            XYZ p2 = XYZ.Zero;
            // Edge cases compare one axis only, so the other axis of the offset stays zero; for
            // example, Left with box1.Min.X = 2 and box2.Min.X = 5 gives an offset of (-3, 0, 0).
            switch (alignmentType)
            {
                case AlignmentTypeT.Left:
                    p1 = new XYZ(box1.Min.X, 0,0);
                    p2 = new XYZ(box2.Min.X, 0,0);
                    break;
                case AlignmentTypeT.Right:
                    p1 = new XYZ(box1.Max.X, 0, 0);
                    p2 = new XYZ(box2.Max.X, 0, 0);
                    break;
                case AlignmentTypeT.Bottom:
                    p1 = new XYZ(0, box1.Min.Y, 0);
                    p2 = new XYZ(0, box2.Min.Y, 0);
                    break;
                case AlignmentTypeT.Top:
                    p1 = new XYZ(0, box1.Max.Y, 0);
                    p2 = new XYZ(0, box2.Max.Y, 0);
                    break;
                case AlignmentTypeT.Center:
                    p1 = new XYZ(box1.GetMidPoint().X, 0, 0);
                    p2 = new XYZ(box2.GetMidPoint().X, 0, 0);
                    break;
                case AlignmentTypeT.Middle:
                    p1 = new XYZ(0, box1.GetMidPoint().Y, 0);
                    p2 = new XYZ(0, box2.GetMidPoint().Y, 0);
                    break;
                
                // Base and any unknown value match the full midpoints, so the element moves on
                // every axis at once.
                case AlignmentTypeT.Base:
                default:
                    p1 = box1.GetMidPoint();
                    p2 = box2.GetMidPoint();
                    break;
            }
            // The difference runs from the moved element's feature to the reference's feature.
            var p3 = p1 - p2;


            return Transform.CreateTranslation(hostView.GetViewTransform().OfVector(p3)).OfPoint(referencePoint);
        }

        /// <summary>
        /// Uses the first non-null tag argument, checked in the order independent, area, room and
        /// space tag, and falls back to e2's mid-center point.
        /// </summary>
        private XYZ GetInsertionPoint(Element e2, View view, IndependentTag tg2, AreaTag atg2, RoomTag rtg2, SpaceTag stg2)
        {
            XYZ locPoint = null;
            if (tg2 != null)
            {
                locPoint = tg2.GetLocationPoint(view);
            }
            else if (atg2 != null)
            {
                locPoint = atg2.GetLocationPoint(view);
            }
            else if (rtg2 != null)
            {
                locPoint = rtg2.GetLocationPoint(view);
            }
            else if (stg2 != null)
            {
                locPoint = stg2.GetLocationPoint(view);
            }
            else
            {
                locPoint = e2.get_MidCenterPoint(view);
            }

            return locPoint;
        }

        /// <summary>
        /// Reports whether the first non-null argument has a leader; a text note counts when it has
        /// at least one leader, and the result is false when all arguments are null.
        /// </summary>
        private bool GetLeader(TextNote tx1, RoomTag rtg1, IndependentTag tg1,
                               SpaceTag stg1, AreaTag atg1)
        {
            if (tx1 != null)
            {
                return tx1.LeaderCount > 0;
            }
            if (rtg1 != null)
            {
                return rtg1.HasLeader;
            }
            if (tg1 != null)
            {
                return tg1.HasLeader;
            }
            if (stg1 != null)
            {
                return stg1.HasLeader;
            }
            if (atg1 != null)
            {
                return atg1.HasLeader;
            }
            return false;
        }
        /// <summary>
        /// Every non-null tag argument gets the same leader flag and then has its graphics
        /// refreshed.
        /// </summary>
        private void SetLeader(RoomTag rtg1, IndependentTag tg1, SpaceTag stg1, AreaTag atg1, bool leader)
        {
            if (rtg1 != null)
            {
                rtg1.HasLeader = leader;
                rtg1.UpdateGraphics(Doc);
            }
            if (tg1 != null)
            {
                tg1.HasLeader = leader;
                tg1.UpdateGraphics(Doc);
            }
            if (stg1 != null)
            {
                stg1.HasLeader = leader;
                stg1.UpdateGraphics(Doc);
            }
            if (atg1 != null)
            {
                atg1.HasLeader = leader;
                atg1.UpdateGraphics(Doc);
            }
        }

        /// <summary>
        /// Adds one leader of the given type with the given elbow and end, or removes all leaders;
        /// a null note is ignored.
        /// </summary>
        private void SetLeader(TextNote tx1, bool setLeader, XYZ leaderElbow, XYZ leaderEnd,
                               TextNoteLeaderTypes leaderType = TextNoteLeaderTypes.TNLT_STRAIGHT_L)
        {
            if (tx1 != null)
            {
                if (setLeader)
                {
                    var l = tx1.AddLeader(leaderType);
                    l.Elbow = leaderElbow;
                    l.End = leaderEnd;
                }
                else
                {
                    tx1.RemoveLeaders();
                }
                tx1.UpdateGraphics(Doc);
            }
        }
    }
}
