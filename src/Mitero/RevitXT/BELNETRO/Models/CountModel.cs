/*
 * Holds one count result: an identifier, the count, the element and host pairs behind it, a
 * formula, a target parameter name and whether the result goes to the host.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Reflection;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  internal class CountModel
  {
    //----- constructors -----

    public CountModel()
    {
      // Starts Elements as an empty list so callers can add pairs at once, though the setter can
      // still replace it.
      Elements = new List<ElementHostModel>();
    }

    //----- properties -----

    public int Identifier { get; set; }
    public int Count { get; set; }
    public List<ElementHostModel> Elements { get; set; }
    public string Formula { get; set; }
    public string ParameterName { get; set; }
    public bool ApplyToHost { get; set; }
  }
}
