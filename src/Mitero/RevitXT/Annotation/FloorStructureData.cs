/*
 * Holds one named, layer-based structure of a Revit floor: the Floor element it belongs to, plus
 * an elevation and a thickness, all settable after construction.
 */
using System.Reflection;
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Annotation;

/// <summary>
/// Класс описывает структуру на основе слоёв пола
/// </summary>
[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
public class FloorStructureData
{
    public string Name { get; set; }
    public double Elevation { get; set; }
    public double Thickness { get; set; }
    public Floor Floor { get; set; }

    /// <summary>
    /// Stores the arguments as given, with no checks.
    /// </summary>
    public FloorStructureData(Floor floor, string name, double elevation, double thickness)
    {
        Floor = floor;
        Name = name;
        Elevation = elevation;
        Thickness = thickness;
    }
}
