/*
 * Describes a parameter definition whose properties are set only by its constructors. It is either
 * a user-defined parameter, with a shared-parameter group, a ForgeTypeId data type and group, a
 * category and visibility, or a built-in Revit parameter named from its BuiltInParameter value.
 * The constructors leave the fields they do not take at their defaults. ToString returns Name.
 */
using Autodesk.Revit.DB;

namespace Mitero.RevitXT.Library;

public class Mitero_Parameter
{
    public bool IsBuiltin { get; private set; }
    public string Name { get; private set; }
    public string SharedParameterGroup { get; private set; }
    public BuiltInParameter Parameter { get; private set; }
    public ForgeTypeId Type { get; private set; }
    public ForgeTypeId Group { get; private set; }
    public BuiltInCategory Category { get; private set; }
    public bool Visible { get; private set; }
    public bool UserModifiable { get; private set; }

    public Mitero_Parameter(string name, string parameterGroup, ForgeTypeId type,
        BuiltInCategory cat, ForgeTypeId grp, bool visible)
    {
        Name = name;
        SharedParameterGroup = parameterGroup;
        Type = type;
        Category = cat;
        Group = grp;
        Visible = visible;
        IsBuiltin = false;
        // Callers of the shorter constructor get a parameter that users can modify.
        UserModifiable = true;
    }

    public Mitero_Parameter(string name, string parameterGroup, ForgeTypeId type,
        BuiltInCategory cat, ForgeTypeId grp, bool visible,
        bool userModifiable)
    {
        Name = name;
        SharedParameterGroup = parameterGroup;
        Type = type;
        Category = cat;
        Group = grp;
        Visible = visible;
        IsBuiltin = false;
        UserModifiable = userModifiable;
    }

    /// <summary>
    /// Only Name is set here, so Type and Group stay null, Category keeps its default value, and
    /// both Visible and UserModifiable are false.
    /// </summary>
    internal Mitero_Parameter(string name)
    {
        Name = name;
        IsBuiltin = false;
    }

    public Mitero_Parameter(BuiltInParameter builtinParam)
    {
        // Name is the enum member's identifier, so a value named ALL_MODEL_MARK gives the name
        // "ALL_MODEL_MARK". UserModifiable and Visible stay false.
        Name = builtinParam.ToString();
        Parameter = builtinParam;
        IsBuiltin = true;
    }

    public override string ToString()
    {
        return Name;
    }
}
