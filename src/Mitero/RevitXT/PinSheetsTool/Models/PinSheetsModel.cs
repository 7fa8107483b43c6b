/*
 * Wraps one Revit element together with display strings and the path and file name of the document
 * that owns it.
 */
using Autodesk.Revit.DB;
using Newtonsoft.Json;
using System.IO;
using System.Reflection;

#nullable disable
namespace Mitero.RevitXT.PinSheetsTool.Models;

/// <summary>
/// Under opt-in serialization a member is written to JSON only if it is marked with a JsonProperty
/// attribute.
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
[JsonObject(MemberSerialization.OptIn)]
internal class PinSheetsModel
{
  public const string NAME_PROPERTY = "Name";
  public const string NUMBER_PROPERTY = "Number";
  public const string LEVEL_PROPERTY = "Level";
  public const string DESCRIPTION_PROPERTY = "Description";
  public const string PATH_NAME_PROPERTY = "PathName";
  public const string FILE_NAME_PROPERTY = "FileName";

  public Element RvtElement { get; set; }

  public string Name { get; set; }

  public string Number { get; set; }

  public string Level { get; set; }

  /// <summary>
  /// For example, Number "A101" and Name "Ground Plan" give "A101 Ground Plan". If both are null,
  /// the result is a single space.
  /// </summary>
  public string Description => $"{this.Number} {this.Name}";

  public string PathName { get; set; }

  public string FileName { get; set; }

  /// <summary>
  /// The path comes from the element's own document. Path.GetFileName keeps only the last segment,
  /// so "C:\Projects\Tower.rvt" yields "Tower.rvt".
  /// </summary>
  public PinSheetsModel(Element element)
  {
    this.RvtElement = element;
    this.PathName = this.RvtElement.Document.PathName;
    this.FileName = Path.GetFileName(this.PathName);
  }

  /// <summary>
  /// Leaves RvtElement, PathName and FileName null.
  /// </summary>
  public PinSheetsModel()
  {
  }
}
