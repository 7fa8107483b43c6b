/*
 * Wraps one Revit element for assembly creation. The constructor records the element's category,
 * its assembly name, whether it should be skipped, and a placement transform. For a Part, it
 * follows the chain of source elements down to the first element that is not a Part, and that
 * element's instance transform or straight wall line gives ElemTransform. GetIdCollection later
 * turns the wrapped element, and optionally its hosted elements, into an id set.
 */
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.View.Models
{
    [Obfuscation(Feature = "renaming", ApplyToMembers = true)]
    internal class AssemblyCreateModel
    {
        public const string NAME_PROPERTY = "Name";
        public const string NUMBER_PROPERTY = "Number";
        public const string DESCRIPTION_PROPERTY = "Description";

        private UIApplication _uiapp;

        public Element RvtElement { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public ElementId CategoryId { get; set; }

        /// <summary>
        /// Get or set Transform of NOT part instance
        /// </summary>
        public Transform ElemTransform { get; set; }

        public string Description
        {
            // Joins number and name with one space, so Number "A1" and Name "Door" give "A1 Door".
            get { return $"{Number} {Name}"; }
        }

        /// <summary>
        /// Get or set true if instance exclided from assembly
        /// </summary>
        public bool SkipInstance { get; set; }

        public string AssemblyName { get; set; }

        public AssemblyCreateModel(UIApplication uiapp, Element element)
        {
            SkipInstance = false;

            _uiapp = uiapp;
            RvtElement = element;

            ElemTransform = null;

            if (RvtElement.Category != null)
            {
                CategoryId = RvtElement.Category.Id;
            }
            else
            {
                // Elements without a category get InvalidElementId, so CategoryId is always
                // assigned.
                CategoryId = ElementId.InvalidElementId;
            }


            AssemblyName = string.Empty;

            Parameter pAssemblyName = RvtElement.get_Parameter(BuiltInParameter.ASSEMBLY_NAME);
            if (pAssemblyName != null)
            {
                AssemblyName = pAssemblyName.ParseParameter(RvtElement);
            }

            Element paramElem = RvtElement;

            if (RvtElement is Part instPart)
            {
                // Parts excluded in the model start out skipped, but the curtain panel check at
                // the end of the constructor can still overwrite this value.
                SkipInstance = instPart.Excluded;

                // Each pass moves to the element that the first source id's host id points at, and
                // repeats while that element is itself a Part. Parts made from other parts
                // therefore resolve to the underlying element.
                while (instPart != null)
                {
                    foreach (LinkElementId linkElemId in instPart.GetSourceElementIds())
                    {
                        ElementId hostElemId = linkElemId.HostElementId;
                        paramElem = RvtElement.Document.GetById(hostElemId);

                        break;
                    }

                    instPart = paramElem as Part;
                }
            }

            if (paramElem is Instance instance)
            {
                ElemTransform = instance.GetTransform();
            }
            else if (paramElem is Wall wallObj)
            {
                if (wallObj.Location is LocationCurve locCurve)
                {
                    if (locCurve.Curve is Line lineObj)
                    {
                        XYZ ptS = lineObj.GetStartPoint();
                        XYZ ptE = lineObj.GetLastPoint();

                        Library.Geometry.CreateModelLine(RvtElement.Document, ptS, ptE);

                        // Angle from the X axis to the wall direction, measured about Z; a wall
                        // from (0,0,0) to (0,10,0) gives π/2.
                        double rotAngle = XYZ.BasisX.AngleOnPlaneTo(ptE - ptS, XYZ.BasisZ);
                        Transform rotTrans = Transform.CreateRotationAtPoint(XYZ.BasisZ, rotAngle, XYZ.Zero);
                        Transform moveTrans = Transform.CreateTranslation(ptS);

                        // The rotation is applied first and the move second, so the local X axis
                        // runs along the wall, starting at its start point.
                        ElemTransform = moveTrans.Multiply(rotTrans);
                    }
                }
            }


            // Curtain panels whose computed area compares equal to zero are skipped, and this
            // replaces any value set earlier from the Part's exclusion.
            if (RvtElement.Category != null && RvtElement.Category.ToBuiltinCategory() == BuiltInCategory.OST_CurtainWallPanels)
            {
                double panelArea = System.Convert.ToDouble(RvtElement.ParseParameter(BuiltInParameter.HOST_AREA_COMPUTED));
                this.SkipInstance = panelArea.EQ(0);
            }

        }

        public AssemblyCreateModel()
        {
        }

        public ICollection<ElementId> GetIdCollection(bool addHostedElements)
        {
            ICollection<Element> hostedElem = Selection.GetHosted(_uiapp, new List<Element>(){RvtElement});
            // Uses the collection returned for the current selection and empties it before filling
            // it with this element's id.
            ICollection<ElementId> selectElemIdCollection = _uiapp.ActiveUIDocument.Selection.GetElementIds();
            selectElemIdCollection.Clear();
            selectElemIdCollection.Add(this.RvtElement.Id);
            // Hosted elements are gathered above whatever the flag is, but they are only added
            // when it is true.
            if (addHostedElements)
            {
                foreach (Element hostedId in hostedElem)
                {
                    selectElemIdCollection.Add(hostedId.Id);
                }
            }

            return selectElemIdCollection;
        }
    }
}
