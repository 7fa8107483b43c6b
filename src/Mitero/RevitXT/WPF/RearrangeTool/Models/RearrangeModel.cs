/*
 * Wraps one selected element for the tag arranging tool and captures its tag head position,
 * bounding box and box midpoint once, at construction. Only an independent tag whose bounding box
 * can be found ends up with IsValid set, and callers filter on that flag.
 */
using System.Reflection;
using Autodesk.Revit.DB;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.WPF.Properties;
using Newtonsoft.Json;

namespace Mitero.RevitXT.WPF.RearrangeTool.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class RearrangeModel
{
    public RearrangeModel(Element element)
    {
        IsValid = false;
        RvtElement = element;
        ITag = RvtElement as IndependentTag;
        if (ITag != null)
        {
            TagPosition = ITag.TagHeadPosition;
            BBox = ITag.get_BoundingBox(null);
            // If the model-wide box is null, the box in the document's active view is tried; if
            // both are null the model stays invalid.
            if (BBox == null)
                BBox = ITag.get_BoundingBox(ITag.Document.ActiveView);
            if (BBox != null)
            {
                MidPt = BBox.GetMidPoint();
                IsValid = true;
            }
        }
    }

    public RearrangeModel()
    {
    }

    public Element RvtElement { get; set; }
    public BoundingBoxXYZ BBox { get; set; }
    public XYZ TagPosition { get; set; }
    public XYZ MidPt { get; set; }
    public IndependentTag ITag { get; set; }
    public bool IsValid { get; set; }
}
