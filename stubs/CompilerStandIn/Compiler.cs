// Stand-in for the outside script compiler reached through COM. COM objects can't be created on this
// machine, so this managed object plays the compiler's side of the connection points: it hands out one
// point per events interface, keeps each advised sink under a cookie, and delivers compiler messages to
// every sink still advised.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using ObdaLia;

namespace CompilerStandIn
{
    public class Compiler : IConnectionPointContainer
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();

        public Compiler()
        {
            foreach (Type events in new[] { typeof(_IExCompilerCoreEvents), typeof(_IExProjectCompilerEvents) })
            {
                points[events.GUID] = new ConnectionPoint(this, events.GUID);
            }
        }

        /// <summary>Sinks advised on the events interface <paramref name="events"/>.</summary>
        public int SinkCount(Type events)
        {
            return points[events.GUID].Sinks.Count;
        }

        /// <summary>The core compiler reports a message to every advised sink.</summary>
        public void FireCompilerMessage(int messageType, int messageParam, string message)
        {
            foreach (object sink in points[typeof(_IExCompilerCoreEvents).GUID].Sinks.Values)
            {
                ((_IExCompilerCoreEvents)sink).OnCompilerMessage(messageType, messageParam, message);
            }
        }

        /// <summary>The project compiler reports a message to every advised sink.</summary>
        public void FireProjectMessage(int moduleId, int lineNum, int errorId, int messageProp, string moduleName, string compilerMessage)
        {
            foreach (object sink in points[typeof(_IExProjectCompilerEvents).GUID].Sinks.Values)
            {
                ((_IExProjectCompilerEvents)sink).OnCompilerMessage(moduleId, lineNum, errorId, messageProp, moduleName, compilerMessage);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ConnectionPoint point;
            if (!points.TryGetValue(riid, out point))
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        private sealed class ConnectionPoint : IConnectionPoint
        {
            private readonly IConnectionPointContainer container;
            private readonly Guid iid;
            private int nextCookie = 1;
            internal readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();

            internal ConnectionPoint(IConnectionPointContainer container, Guid iid)
            {
                this.container = container;
                this.iid = iid;
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = iid;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = container;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = nextCookie++;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!Sinks.Remove(dwCookie))
                {
                    throw new COMException("Unknown cookie " + dwCookie, CONNECT_E_NOCONNECTION);
                }
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }
    }
}
