/*
 * Stand-in for the Revit API: the members that the BELNETRO tools (002) call beyond the rest of
 * the stand-in (the old parameter groups, the options a family is saved with, family parameter
 * renames, and opening a model file as the active document).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public static partial class GroupTypeId
    {
        public static ForgeTypeId Data { get { return new ForgeTypeId("group:data"); } }
    }

    public static partial class ParameterUtils
    {
        public static ForgeTypeId GetParameterGroupTypeId(BuiltInParameterGroup group)
        {
            switch (group)
            {
                case BuiltInParameterGroup.PG_DATA: return GroupTypeId.Data;
                case BuiltInParameterGroup.PG_IDENTITY_DATA: return GroupTypeId.IdentityData;
                default: throw new ArgumentException("Not a parameter group.", "group");
            }
        }
    }

    public partial class SaveOptions
    {
        public bool Compact { get; set; }
        public ElementId PreviewViewId { get; set; }
    }

    public partial class SaveAsOptions
    {
        public bool Compact { get; set; }
        public ElementId PreviewViewId { get; set; }
    }

    public partial class FamilyManager
    {
        public FamilyParameter get_Parameter(BuiltInParameter id)
        {
            return _parameters.FirstOrDefault(p => p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter == id);
        }

        public void RenameParameter(FamilyParameter p, string name)
        {
            _doc.RequireTransaction();
            if (p.IsShared || p.Definition is InternalDefinition && ((InternalDefinition)p.Definition).BuiltInParameter != BuiltInParameter.INVALID)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Only a family parameter can be renamed.");
            if (get_Parameter(name) != null) throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use.");
            foreach (var t in _types)
            {
                object v;
                if (t.Values.TryGetValue(p.Definition.Name, out v)) { t.Values.Remove(p.Definition.Name); t.Values[name] = v; }
            }
            p.Definition.Name = name;
        }
    }
}

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        /// <summary>Opens a model file (see ModelFile) and makes it the active document.</summary>
        public UIDocument OpenAndActivateDocument(string path)
        {
            ActiveUIDocument = new UIDocument(Application.OpenDocumentFile(path));
            return ActiveUIDocument;
        }
    }
}
