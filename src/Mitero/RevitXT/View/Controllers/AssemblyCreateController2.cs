#region

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library;
using Mitero.RevitXT.Library.Controllers;
using Mitero.RevitXT.Library.Data;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.View.Models;
using Mitero.RevitXT.Properties;
using Selection = Mitero.RevitXT.Library.Selection;
using Settings = Mitero.RevitXT.Properties.Settings;

#endregion

namespace Mitero.RevitXT.View.Controllers;

internal class AssemblyCreateController2 : RvtController
{
    private List<CategoryData2> Categories { get; set; }
    public List<AssemblyCreateModel2> ModelElements { get; set; }
    public UiAssemblyCreateModel2 UiModel { get; set; }
    public List<CategoryData2> CategoriesToInclude { get; set; }
    public string AssemblyName { get; private set; }
    public static AssemblyInstance AssemblyInst { get; private set; }

    /// <summary>
    ///     Documentation see <see cref="RvtController(UIApplication)" />
    ///     <param name="uiapp">see <see cref="UIApplication" /></param>
    /// </summary>
    public AssemblyCreateController2(UIApplication uiapp) : base(uiapp)
    {
        Categories = [];
        CategoriesToInclude = [];
        LoadSettings();
        ReadData();
    }
    /// <summary>
    /// Loads the last Ui settings
    /// </summary>
    public override void LoadSettings()
    {
        var uiModelJson = Settings.Default.UiAssemblyCreateModel2;
        UiModel = UiAssemblyCreateModel2.LoadJson(uiModelJson);
    }
    /// <summary>
    /// Saves the last Ui settings
    /// </summary>
    public override void SaveSettings()
    {
        var uiModelJson = UiModel.GetJson();
        Settings.Default.UiAssemblyCreateModel2 = uiModelJson;
        Settings.Default.Save();
    }
    public override void Execute() { }
    /// <summary>
    ///     Function creates a new <see cref="AssemblyInstance" /> from a model2 but DOESN'T update the element positions.
    ///     Should be called sequentially for every model.
    /// </summary>
    /// <param name="instance"></param>
    /// <param name="model"></param>
    /// <returns>
    ///     <see cref="AssemblyInstance" />
    /// </returns>
    public AssemblyInstance CreateAssembly(AssemblyCreateController2 instance, AssemblyCreateModel2 model)
    {
        AssemblyInstance assemblyInst = null;
        AssemblyInst = null;
        if (model.RvtElement.Category is null) return assemblyInst;
        using (var st = new MySubTransaction(Doc))
        {
            st.Start("Create Assembly");
            var includeIds =
                model.GetIdCollection(UiModel.IncludeHosted, UiModel.IncludeBoundingBox, UiModel.IncludedCategories, UiModel.GetOffset());
            if (UiModel.SelectOnly)
            {
                UiDoc.Selection.ClearSelection();
                UiDoc.Selection.Add(includeIds.ToList(), Doc);
            }
            else
            {
                var eId = includeIds.First();
                var label = Doc.GetElementFromDocument(eId).GetElementDescription();
                if (AssemblyInstance.AreElementsValidForAssembly(Doc, includeIds, ElementId.InvalidElementId))
                {
                    try
                    {
                        assemblyInst = AssemblyInstance.Create(Doc, includeIds, model.CategoryId);
                        assemblyInst.SetTransform(model.ElemTransform);
                        var assemblyNameParam = model.RvtElement.GetParameterByName(UiModel.FromParameter);
                        if (assemblyNameParam is not null)
                        {
                            string asmName = assemblyNameParam.ParseParameterValue()?.ToString();
                            if (!asmName.IsEmpty())
                            {
                                if (!Selection.GetFromModel(Doc, BuiltInCategory.OST_Assemblies)
                                              .Any(o => o.Name.IsEqualTo(asmName)))
                                {
                                    instance.AssemblyName = asmName;
                                    AssemblyInst = assemblyInst;
                                }
                                else
                                    Logs.Add(new LogModel($"Assembly {asmName} exists already.", LogLevel.Information));
                            }
                        }

                        assemblyInst.SetTransform(model.ElemTransform);
                    }
                    catch (Exception e)
                    {
                        Logs.Add(new LogModel(string.Format(e.Message.ConcatWith(" {0}"), eId.IntegerValueEx().ToString()),
                                              LogLevel.Error) { FailingElementId = eId });
                    }
                }
                else
                    Logs.Add(new LogModel(string.Format(Locale._T("Element was not valid for assembly: {0}"), label), LogLevel.Warning)
                                 { FailingElementId = eId });
            }

            st.Commit();
        }

        assemblyInst?.UpdateGraphics(Doc);
        return assemblyInst;
    }

    public void RenameAssembly()
    {
        var asm = AssemblyInst;
        if (asm is null) return;
        using (var t = new MySubTransaction(Doc))
        {
            t.Start($"Update Assembly Name");
            asm.AssemblyTypeName = AssemblyName;
            t.Commit();
        }
    }

    /// <summary>
    ///     Reads and analyses all settings in this model
    /// </summary>
    public override void ReadData()
    {
        var category = BuiltInCategory.OST_Furniture.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_GenericModel.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_CurtainWallPanels.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_StructuralColumns.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_StructuralFoundation.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_StructuralFraming.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_Walls.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_Parts.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_MechanicalEquipment.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_DuctTerminal.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_DuctFitting.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_DuctCurves.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_PipeFitting.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_LightingFixtures.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_ConduitFitting.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_Conduit.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_ElectricalFixtures.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_CableTray.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_CableTrayFitting.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        category = BuiltInCategory.OST_ElectricalEquipment.ToCategory(UiDoc);
        if (category != null) Categories.Add(new CategoryData2(category));
        Categories = Categories.OrderBy(m => m.CategoryNameProperty).ToList();
        var archiMCategories = CategoryModel.GetModelCategories().ToArray();
        foreach (Category cat in Doc.Settings.Categories)
            if (archiMCategories.Contains((long)cat.Id.GetHashCode()) &&
                !CategoriesToInclude.Any(cc => cc.CategoryObj.Id.GetHashCode() == cat.Id.GetHashCode()))
                CategoriesToInclude.Add(new CategoryData2(cat)
                {
                    CategoryTypeProperty = Locale._T("Architecture Model Categories"),
                    CategorySortingIndexProperty = 1
                });

        CategoriesToInclude = CategoriesToInclude.OrderBy(m => m.CategoryNameProperty).ToList();
        ModelElements = [];
        var assembMbrs = RvtSelection.GetElements(Doc);
        foreach (var o in assembMbrs)
        {
            if (o.Category is null)
            {
                Logs.Add(new LogModel(string.Format(Locale._T("Can not read category: {0}"), o.Id.ToString()),
                                      LogLevel.Information)
                             { FailingElementId = o.Id });
                continue;
            }

            var count = Categories.Where(c => c.CategoryObj.Id.GetHashCode() == o.Category.Id.GetHashCode()).Count();
            if (count > 0)
            {
                var md = new AssemblyCreateModel2(UiApp, o);
                if (md.AssemblyName.Length > 0)
                {
                    Logs.Add(new LogModel(string.Format(Locale._T("Element already part of assembly: {0}"), md.AssemblyName),
                                          LogLevel.Information) { FailingElementId = md.RvtElement.Id });
                    continue;
                }

                if (md.SkipInstance) continue;
                if (!AssemblyInstance.IsValidNamingCategory(Doc, md.CategoryId,
                                                            md.GetIdCollection(includeHosted: false, includeBoundingBox: false, null,
                                                                               UiModel.GetOffset())))
                    Logs.Add(new LogModel(string.Format(Locale._T("Invalid naming category: {0}"), o.Category.Name),
                                          LogLevel.Information) { FailingElementId = md.RvtElement.Id });
                if (md.ElemTransform is not null) ModelElements.Add(md);
                continue;
            }

            Logs.Add(new LogModel(string.Format(Locale._T("Can not create assembly from category: {0}"), o.Category.Name),
                                  LogLevel.Information) { FailingElementId = o.Id });
        }
    }
}
