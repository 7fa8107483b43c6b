/*
 * Wraps one Revit element for the visibility commands. Through as-casts it keeps the element as a
 * Rebar or as a FabricSheet, with the other reference null, and IsRebar records which one it is.
 * The owning document's path and file name are copied when the model is built. Name, Number and
 * Level are assigned only from outside.
 */
using System.IO;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Newtonsoft.Json;

namespace Mitero.RevitXT.Structure.Models;

[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class RebarVisibilityModel
{
    public const string NAME_PROPERTY = "Name";
    public const string NUMBER_PROPERTY = "Number";
    public const string LEVEL_PROPERTY = "Level";
    public const string DESCRIPTION_PROPERTY = "Description";
    public const string PATH_NAME_PROPERTY = "PathName";
    public const string FILE_NAME_PROPERTY = "FileName";

    public RebarVisibilityModel(Element element)
    {
        this.RvtElement = element;
        this.RvtRebar   = element as Rebar;
        this.RvtFabric  = element as FabricSheet;
        this.IsRebar    = this.RvtRebar != null;

        this.PathName    = this.RvtElement.Document.PathName;
        this.FileName    = Path.GetFileName(this.PathName);
    }

    /// <summary>
    /// Leaves every reference property null and IsRebar false.
    /// </summary>
    public RebarVisibilityModel()
    {
    }

    public Element RvtElement { get; set; }

    public Rebar RvtRebar { get; set; }

    public FabricSheet RvtFabric { get; set; }

    public string Name { get; set; }

    public string Number { get; set; }

    public string Level { get; set; }

    /// <summary>
    /// Joins Number and Name with a space, so Number "12" and Name "Bar" give "12 Bar"; null parts
    /// format as nothing.
    /// </summary>
    public string Description => string.Format("{0} {1}", this.Number, this.Name);

    public string PathName { get; set; }

    public string FileName { get; set; }

    public bool IsRebar { get; set; }
}
