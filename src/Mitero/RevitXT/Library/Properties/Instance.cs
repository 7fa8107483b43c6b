/*
 * Wraps any Revit element and classifies it by casting it as a family symbol, an element type and
 * a family instance, while keeping the original element in Ent. The naming and id properties try
 * those views in a fixed order and fall back to the element's type through GetObjectType.
 * Parameter access is split into type-level and instance-level lists. The lookups by name or
 * definition search the type before the instance, so a type parameter wins over an instance
 * parameter of the same name.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Mitero.RevitXT.Library.Extensions;

namespace Mitero.RevitXT.Library.Properties
{
    public class Instance : IRevitObject
    {
        public bool IsInitialized { get; set; }

        public FamilyInstance Entity { get; set; }
        public Autodesk.Revit.DB.FamilySymbol FamilySymbolEntity { get; set; }
        public ElementType FamilyTypeEntity { get; set; }
        public Element Ent { get; set; }

        public bool IsSystemFamily { get; set; }


        public string CategoryName
        {
            get
            {
                if (Entity != null)
                    return Entity.Category.Name;
                return Ent.Category.Name;
            }
        }

        /// <summary>
        /// A FamilySymbol is also an ElementType, so types of either kind answer with their
        /// FamilyName. An instance uses its symbol's family, and any other element returns its own
        /// name.
        /// </summary>
        public string FamilyName
        {
            get
            {
                if (FamilyTypeEntity != null)
                {
                    return FamilyTypeEntity.FamilyName;
                }
                else if (Entity != null && Entity.Symbol != null)
                {
                    return Entity.Symbol.Family.Name;
                }

                return Ent.Name;
            }
        }

        public string FamilyType
        {
            get
            {
                // Types give their own name. Instances and other elements give the name of the
                // type returned by GetObjectType.
                if (FamilyTypeEntity != null)
                    return FamilyTypeEntity.Name;
                if (FamilySymbolEntity != null)
                    return FamilySymbolEntity.Family.Name;
                else if (Entity != null && Entity.Symbol != null)
                {
                    return Entity.GetObjectType().Name;
                }

                return Ent.GetObjectType().Name;
            }
        }

        public string FamilyAndType => Description;

        /// <summary>
        /// Joins the family and type names with a colon and a space; for example, "Fixed" and "36 x
        /// 48" give "Fixed: 36 x 48".
        /// </summary>
        public string Description => string.Format("{0}: {1}", FamilyName, FamilyType);

        public bool IsPanel
        {
            get
            {
                // Requires Entity to be set. The result is true only for one of two category ids
                // whose host is exactly a Wall, not a subclass, of curtain kind.
                return (Entity.Category.Id.IntegerValueEx() == -2000014 || Entity.Category.Id.IntegerValueEx() == -2000023)
                       && (Entity.Host != null && Entity.Host.GetType() == typeof(Wall)
                           && ((Wall)Entity.Host).WallType.Kind == WallKind.Curtain);
            }
        }

        public Autodesk.Revit.DB.FamilySymbol Symbol
        {
            get
            {
                // Anything other than a FamilyInstance, including a type, returns null here.
                if (IsSystemFamily) return null;
                return Entity.Symbol;
            }
        }

        public ElementId SymbolId
        {
            get
            {
                // A type element returns its own id. An instance returns the id of its symbol, and
                // any other element returns the id of the type that GetObjectType finds.
                if (FamilySymbolEntity != null)
                    return FamilySymbolEntity.Id;

                if (FamilyTypeEntity != null)
                    return FamilyTypeEntity.Id;

                if (!IsSystemFamily)
                    return Entity.Symbol.Id;

                return Ent.GetObjectType().Id;
            }
        }

        public Instance(Element e)
        {
            // A null element leaves IsInitialized false and every entity property null.
            // IsSystemFamily is true for every element that is not a FamilyInstance.
            if (e != null)
            {
                Ent = e as Element;
                FamilySymbolEntity = e as Autodesk.Revit.DB.FamilySymbol;
                FamilyTypeEntity = e as ElementType;

                Entity = e as FamilyInstance;
                IsInitialized = Ent != null;
                IsSystemFamily = Entity == null;

            }
        }

        public List<Parameter> GetSymbolParameters()
        {
            List<Parameter> ps = new List<Parameter>();

            if (FamilySymbolEntity != null)
            {
                Element element = FamilySymbolEntity as Element;
                if (element != null)
                {
                    AddParameters(element.GetVisibleParameters(), ref ps);
                }
            }
            else if (FamilyTypeEntity != null)
            {
                AddParameters(FamilyTypeEntity.GetVisibleParameters(), ref ps);
            }
            else
            {
                // An instance with a symbol reads the symbol's parameters. An instance without one
                // falls through to the type returned by GetObjectType.
                if (!IsSystemFamily && Entity != null && Entity.Symbol != null)
                {
                    AddParameters(Entity.Symbol.GetVisibleParameters(), ref ps);
                    return ps;
                }

                // An empty list is returned when the type has no visible-parameter collection.
                if (Ent.GetObjectType().GetVisibleParameters() == null) return ps;

                AddParameters(Ent.GetObjectType().GetVisibleParameters(), ref ps);
            }

            return ps;
        }
        public List<Parameter> GetInstanceParameters()
        {
            List<Parameter> ps = new List<Parameter>();

            // Both branches read the element's own parameters. An Instance built from null returns
            // an empty list.
            if (Entity != null)
            {
                AddParameters(Entity.GetVisibleParameters(), ref ps);
                return ps;
            }
            if (Ent != null)
            {
                AddParameters(Ent.GetVisibleParameters(), ref ps);
            }

            return ps;
        }

        public Parameter GetParameter(string paramName)
        {
            // The search order is the instance's symbol, then the element's type, then the
            // instance itself, then the element. The first non-null match is returned, or null if
            // none is found.
            Parameter p = null;
            if (Entity != null)
                p = Entity.Symbol.GetParameterByName(paramName);
            if (p == null)
                p = Ent.GetObjectType()?.GetParameterByName(paramName);
            if (Entity != null)
                if (p == null)
                    p = Entity.GetParameterByName(paramName);

            if (p == null)
                p = Ent.GetParameterByName(paramName);
            return p;
        }

        public Parameter GetParameter(Definition paramDefinition)
        {
            Parameter p = null;
            if (Entity != null)
                p = Entity.Symbol.get_Parameter(paramDefinition);
            if (p == null)
                p = Ent.GetObjectType()?.get_Parameter(paramDefinition);
            if (Entity != null)
                if (p == null)
                    p = Entity.get_Parameter(paramDefinition);
            if (p == null)
                p = Ent.get_Parameter(paramDefinition);
            return p;
        }
        private void AddParameters(IList<Parameter> parameters, ref List<Parameter> ps)
        {
            foreach (Parameter param in parameters)
            {
                // Null entries are skipped, so the returned list never holds a null parameter.
                if (param != null)
                {
                    ps.Add(param);
                }
            }
        }

        ~Instance()
        {
        }
    }
}
