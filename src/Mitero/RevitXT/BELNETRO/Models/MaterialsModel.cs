/*
 * Keeps the given Revit Material in a private field and exposes a settable Name, which neither
 * constructor assigns, so it stays null until set.
 */
using Autodesk.Revit.DB;
using System.Reflection;

namespace Mitero.RevitXT.BELNETRO.Models
{
  [Obfuscation(Exclude = false, Feature = "renaming", ApplyToMembers = true)]
  internal class MaterialsModel
  {
    //----- constructors -----

    internal MaterialsModel(Material material)
    {
      _material = material;
    }

    internal MaterialsModel()
    {
    }

    //----- PUBLIC PROPERTIES -----

    public string Name { get; set; }

    //----- MEMBER VARIABLES AND LOCAL FUNCTIONS -----

    private Material _material;
  }
}
