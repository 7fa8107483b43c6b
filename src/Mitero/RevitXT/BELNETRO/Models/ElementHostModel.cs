/*
 * Pairs a Revit element with its host element; both stay null until the caller sets them.
 */
using Autodesk.Revit.DB;
using System.Reflection;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  public class ElementHostModel
  {
    //----- constructors -----

    public ElementHostModel() { }

    //----- PUBLIC PROPERTIES -----

    public Element RvtHost { get; set; }
    public Element RvtElement { get; set; }
  }
}
