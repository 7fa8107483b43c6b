/*
 * A tag type and the category of the elements it can tag; named "family: type".
 */
using System;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Create.Tags.Models;

internal class FamilySymbolTagModel
{
  public FamilySymbolTagModel(FamilySymbol familySymbol, string familyName, Int64 taggableCategoryId, BuiltInCategory taggableBic)
  {
    FamilySymbol = familySymbol;
    FamilyName = familyName;
    TaggableCategoryId = taggableCategoryId;
    TaggableBic = taggableBic;
  }

  public FamilySymbol FamilySymbol { get; set; }

  public string FamilyName { get; set; }

  public Int64 TaggableCategoryId { get; set; }

  public BuiltInCategory TaggableBic { get; set; }

  public override string ToString() => FamilyName + ": " + FamilySymbol.Name;
}
