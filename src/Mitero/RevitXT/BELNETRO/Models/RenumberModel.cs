/*
 * Turns an element's bounding box into up to three sort keys A, B and C, chosen by a method string
 * such as "Y-X-Z" or "Y,X,Z". The constructor takes the box's midpoint X and Y and its bottom Z.
 * It splits the method on commas when it has any, otherwise on hyphens. Each of the first three
 * parts then maps to a rounded, possibly negated coordinate.
 */
using Autodesk.Revit.DB;
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  [JsonObject(MemberSerialization.OptIn)]
  internal class RenumberModel
  {
    // reference values for ordering
    private const int RENUMBER_ROUND = 4;

    private double _x;
    private double _y;
    private double _z;

    //----- constructors -----

    public RenumberModel(Element element, string method)
    {
      RvtElement = element;
      Id = RvtElement.Id.GetHashCode();

      var bb = RvtElement.get_BoundingBox(null);
      // Without a bounding box A, B and C all stay 0.
      if (bb != null)
      {
        var mp = bb.GetMidPoint();
        _x = mp.X;
        _y = mp.Y;
        _z = bb.Min.Z;

        if (method.Contains(@","))
        {
          var split = method.Split(",");
          if (split != null)
          {
            A = GetValueFromMethod(0, split);
            B = GetValueFromMethod(1, split);
            C = GetValueFromMethod(2, split);
          }
        }
        else
        {
          // A hyphen split cannot carry a sign: "-X-Y" gives parts "", "X" and "Y", so A is 0;
          // negated axes need commas, as in "Y,-X", where B becomes minus the X value.
          var split = method.Split("-");
          if (split != null)
          {
            A = GetValueFromMethod(0, split);
            B = GetValueFromMethod(1, split);
            C = GetValueFromMethod(2, split);
          }
        }
      }
    }

    public RenumberModel() { }

    //----- properties -----

    public Element RvtElement { get; set; }
    public int Id { get; set; }
    public double A { get; set; }
    public double B { get; set; }
    public double C { get; set; }
    public Parameter Parameter { get; set; }

    //----- local functions -----

    private double GetValueFromMethod(int index, string[] split)
    {
      // A missing or unrecognised part gives 0, so "Y-X" leaves C at 0; kept values are rounded to
      // four decimals, for example 12.34567 becomes 12.3457.
      if (split.Count() >= index + 1)
      {
        if (split[index].IsEqualTo(@"X")) return Math.Round(_x, RENUMBER_ROUND);
        if (split[index].IsEqualTo(@"-X")) return Math.Round(-1.0 * _x, RENUMBER_ROUND);
        if (split[index].IsEqualTo(@"Y")) return Math.Round(_y, RENUMBER_ROUND);
        if (split[index].IsEqualTo(@"-Y")) return Math.Round(-1.0 * _y, RENUMBER_ROUND);
        if (split[index].IsEqualTo(@"Z")) return Math.Round(_z, RENUMBER_ROUND);
        if (split[index].IsEqualTo(@"-Z")) return Math.Round(-1.0 * _z, RENUMBER_ROUND);
      }
      return 0.0;
    }
  }
}
