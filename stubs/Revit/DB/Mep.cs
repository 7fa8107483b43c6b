/*
 * Stand-in for the Revit API MEP systems: pipes, ducts and family instances belong to the system
 * whose id the model file gives them ("SystemId"); their connectors lead to it.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class MEPSystem : Element
    {
        public ElementSet Elements
        {
            get
            {
                var set = new ElementSet();
                foreach (var e in Document.All.Where(e => MemberOf(e) == Id)) set.Insert(e);
                return set;
            }
        }

        internal static ElementId MemberOf(Element e)
        {
            return e is MEPCurve ? ((MEPCurve)e).SystemId : e is FamilyInstance ? ((FamilyInstance)e).SystemId : ElementId.InvalidElementId;
        }
    }

    public partial class MEPCurve : HostObject
    {
        internal ElementId SystemId { get; set; } = ElementId.InvalidElementId;
        public MEPSystem MEPSystem { get { return Document.GetElement(SystemId) as MEPSystem; } }
        /// <summary>
        /// This stub gives every pipe or duct a single connector, which only reports the curve's
        /// system. In Revit a pipe or duct has a connector at each end, each with its own position
        /// and connections.
        /// </summary>
        public ConnectorManager ConnectorManager { get { return new ConnectorManager(MEPSystem); } }
    }

    public partial class FamilyInstance
    {
        internal ElementId SystemId { get; set; } = ElementId.InvalidElementId;
        public MEPModel MEPModel { get { return SystemId == ElementId.InvalidElementId ? null : new MEPModel(Document.GetElement(SystemId) as MEPSystem); } }
    }

    public partial class MEPModel
    {
        private readonly MEPSystem _system;
        internal MEPModel(MEPSystem system) { _system = system; }
        public ConnectorManager ConnectorManager { get { return new ConnectorManager(_system); } }
        /// <summary>
        /// Gives at most one system: the one the instance belongs to, and only when that system is
        /// an electrical one. In Revit an instance can belong to several electrical systems, and
        /// all of them are returned.
        /// </summary>
        public ISet<Autodesk.Revit.DB.Electrical.ElectricalSystem> GetElectricalSystems()
        {
            var set = new HashSet<Autodesk.Revit.DB.Electrical.ElectricalSystem>();
            if (_system is Autodesk.Revit.DB.Electrical.ElectricalSystem) set.Add((Autodesk.Revit.DB.Electrical.ElectricalSystem)_system);
            return set;
        }
    }

    public partial class ConnectorManager
    {
        internal ConnectorManager(MEPSystem system) { Connectors = new ConnectorSet { new Connector(system) }; }
        public ConnectorSet Connectors { get; private set; }
    }

    public partial class ConnectorSet : List<Connector>
    {
        public int Size { get { return Count; } }
    }

    public partial class Connector
    {
        internal Connector(MEPSystem system) { MEPSystem = system; }
        public MEPSystem MEPSystem { get; private set; }
    }

    public partial class InsulationLiningBase : Element { }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public partial class PipingSystem : Autodesk.Revit.DB.MEPSystem { }
    public partial class PipeInsulation : Autodesk.Revit.DB.InsulationLiningBase { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public partial class MechanicalSystem : Autodesk.Revit.DB.MEPSystem { }
    public partial class DuctInsulation : Autodesk.Revit.DB.InsulationLiningBase { }
}

namespace Autodesk.Revit.DB
{
    internal class IntegerEqualsRule : FilterRule
    {
        private readonly ElementId _parameter;
        private readonly int _value;
        public IntegerEqualsRule(ElementId parameter, int value) { _parameter = parameter; _value = value; }
        internal override bool Passes(Element e) { return e.GetOrderedParameters().Any(p => p.Id == _parameter && p.StorageType == StorageType.Integer && p.AsInteger() == _value); }
    }

    public static partial class ParameterFilterRuleFactory
    {
        public static FilterRule CreateEqualsRule(ElementId parameter, int value) { return new IntegerEqualsRule(parameter, value); }
    }
}
