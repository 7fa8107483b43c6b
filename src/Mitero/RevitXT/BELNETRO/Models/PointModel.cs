/*
 * Holds a Revit XYZ point with a name, set through either constructor, and reads one coordinate by
 * its axis letter.
 */
using Autodesk.Revit.DB;
using Mitero.Library;
using System.Reflection;
using Newtonsoft.Json;
using Mitero.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  internal class PointModel
  {
    //----- constructors -----

    public PointModel(XYZ point, string name)
    {
      Point = point;
      Name = name;
    }

    public PointModel() { }

    //----- properties -----

    public XYZ Point { get; set; }
    public string Name { get; set; }

    //----- local functions -----

    internal double GetValue(string p)
    {
      // Returns X, Y or Z when p matches "X", "Y" or "Z" through IsEqualTo, and 0 for any other
      // letter. Point must be set.
      var ret = 0.0;
      if (p.IsEqualTo(@"X")) ret = Point.X;
      else if (p.IsEqualTo(@"Y")) ret = Point.Y;
      else if (p.IsEqualTo(@"Z")) ret = Point.Z;
      return ret;
    }
  }
}
