// Stand-in for the Revit API (Autodesk.Revit.DB.Element, ElementId, Category, Location): every element keeps its data
// in one JSON object of the stand-in's file format; geometry, locations and parameters are read from it when asked.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public ElementId(long id)
        {
            Value = id;
        }

        public ElementId(BuiltInCategory builtInCategory) : this((long)builtInCategory)
        {
        }

        public ElementId(BuiltInParameter builtInParameter) : this((long)builtInParameter)
        {
        }

        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        public long Value { get; }

        public int IntegerValue => (int)Value;

        public bool Equals(ElementId other) => !(other is null) && other.Value == Value;

        public override bool Equals(object obj) => Equals(obj as ElementId);

        public override int GetHashCode() => Value.GetHashCode();

        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ElementId a, ElementId b) => !(a == b);

        public override string ToString() => Value.ToString();
    }

    public class Category
    {
        internal Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
        }

        public BuiltInCategory BuiltInCategory { get; }

        /// <summary>
        /// The Name below is built from the enum name. Revit instead gives the category's localized
        /// display name, which can differ: OST_DuctCurves reads "Duct Curves" here but "Ducts" in
        /// Revit.
        /// </summary>
        public ElementId Id => new ElementId(BuiltInCategory);

        /// <summary>
        /// The category's enum name without "OST_", split into words: "Structural Columns".
        /// </summary>
        public string Name => System.Text.RegularExpressions.Regex.Replace(BuiltInCategory.ToString().Replace("OST_", string.Empty), "(?<=[a-z])(?=[A-Z])", " ");
    }

    public class Categories
    {
        public Category this[BuiltInCategory builtInCategory] => new Category(builtInCategory);
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class CategorySet : IEnumerable<Category>
    {
        private readonly List<Category> categories = new List<Category>();

        public bool Contains(Category category) => category != null && categories.Exists(x => x.Id == category.Id);

        public bool Insert(Category category)
        {
            if (category == null || Contains(category))
            {
                return false;
            }

            categories.Add(category);
            return true;
        }

        public int Size => categories.Count;

        public IEnumerator<Category> GetEnumerator() => categories.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Element
    {
        internal JObject Json { get; set; }

        public Document Document { get; internal set; }

        public ElementId Id => new ElementId((long)Json["Id"]);

        /// <summary>
        /// Its own name, or else its type's name (as instances show).
        /// </summary>
        public virtual string Name
        {
            get
            {
                string name = (string)Json["Name"];
                if (name != null)
                {
                    return name;
                }

                ElementId typeId = GetTypeId();
                return typeId == ElementId.InvalidElementId || typeId == Id ? string.Empty : Document?.GetElement(typeId)?.Name ?? string.Empty;
            }

            set
            {
                // Any element can be renamed here without an open transaction. Revit throws when a
                // model is changed outside a transaction.
                Json["Name"] = value;
            }
        }

        /// <summary>
        /// The JSON's "Category", else the one that goes with the element's class.
        /// </summary>
        internal virtual BuiltInCategory BuiltInCategory
        {
            get
            {
                if (Json["Category"] != null && Enum.TryParse((string)Json["Category"], out BuiltInCategory result))
                {
                    return result;
                }

                return ClassCategories.TryGetValue(GetType().Name, out result) ? result : BuiltInCategory.INVALID;
            }
        }

        private static readonly Dictionary<string, BuiltInCategory> ClassCategories = new Dictionary<string, BuiltInCategory>()
        {
            { "Wall", BuiltInCategory.OST_Walls }, { "WallType", BuiltInCategory.OST_Walls }, { "Floor", BuiltInCategory.OST_Floors }, { "FloorType", BuiltInCategory.OST_Floors },
            { "Ceiling", BuiltInCategory.OST_Ceilings }, { "CeilingType", BuiltInCategory.OST_Ceilings }, { "RoofBase", BuiltInCategory.OST_Roofs }, { "RoofType", BuiltInCategory.OST_Roofs },
            { "Duct", BuiltInCategory.OST_DuctCurves }, { "Pipe", BuiltInCategory.OST_PipeCurves }, { "Conduit", BuiltInCategory.OST_Conduit }, { "CableTray", BuiltInCategory.OST_CableTray },
            { "MechanicalSystem", BuiltInCategory.OST_DuctSystem }, { "PipingSystem", BuiltInCategory.OST_PipingSystem }, { "DuctInsulation", BuiltInCategory.OST_DuctInsulations },
            { "PipeInsulation", BuiltInCategory.OST_PipeInsulations }, { "Level", BuiltInCategory.OST_Levels }, { "Material", BuiltInCategory.OST_Materials }, { "RevitLinkInstance", BuiltInCategory.OST_RvtLinks }
        };

        public Category Category => BuiltInCategory == BuiltInCategory.INVALID ? null : new Category(BuiltInCategory);

        public ElementId LevelId => IdOf("LevelId");

        public ElementId GetTypeId() => IdOf("TypeId");

        /// <summary>
        /// Any id is written, with no check that it names a type valid for this element and no
        /// transaction needed. The element keeps its id. Revit throws on a type the element cannot
        /// take and on a change made outside a transaction.
        /// </summary>
        public ElementId ChangeTypeId(ElementId typeId)
        {
            Json["TypeId"] = typeId.Value;
            return Id;
        }

        public bool IsValidObject => Document != null && Document.GetElement(Id) == this;

        public Location Location => Json["Point"] != null ? (Location)new LocationPoint(this) : Json["Curve"] != null ? new LocationCurve(this) : null;

        /// <summary>
        /// The options are ignored, and every face gets a Reference in GetSolid. In Revit the
        /// options choose detail level and view, and face references are only filled in when
        /// ComputeReferences is set.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            Solid solid = GetSolid();
            return solid == null ? null : new GeometryElement(new GeometryObject[] { solid });
        }

        /// <summary>
        /// The view is ignored, so the box is always the model box of the solid. In Revit a
        /// non-null view can give a different, view-specific box.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view)
        {
            Solid solid = GetSolid();
            return solid == null ? null : GeometryUtils.BoundingBox(solid.Vertices);
        }

        /// <summary>
        /// The face a face reference names (also a reference into a linked model, read in the link's coordinates).
        /// </summary>
        public GeometryObject GetGeometryObjectFromReference(Reference reference)
        {
            List<PlanarFace> faces = GetSolid()?.PlanarFaces;
            if (reference == null || faces == null || reference.FaceIndex < 0 || reference.FaceIndex >= faces.Count)
            {
                return null;
            }

            return faces[reference.FaceIndex];
        }

        /// <summary>
        /// The materials of the type's layers and of material parameters.
        /// </summary>
        public ICollection<ElementId> GetMaterialIds(bool returnPaintMaterials)
        {
            HashSet<ElementId> result = new HashSet<ElementId>();
            // With returnPaintMaterials true, this stub always gives an empty set. Revit then
            // returns the materials painted on the element's faces.
            if (!returnPaintMaterials)
            {
                (Document?.GetElement(GetTypeId()) as HostObjAttributes)?.GetCompoundStructure()?.GetLayers().ToList().ForEach(x => result.Add(x.MaterialId));
                foreach (JObject entry in ParameterEntries.Where(x => (string)x["StorageType"] == StorageType.ElementId.ToString()))
                {
                    if (Document?.GetElement(new ElementId((long?)entry["Value"] ?? -1)) is Material)
                    {
                        result.Add(new ElementId((long)entry["Value"]));
                    }
                }
            }

            result.Remove(ElementId.InvalidElementId);
            return result;
        }

        public Parameter LookupParameter(string name)
        {
            JObject entry = ParameterEntries.FirstOrDefault(x => (string)x["Name"] == name) ?? AddParameterEntry(ParameterDefinition(name, BuiltInParameter.INVALID));
            return entry == null ? null : new Parameter(this, entry);
        }

        public Parameter get_Parameter(BuiltInParameter builtInParameter)
        {
            if (builtInParameter == BuiltInParameter.SCHEDULE_BASE_LEVEL_PARAM)
            {
                builtInParameter = BuiltInParameter.FAMILY_BASE_LEVEL_PARAM;
            }
            else if (builtInParameter == BuiltInParameter.SCHEDULE_BASE_LEVEL_OFFSET_PARAM)
            {
                builtInParameter = BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM;
            }

            string name = builtInParameter.ToString();
            JObject entry = ParameterEntries.FirstOrDefault(x => (string)x["BuiltIn"] == name) ?? AddParameterEntry(ParameterDefinition(null, builtInParameter));
            if (entry != null)
            {
                return new Parameter(this, entry);
            }

            object value = ComputedValue(builtInParameter);
            if (value == null)
            {
                return null;
            }

            entry = new JObject() { ["Name"] = name, ["BuiltIn"] = name, ["StorageType"] = (value is string ? StorageType.String : StorageType.Double).ToString(), ["Value"] = JToken.FromObject(value), ["ReadOnly"] = true };
            return new Parameter(this, entry);
        }

        public ParameterSet Parameters => new ParameterSet(ParameterEntries.Select(x => new Parameter(this, x)));

        internal IEnumerable<JObject> ParameterEntries => (Json["Parameters"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();

        private JObject AddParameterEntry(JObject definition)
        {
            if (definition == null)
            {
                return null;
            }

            JObject entry = new JObject() { ["Name"] = definition["Name"], ["StorageType"] = definition["StorageType"] ?? StorageType.Double.ToString(), ["Value"] = definition["Value"] };
            foreach (string name in new string[] { "BuiltIn", "Guid", "ReadOnly" })
            {
                if (definition[name] != null)
                {
                    entry[name] = definition[name];
                }
            }

            if (!(Json["Parameters"] is JArray))
            {
                Json["Parameters"] = new JArray();
            }

            ((JArray)Json["Parameters"]).Add(entry);
            return entry;
        }

        /// <summary>
        /// The definition of a parameter the element has without storing it yet: family parameters and parameters
        /// bound to its category in the document.
        /// </summary>
        internal virtual JObject ParameterDefinition(string name, BuiltInParameter builtInParameter)
        {
            if (name != null)
            {
                return Document?.ParameterBindings.BoundDefinition(this, name);
            }

            // Every type has a manufacturer and a URL, every instance comments.
            bool text = this is ElementType ? builtInParameter == BuiltInParameter.ALL_MODEL_MANUFACTURER || builtInParameter == BuiltInParameter.ALL_MODEL_URL : builtInParameter == BuiltInParameter.ALL_MODEL_INSTANCE_COMMENTS;
            return text ? new JObject() { ["Name"] = builtInParameter.ToString(), ["BuiltIn"] = builtInParameter.ToString(), ["StorageType"] = StorageType.String.ToString() } : null;
        }

        /// <summary>
        /// Values Revit computes (read-only).
        /// </summary>
        internal virtual object ComputedValue(BuiltInParameter builtInParameter)
        {
            switch (builtInParameter)
            {
                case BuiltInParameter.ALL_MODEL_TYPE_NAME:
                    return this is ElementType ? Name : Document?.GetElement(GetTypeId())?.Name;
                case BuiltInParameter.CURVE_ELEM_LENGTH:
                    return (Location as LocationCurve)?.Curve.Length;
                case BuiltInParameter.HOST_AREA_COMPUTED:
                    return GetSolid()?.PlanarFaces.Max(x => x.Area);
                case BuiltInParameter.CURVE_SURFACE_AREA:
                    Solid solid = GetSolid();
                    return solid == null ? (object)null : solid.SurfaceArea - solid.PlanarFaces[0].Area - solid.PlanarFaces[1].Area;
            }

            return null;
        }

        internal ElementId IdOf(string name) => new ElementId((long?)Json[name] ?? -1);

        internal bool Flag(string name) => (bool?)Json[name] ?? false;

        /// <summary>
        /// The element's own coordinates: for a point location its origin and basis (facing is Y, hand is X, negated
        /// when flipped); for a line location the start point with Z along the line and Y as near to up as
        /// possible, turned by the cross-section rotation; else the model's.
        /// </summary>
        internal virtual Transform Frame()
        {
            if (Json["Point"] != null)
            {
                XYZ basisX = Json["BasisX"] == null ? XYZ.BasisX : Storage.ToXYZ(Json["BasisX"]);
                XYZ basisZ = Json["BasisZ"] == null ? XYZ.BasisZ : Storage.ToXYZ(Json["BasisZ"]);
                XYZ basisY = basisZ.CrossProduct(basisX);
                return new Transform(LocationPointValue, Flag("HandFlipped") ? -basisX : basisX, basisY, basisZ);
            }

            if (Json["Curve"] != null)
            {
                Curve curve = new LocationCurve(this).Curve;
                XYZ basisZ = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
                XYZ basisX = XYZ.BasisZ.CrossProduct(basisZ);
                basisX = basisX.IsZeroLength() ? XYZ.BasisX : basisX.Normalize();
                XYZ basisY = basisZ.CrossProduct(basisX);

                // The cross-section rotation turns the profile about the line.
                double angle = (double?)ParameterEntries.FirstOrDefault(x => (string)x["BuiltIn"] == BuiltInParameter.FRAME_ROTATION_ANGLE.ToString())?["Value"] ?? 0;
                return new Transform(curve.GetEndPoint(0), basisX * Math.Cos(angle) + basisY * Math.Sin(angle), basisY * Math.Cos(angle) - basisX * Math.Sin(angle), basisZ);
            }

            return Transform.Identity;
        }

        internal virtual XYZ LocationPointValue => Storage.ToXYZ(Json["Point"]);

        /// <summary>
        /// Profile loops of [x, y(, z)] in the element's coordinates; each value a number or an expression of its
        /// parameters.
        /// </summary>
        internal virtual JArray Profile => Json["Profile"] as JArray;

        /// <summary>
        /// The extrusion in the element's coordinates: "Extrusion" [x, y, z], else "Length" along Z, else the
        /// location line's length along Z.
        /// </summary>
        internal virtual XYZ ExtrusionVector()
        {
            if (Json["Extrusion"] is JArray extrusion)
            {
                return new XYZ(Evaluate(extrusion[0]), Evaluate(extrusion[1]), Evaluate(extrusion[2]));
            }

            return new XYZ(0, 0, Json["Length"] != null ? Evaluate(Json["Length"]) : (Location as LocationCurve)?.Curve.Length ?? 0);
        }

        internal Solid GetSolid()
        {
            JArray profile = Profile;
            if (profile == null || profile.Count == 0)
            {
                return null;
            }

            Transform frame = Frame();
            List<List<XYZ>> loops = profile.Select(x => x.Select(y => frame.OfPoint(new XYZ(Evaluate(y[0]), Evaluate(y[1]), y.Count() > 2 ? Evaluate(y[2]) : 0))).ToList()).ToList();
            Solid solid = Solid.Create(loops, frame.OfVector(ExtrusionVector()));
            for (int i = 0; i < solid.PlanarFaces.Count; i++)
            {
                solid.PlanarFaces[i].Reference = new Reference(this, i);
            }

            return solid;
        }

        /// <summary>
        /// A number, or an expression of numbers and parameter names (or [bracketed names]) with + - * / and brackets;
        /// names are looked up on the element, then on its type.
        /// </summary>
        internal double Evaluate(JToken token)
        {
            if (token.Type != JTokenType.String)
            {
                return (double)token;
            }

            return new Expression((string)token, ParameterValue).Evaluate();
        }

        private double ParameterValue(string name)
        {
            Parameter parameter = LookupParameter(name) ?? Document?.GetElement(GetTypeId())?.LookupParameter(name);
            if (parameter == null)
            {
                throw new InvalidOperationException(string.Format("Element {0} has no parameter \"{1}\".", Id, name));
            }

            return parameter.StorageType == StorageType.Integer ? parameter.AsInteger() : parameter.AsDouble();
        }

        private class Expression
        {
            private readonly string text;
            private readonly Func<string, double> value;
            private int index;

            public Expression(string text, Func<string, double> value)
            {
                this.text = System.Text.RegularExpressions.Regex.Replace(text, @" (?![^\[]*\])", string.Empty);
                this.value = value;
            }

            public double Evaluate()
            {
                double result = Sum();
                if (index != text.Length)
                {
                    throw new FormatException("Cannot read the expression " + text);
                }

                return result;
            }

            private double Sum()
            {
                double result = Product();
                while (index < text.Length && (text[index] == '+' || text[index] == '-'))
                {
                    result += text[index++] == '+' ? Product() : -Product();
                }

                return result;
            }

            private double Product()
            {
                double result = Factor();
                while (index < text.Length && (text[index] == '*' || text[index] == '/'))
                {
                    result = text[index++] == '*' ? result * Factor() : result / Factor();
                }

                return result;
            }

            private double Factor()
            {
                if (text[index] == '-')
                {
                    index++;
                    return -Factor();
                }

                if (text[index] == '(')
                {
                    index++;
                    double result = Sum();
                    index++;
                    return result;
                }

                if (text[index] == '[')
                {
                    int end = text.IndexOf(']', index);
                    string name = text.Substring(index + 1, end - index - 1);
                    index = end + 1;
                    return value(name);
                }

                int start = index;
                if (char.IsDigit(text[index]) || text[index] == '.')
                {
                    while (index < text.Length && (char.IsDigit(text[index]) || text[index] == '.' || text[index] == 'E' || text[index] == 'e'))
                    {
                        index++;
                    }

                    return double.Parse(text.Substring(start, index - start), System.Globalization.CultureInfo.InvariantCulture);
                }

                while (index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_'))
                {
                    index++;
                }

                return value(text.Substring(start, index - start));
            }
        }
    }

    public abstract class Location
    {
        internal Location(Element element)
        {
            Element = element;
        }

        internal Element Element { get; }

        /// <summary>
        /// Turns the element about the (unbound) line by the angle in radians.
        /// </summary>
        public abstract bool Rotate(Line axis, double angle);
    }

    public class LocationPoint : Location
    {
        internal LocationPoint(Element element) : base(element)
        {
        }

        public XYZ Point
        {
            get
            {
                return Element.LocationPointValue;
            }

            set
            {
                // Setting the point needs no open transaction here, unlike Revit.
                Element.Json["Point"] = Storage.ToJson(value);
            }
        }

        /// <summary>
        /// The angle of the hand direction in plan.
        /// </summary>
        public double Rotation => Math.Atan2(Element.Frame().BasisX.Y, Element.Frame().BasisX.X);

        public override bool Rotate(Line axis, double angle)
        {
            JObject json = Element.Json;
            Transform frame = Element.Frame();
            json["Point"] = Storage.ToJson(GeometryUtils.Rotate(Storage.ToXYZ(json["Point"]), axis.Origin, axis.Direction, angle));
            json["BasisX"] = Storage.ToJson(GeometryUtils.Rotate(json["BasisX"] == null ? XYZ.BasisX : Storage.ToXYZ(json["BasisX"]), XYZ.Zero, axis.Direction, angle));
            json["BasisZ"] = Storage.ToJson(GeometryUtils.Rotate(frame.BasisZ, XYZ.Zero, axis.Direction, angle));
            return true;
        }
    }

    public class LocationCurve : Location
    {
        internal LocationCurve(Element element) : base(element)
        {
        }

        public Curve Curve
        {
            get
            {
                // The location curve is always read back as a bound Line between the two stored
                // points. In Revit a LocationCurve can also hold arcs and other curve kinds.
                JArray points = (JArray)Element.Json["Curve"];
                return Line.CreateBound(Storage.ToXYZ(points[0]), Storage.ToXYZ(points[1]));
            }

            set
            {
                // Only the two end points are stored, so an arc set here reads back as the
                // straight line between its ends. Revit keeps the curve itself, and needs an open
                // transaction for the change.
                Element.Json["Curve"] = new JArray(Storage.ToJson(value.GetEndPoint(0)), Storage.ToJson(value.GetEndPoint(1)));
            }
        }

        public override bool Rotate(Line axis, double angle)
        {
            Curve curve = Curve;
            Curve = Line.CreateBound(GeometryUtils.Rotate(curve.GetEndPoint(0), axis.Origin, axis.Direction, angle), GeometryUtils.Rotate(curve.GetEndPoint(1), axis.Origin, axis.Direction, angle));
            return true;
        }
    }
}
