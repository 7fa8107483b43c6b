/*
 * Gathers the reinforcement to act on as soon as it is built: the constructor calls ReadData,
 * which adds one model per bar and per fabric sheet. Execute then sets each bar's unobscured flag
 * in the active view when Method is MakeObscured or MakeUnobscured, and its solid display in a 3D
 * view when Method is MakeSolid or MakeWireframe. Dialog settings go to and from
 * the application settings as UiModel JSON. LoadSettings, or an assignment to UiModel, must come
 * before SaveSettings, because UiModel is null until then.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Properties;
using Settings = Mitero.RevitXT.Properties.Settings;
using Mitero.RevitXT.Structure.Models;

namespace Mitero.RevitXT.Structure.Controllers;

internal class RebarVisibilityController : RvtController
{
    // Summary:
    //     Constructor of the controller.
    //
    // Parameters:
    //   uiapp:
    //     UIApplication instance of RevitUI.
    public RebarVisibilityController(UIApplication uiapp) : base(uiapp)
    {
        // The list must exist before ReadData runs, since ReadData only appends to it.
        this.ModelElements = new List<RebarVisibilityModel>();

        this.ReadData();
    }

    /// <summary>
    /// Gets or sets the model elements.
    /// </summary>
    /// <value>
    /// The model elements.
    /// </value>
    public List<RebarVisibilityModel> ModelElements { get; set; }

    /// <summary>
    /// Gets or sets the UI model.
    /// </summary>
    /// <value>
    /// The UI model.
    /// </value>
    public UiRebarVisibilityModel UiModel { get; set; }
    
    /// <summary>
    /// Gets or sets the visibility method.
    /// </summary>
    /// <value>
    /// The visibility method.
    /// </value>
    public VisibilityMethod Method { get; set; }

    // Summary:
    //     Method which obtains the stored setting related to the command.
    public override void LoadSettings()
    {
        string settingJson = Settings.Default.UiRebarVisibilityModel;
        this.UiModel = UiRebarVisibilityModel.LoadJson(settingJson);
    }

    // Summary:
    //     Method which stores the command data for a further execution.
    public override void SaveSettings()
    {
        string settingsJson = this.UiModel.GetJson();
        Settings.Default.UiRebarVisibilityModel = settingsJson;
        // Saving persists the new JSON, so the next LoadSettings reads it back.
        Settings.Default.Save();
    }

    // Summary:
    //     Main execution method.
    public override void Execute()
    {
        if ((this.Method == VisibilityMethod.MakeObscured) || (this.Method == VisibilityMethod.MakeUnobscured))
        {
            // The target flag is true only for MakeUnobscured. For MakeObscured it is false, so a
            // bar that is currently unobscured gets SetUnobscuredInView(view, false), and a bar
            // that is already obscured is skipped by the check below.
            var unobscured = this.Method == VisibilityMethod.MakeUnobscured;

            foreach (var model in this.ModelElements)
            {
                // Fabric sheets stay in the list but are skipped here, because only Rebar models
                // have a non-null RvtRebar.
                if (!model.IsRebar) continue;

                // Do not assign if same value
                if (model.RvtRebar.IsUnobscuredInView(this.ActiveView) != unobscured)
                    model.RvtRebar.SetUnobscuredInView(this.ActiveView, unobscured);
            }
        }
        else if (this.ActiveView is View3D view3D)
        {
            // Solid or wireframe display exists only in 3D views.
            var solid = this.Method == VisibilityMethod.MakeSolid;

            foreach (var model in this.ModelElements)
            {
                if (model.IsRebar && model.RvtRebar.IsSolidInView(view3D) != solid)
                    model.RvtRebar.SetSolidInView(view3D, solid);
            }
        }
    }

    // Summary:
    //     Read associated data.
    public override void ReadData()
    {
        // Bars are collected first and fabric sheets second, so models for bars always come before
        // models for sheets in ModelElements.
        var rebars = this.RvtSelection.GetElementsOrAll(this.Doc, BuiltInCategory.OST_Rebar);
        foreach (var element in rebars)
        {
            // Null entries are dropped because the model constructor reads element.Document and
            // would throw on null.
            if (element != null)
            {
                this.ModelElements.Add(new RebarVisibilityModel(element));
            }
        }

        // Fabric sheets
        var fabrics = this.RvtSelection.GetElementsOrAll(this.Doc, BuiltInCategory.OST_FabricReinforcement);
        foreach (var element in fabrics)
        {
            if (element != null)
            {
                this.ModelElements.Add(new RebarVisibilityModel(element));
            }
        }
    }
}
