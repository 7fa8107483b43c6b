/*
 * Holds the working state for a controller built on RvtController over NewModel items: a master
 * list, filtered and selected lists of the same item type, the member names a tree view shows and
 * groups by, and a UI model. Only the constructor gives any of these a value, and it sets only the
 * master list.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.AssemblyAdd.Models;

using Telerik.WinControls.Data;

namespace Mitero.RevitXT.View.AssemblyAdd.Controllers;

/// <summary>
/// The UIApplication is handed to the RvtController base constructor, which runs before the
/// constructor body creates the list below.
/// </summary>
internal class NewController : RvtController
{
    // Summary:
    //     Constructor of the controller.
    //
    // Parameters:
    //   uiapp:
    //     UIApplication instance of RevitUI.
    public NewController(UIApplication uiapp) : base(uiapp)
    {
        // ModelElements starts as an empty list so callers can add to it at once;
        // FilteredElements, SelectedElements, both tree view strings and UiModel keep the default
        // null until assigned, so code that reads them must set them first or check for null.
        ModelElements = [];
    }

    /// <summary>
    /// Gets or sets the model elements.
    /// </summary>
    /// <value>
    /// The model elements.
    /// </value>
    public List<NewModel> ModelElements { get; set; }


    /// <summary>
    /// Gets or sets the filtered elements.
    /// </summary>
    /// <value>
    /// The filtered elements.
    /// </value>
    public List<NewModel> FilteredElements { get; set; }

    /// <summary>
    /// Gets or sets the selected elements.
    /// </summary>
    /// <value>
    /// The selected elements.
    /// </value>
    public List<NewModel> SelectedElements { get; set; }

    /// <summary>
    /// Gets or sets the display members.
    /// </summary>
    /// <value>
    /// The display members.
    /// </value>
    public string TreeViewDisplayMembers { get; set; }

    /// <summary>
    /// Gets or sets the grouping members.
    /// </summary>
    /// <value>
    /// The grouping members.
    /// </value>
    public string TreeViewGroupingMembers { get; set; }

    /// <summary>
    /// Gets or sets the UI model.
    /// </summary>
    /// <value>
    /// The UI model.
    /// </value>
    public UiNewModel UiModel { get; set; }

    // Summary:
    //     Method which obtains the stored setting related to the command.
    public override void LoadSettings()
    {

    }

    //
    // Summary:
    //     Method which stores the command data for a further execution.
    public override void SaveSettings()
    {

    }

    // Summary:
    //     Main execution method.
    public override void Execute()
    {


    }

    // Summary:
    //     Check check box.
    //
    // Parameters:
    //   i:
    //     Index of current check box.
    public override void CheckedToSelected(int i)
    {

    }

    // Summary:
    //     Read associated data.
    public override void ReadData()
    {

    }

    // Summary:
    //     Save associated data.
    public override void SaveData()
    {

    }

    //
    // Summary:
    //     Check check boxes by filter search.
    //
    // Parameters:
    //   filter:
    //     Filter text.
    public override void FilterData(string filter)
    {

    }
}
