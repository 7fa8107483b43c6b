using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Mitero.RevitXT.Create.Tags.Models;

using View = Autodesk.Revit.DB.View;

public static class YbUtil
{
  /// <summary>
  /// Return all plan views maintained by the current document
  /// that can be printed, i.e. all but the templates.
  /// </summary>
  public static IEnumerable<View> FindAllViewsThatCanDisplayElements(Document doc)
  {
    var filter = new ElementMulticlassFilter(
      new List<Type> {
      typeof( ViewPlan )
    });

    return new FilteredElementCollector(doc)
      .WherePasses(filter)
      .Cast<View>()
      .Where(v =>
          !v.IsTemplate
          && v.CanBePrinted);
  }
}
