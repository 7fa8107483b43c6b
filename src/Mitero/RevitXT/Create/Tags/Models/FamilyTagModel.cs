/*
 * A tag family and the category of the elements its tags can tag.
 */
using System;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Create.Tags.Models;

using Family = Autodesk.Revit.DB.Family;

internal class FamilyTagModel
{
  public FamilyTagModel(Family family, BuiltInCategory taggableBic)
  {
    Family = family;
    Name = family.Name;
    TaggableBic = taggableBic;
    TaggableCategoryId = (Int64)taggableBic;
  }

  public Family Family { get; set; }

  public string Name { get; set; }

  public Int64 TaggableCategoryId { get; set; }

  public BuiltInCategory TaggableBic { get; set; }
}
