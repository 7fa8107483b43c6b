/*
 * Derives from RvtController with a UIApplication and overrides the settings, data, filter,
 * selection and execute hooks with empty bodies, so each of these calls through the base type does
 * nothing here.
 */
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Controllers;

namespace Mitero.RevitXT.BELNETRO.Controllers
{
  internal class CalculatedParameterContextController : RvtController
  {
    public CalculatedParameterContextController(UIApplication uiapp)
      : base(uiapp)
    {
    }

    public override void LoadSettings()
    {
    }

    public override void SaveSettings()
    {
    }

    public override void Execute()
    {
    }

    public override void ReadData()
    {
    }

    public override void SaveData()
    {
    }

    public override void FilterData(string filter)
    {
    }

    public override void CheckedToSelected(int i)
    {
    }
  }
}
