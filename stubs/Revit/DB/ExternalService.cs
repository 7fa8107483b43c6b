/*
 * Stand-in for the Revit API external services: servers registered with a service and the set
 * of active ones. DirectContext3D servers draw into Revit's views; no renderer stands behind
 * the stand-in, so they are kept and never asked to draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.ExternalService
{
    public interface IExternalServer
    {
        Guid GetServerId();
        ExternalServiceId GetServiceId();
        string GetName();
    }

    public partial class ExternalServiceId
    {
        internal ExternalServiceId(Guid guid) { Guid = guid; }
        public Guid Guid { get; private set; }
    }

    public static partial class ExternalServices
    {
        public static partial class BuiltInExternalServices
        {
            public static ExternalServiceId DirectContext3DService { get; } = new ExternalServiceId(new Guid("0c5d4d5b-2c52-4b6b-9f2e-7a1d3c3e0d3a"));
        }
    }

    public partial class ExternalService
    {
        private readonly Dictionary<Guid, IExternalServer> _servers = new Dictionary<Guid, IExternalServer>();
        public void AddServer(IExternalServer server) { _servers[server.GetServerId()] = server; }
        public void RemoveServer(Guid id) { _servers.Remove(id); }
        public IExternalServer GetServer(Guid id) { IExternalServer s; return _servers.TryGetValue(id, out s) ? s : null; }
        public IList<Guid> GetRegisteredServerIds() { return _servers.Keys.ToList(); }
    }

    public partial class MultiServerService : ExternalService
    {
        private List<Guid> _active = new List<Guid>();
        public IList<Guid> GetActiveServerIds() { return _active.ToList(); }
        /// <summary>
        /// The ids are kept as given, even ids of no registered server, while Revit rejects an id
        /// that is not registered with the service.
        /// </summary>
        public void SetActiveServers(IList<Guid> ids) { _active = ids.ToList(); }
    }

    public static partial class ExternalServiceRegistry
    {
        private static readonly Dictionary<Guid, ExternalService> Services = new Dictionary<Guid, ExternalService>();

        public static ExternalService GetService(ExternalServiceId id)
        {
            lock (Services)
            {
                ExternalService s;
                if (!Services.TryGetValue(id.Guid, out s)) Services[id.Guid] = s = new MultiServerService();
                return s;
            }
        }
    }
}

namespace Autodesk.Revit.DB.DirectContext3D
{
    public interface IDirectContext3DServer : Autodesk.Revit.DB.ExternalService.IExternalServer
    {
    }
}
