using Autodesk.Revit.DB;
namespace Mitero.RevitXT.Annotation;

/// <summary>
/// A view (or a view-type heading when ViewElement is null) offered in the material legend's view list.
/// </summary>
public class MaterialLegend
{
	public string Name { get; set; }

	public Autodesk.Revit.DB.View ViewElement { get; set; }
}
