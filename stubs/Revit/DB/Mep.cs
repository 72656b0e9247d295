// Stand-in for the Revit API MEP classes (Autodesk.Revit.DB.MEPCurve, Connector, ConnectorManager, MEPSystem,
// InsulationLiningBase; Mechanical.Duct, Plumbing.Pipe, Electrical.Conduit, ...). Connections are pairs of connectors
// kept with the document.
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// A duct, pipe, conduit or tray: its solid is its own "Profile", else a rectangle of its width and height or a
    /// 16-sided polygon of its diameter, along its location line. Connectors sit at the line's ends.
    /// </summary>
    public class MEPCurve : Element
    {
        private static readonly BuiltInParameter[] diameterParameters = new BuiltInParameter[] { BuiltInParameter.RBS_PIPE_OUTER_DIAMETER, BuiltInParameter.RBS_CONDUIT_OUTER_DIAM_PARAM, BuiltInParameter.RBS_CURVE_DIAMETER_PARAM };

        /// <summary>
        /// A missing width or height parameter gives 0 here, and so does a missing diameter below,
        /// whereas Revit throws when the curve's profile has no such dimension, as for the width of
        /// a round duct.
        /// </summary>
        public double Width => get_Parameter(BuiltInParameter.RBS_CURVE_WIDTH_PARAM)?.AsDouble() ?? 0;

        public double Height => get_Parameter(BuiltInParameter.RBS_CURVE_HEIGHT_PARAM)?.AsDouble() ?? 0;

        public double Diameter => diameterParameters.Select(x => get_Parameter(x)).FirstOrDefault(x => x != null)?.AsDouble() ?? 0;

        public ConnectorManager ConnectorManager => new ConnectorManager(this);

        public MEPSystem MEPSystem => Document.GetElement(IdOf("SystemId")) as MEPSystem;

        internal override JArray Profile
        {
            get
            {
                if (base.Profile != null)
                {
                    return base.Profile;
                }

                JArray loop = new JArray();
                if (diameterParameters.Any(x => get_Parameter(x) != null))
                {
                    for (int i = 0; i < 16; i++)
                    {
                        loop.Add(new JArray(Diameter / 2 * Math.Cos(i * Math.PI / 8), Diameter / 2 * Math.Sin(i * Math.PI / 8)));
                    }
                }
                else
                {
                    loop = new JArray(new JArray(-Width / 2, -Height / 2), new JArray(Width / 2, -Height / 2), new JArray(Width / 2, Height / 2), new JArray(-Width / 2, Height / 2));
                }

                return new JArray() { loop };
            }
        }

        internal virtual List<XYZ> ConnectorOrigins()
        {
            Curve curve = ((LocationCurve)Location).Curve;
            return new List<XYZ>() { curve.GetEndPoint(0), curve.GetEndPoint(1) };
        }
    }

    /// <summary>
    /// MEPSystem declares no members in this stub, unlike Revit's class, which offers, among
    /// others, the system's base equipment and its elements.
    /// </summary>
    public class MEPSystem : Element
    {
    }

    public class MEPModel
    {
        private readonly FamilyInstance familyInstance;

        internal MEPModel(FamilyInstance familyInstance)
        {
            this.familyInstance = familyInstance;
        }

        public ConnectorManager ConnectorManager => new ConnectorManager(familyInstance);
    }

    /// <summary>
    /// Insulation on the element named by "HostElementId", of the given "Thickness" (feet).
    /// </summary>
    public class InsulationLiningBase : Element
    {
        public ElementId HostElementId => IdOf("HostElementId");

        public double Thickness => (double?)Json["Thickness"] ?? 0;

        public static ICollection<ElementId> GetInsulationIds(Document document, ElementId elementId)
        {
            return document.Elements.OfType<InsulationLiningBase>().Where(x => x.HostElementId == elementId).Select(x => x.Id).ToList();
        }
    }

    public enum ConnectorType
    {
        Invalid = 0,
        End = 1,
        Curve = 2,
        Physical = 19,
        Logical = 128
    }

    public class ConnectorManager
    {
        internal ConnectorManager(Element owner)
        {
            Owner = owner;
        }

        public Element Owner { get; }

        /// <summary>
        /// An MEP curve's two end connectors, or those of the instance's family ("Connectors" with "Origin" in
        /// instance coordinates).
        /// </summary>
        public ConnectorSet Connectors
        {
            get
            {
                List<XYZ> origins;
                if (Owner is MEPCurve mEPCurve)
                {
                    origins = mEPCurve.ConnectorOrigins();
                }
                else
                {
                    Transform frame = Owner.Frame();
                    JArray connectors = (JArray)((FamilyInstance)Owner).Symbol.Family.Json["Connectors"];
                    origins = connectors.Select(x => frame.OfPoint(new XYZ(Owner.Evaluate(x["Origin"][0]), Owner.Evaluate(x["Origin"][1]), Owner.Evaluate(x["Origin"][2])))).ToList();
                }

                return new ConnectorSet(origins.Select((x, i) => new Connector(this, i, x)));
            }
        }

        public Connector Lookup(int index) => Connectors.FirstOrDefault(x => x.Id == index);
    }

    public class ConnectorSet : IEnumerable<Connector>
    {
        private readonly List<Connector> connectors;

        internal ConnectorSet(IEnumerable<Connector> connectors)
        {
            this.connectors = connectors.ToList();
        }

        public int Size => connectors.Count;

        public IEnumerator<Connector> GetEnumerator() => connectors.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Connector
    {
        internal Connector(ConnectorManager connectorManager, int id, XYZ origin)
        {
            ConnectorManager = connectorManager;
            Id = id;
            Origin = origin;
        }

        public ConnectorManager ConnectorManager { get; }

        public Element Owner => ConnectorManager.Owner;

        public int Id { get; }

        public XYZ Origin { get; }

        /// <summary>
        /// Every connector reports End in this stub, whereas Revit reports each connector's own
        /// type, such as Curve for a tap connector or Logical for a connector that is only assigned
        /// to a system.
        /// </summary>
        public ConnectorType ConnectorType => ConnectorType.End;

        private JArray Connections => (JArray)Owner.Document.State["Connections"];

        /// <summary>
        /// The connectors joined to this one.
        /// </summary>
        public ConnectorSet AllRefs
        {
            get
            {
                List<Connector> result = new List<Connector>();
                long id = Owner.Id.Value;
                foreach (JToken connection in Connections)
                {
                    for (int i = 0; i <= 2; i += 2)
                    {
                        if ((long)connection[i] == id && (int)connection[i + 1] == Id && Owner.Document.GetElement(new ElementId((long)connection[2 - i])) is Element element)
                        {
                            Connector connector = new ConnectorManager(element).Lookup((int)connection[3 - i]);
                            if (connector != null)
                            {
                                result.Add(connector);
                            }
                        }
                    }
                }

                return new ConnectorSet(result);
            }
        }

        public bool IsConnected => AllRefs.Size != 0;

        public bool IsConnectedTo(Connector connector) => AllRefs.Any(x => x.Owner.Id == connector.Owner.Id && x.Id == connector.Id);

        public void ConnectTo(Connector connector)
        {
            if (!IsConnectedTo(connector))
            {
                Connections.Add(new JArray(Owner.Id.Value, Id, connector.Owner.Id.Value, connector.Id));
            }
        }

        /// <summary>
        /// The system of the owner, or else of the nearest connected element that has one.
        /// </summary>
        public MEPSystem MEPSystem
        {
            get
            {
                HashSet<long> visited = new HashSet<long>();
                Queue<Element> queue = new Queue<Element>(new Element[] { Owner });
                while (queue.Count != 0)
                {
                    Element element = queue.Dequeue();
                    if (!visited.Add(element.Id.Value))
                    {
                        continue;
                    }

                    if ((element as MEPCurve)?.MEPSystem is MEPSystem mEPSystem)
                    {
                        return mEPSystem;
                    }

                    foreach (Connector connector in (element is MEPCurve ? new ConnectorManager(element) : (element as FamilyInstance)?.MEPModel?.ConnectorManager)?.Connectors ?? Enumerable.Empty<Connector>())
                    {
                        foreach (Connector connector_Ref in connector.AllRefs)
                        {
                            queue.Enqueue(connector_Ref.Owner);
                        }
                    }
                }

                return null;
            }
        }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Duct : MEPCurve
    {
    }

    public class MechanicalSystem : MEPSystem
    {
    }

    public class DuctInsulation : InsulationLiningBase
    {
    }
}

namespace Autodesk.Revit.DB.Plumbing
{
    public class Pipe : MEPCurve
    {
        public PipeSegment PipeSegment => Document.GetElement(IdOf("PipeSegmentId")) as PipeSegment;
    }

    public class PipeSegment : Element
    {
    }

    public class PipingSystem : MEPSystem
    {
    }

    public class PipeInsulation : InsulationLiningBase
    {
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public class Conduit : MEPCurve
    {
    }

    public class CableTray : MEPCurve
    {
    }
}
