// Stand-in for the Revit API element classes (Autodesk.Revit.DB.ElementType, Family, FamilySymbol, FamilyInstance,
// HostObject, Wall, Floor, Ceiling, RoofBase, Level, Material, RevitLinkInstance, ...), read from the element's JSON.
using Autodesk.Revit.DB.Structure;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
    }

    public class Level : Element
    {
        public double Elevation => (double?)Json["Elevation"] ?? 0;
    }

    public class Material : Element
    {
        public static ElementId Create(Document document, string name)
        {
            // The name is not checked here, unlike Revit, which throws an ArgumentException when a
            // material of that name already exists.
            return document.Add(new JObject() { ["Class"] = nameof(Material), ["Name"] = name, ["Category"] = BuiltInCategory.OST_Materials.ToString() }).Id;
        }
    }

    public class ElementType : Element
    {
        /// <summary>
        /// The system family name stored with the type ("Basic Wall"); family symbols give their family's name.
        /// </summary>
        public virtual string FamilyName => (string)Json["FamilyName"] ?? string.Empty;

        /// <summary>
        /// A name already used by another type is accepted here, unlike Revit, which throws an
        /// ArgumentException for it.
        /// </summary>
        public ElementType Duplicate(string name)
        {
            JObject json = (JObject)Json.DeepClone();
            json.Remove("Id");
            json["Name"] = name;
            return (ElementType)Document.Add(json);
        }
    }

    public enum MaterialFunctionAssignment
    {
        None,
        Structure,
        Substrate,
        Insulation,
        Finish1,
        Finish2,
        Membrane,
        StructuralDeck
    }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer()
        {
        }

        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }

        public double Width { get; set; }

        public MaterialFunctionAssignment Function { get; set; }

        public ElementId MaterialId { get; set; } = ElementId.InvalidElementId;

        public bool LayerCapFlag { get; set; }
    }

    public class CompoundStructure
    {
        private List<CompoundStructureLayer> layers;
        private readonly Dictionary<ShellLayerType, int> shellLayers = new Dictionary<ShellLayerType, int>();

        internal CompoundStructure(IEnumerable<CompoundStructureLayer> layers)
        {
            this.layers = layers.ToList();
        }

        public int LayerCount => layers.Count;

        public IList<CompoundStructureLayer> GetLayers() => new List<CompoundStructureLayer>(layers);

        public void SetLayers(IList<CompoundStructureLayer> layers)
        {
            this.layers = layers.ToList();
        }

        public double GetWidth() => layers.Sum(x => x.Width);

        public int GetNumberOfShellLayers(ShellLayerType shellLayerType) => shellLayers.TryGetValue(shellLayerType, out int count) ? count : 0;

        public void SetNumberOfShellLayers(ShellLayerType shellLayerType, int numLayers)
        {
            shellLayers[shellLayerType] = numLayers;
        }

        internal JObject ToJson()
        {
            return new JObject()
            {
                ["Layers"] = new JArray(layers.Select(x => new JObject() { ["Width"] = x.Width, ["Function"] = x.Function.ToString(), ["MaterialId"] = x.MaterialId.Value, ["LayerCapFlag"] = x.LayerCapFlag })),
                ["ExteriorShellLayers"] = GetNumberOfShellLayers(ShellLayerType.Exterior),
                ["InteriorShellLayers"] = GetNumberOfShellLayers(ShellLayerType.Interior)
            };
        }

        internal static CompoundStructure FromJson(JObject json)
        {
            CompoundStructure result = new CompoundStructure(json["Layers"].Select(x => new CompoundStructureLayer((double)x["Width"], (MaterialFunctionAssignment)Enum.Parse(typeof(MaterialFunctionAssignment), (string)x["Function"]), new ElementId((long?)x["MaterialId"] ?? -1)) { LayerCapFlag = (bool?)x["LayerCapFlag"] ?? false }));
            result.SetNumberOfShellLayers(ShellLayerType.Exterior, (int?)json["ExteriorShellLayers"] ?? 0);
            result.SetNumberOfShellLayers(ShellLayerType.Interior, (int?)json["InteriorShellLayers"] ?? 0);
            return result;
        }
    }

    public class HostObjAttributes : ElementType
    {
        /// <summary>
        /// The type's layers; null for a type without any (the JSON's "CompoundStructure").
        /// </summary>
        public CompoundStructure GetCompoundStructure() => Json["CompoundStructure"] is JObject json ? CompoundStructure.FromJson(json) : null;

        public void SetCompoundStructure(CompoundStructure structure)
        {
            Json["CompoundStructure"] = structure.ToJson();
        }
    }

    public enum WallKind
    {
        Unknown = -1,
        Basic,
        Curtain,
        Stacked
    }

    public enum WallFunction
    {
        Interior,
        Exterior,
        Foundation,
        Retaining,
        Soffit,
        CoreShaft
    }

    public class WallType : HostObjAttributes
    {
        public WallKind Kind => Json["Kind"] == null ? WallKind.Basic : (WallKind)Enum.Parse(typeof(WallKind), (string)Json["Kind"]);

        public WallFunction Function
        {
            get
            {
                return Json["Function"] == null ? WallFunction.Interior : (WallFunction)Enum.Parse(typeof(WallFunction), (string)Json["Function"]);
            }

            set
            {
                Json["Function"] = value.ToString();
            }
        }
    }

    public class FloorType : HostObjAttributes
    {
    }

    public class CeilingType : HostObjAttributes
    {
    }

    public class RoofType : HostObjAttributes
    {
    }

    public class HostObject : Element
    {
    }

    public class Wall : HostObject
    {
        /// <summary>
        /// The exterior side: up crossed with the location line's direction.
        /// </summary>
        public XYZ Orientation => Frame().BasisX;
    }

    public class Floor : HostObject
    {
    }

    public class Ceiling : HostObject
    {
    }

    public class RoofBase : HostObject
    {
    }

    /// <summary>
    /// A loadable family. Its JSON holds "Definitions" (parameters: Name, StorageType, Value, Instance, BuiltIn),
    /// the "Profile" and "Length" (or "Extrusion") of its instances' solid, and "Connectors" ({"Origin": [x, y, z]}),
    /// all in instance coordinates.
    /// </summary>
    public class Family : Element
    {
        public Category FamilyCategory => Category;

        public ElementId FamilyCategoryId => Category?.Id ?? ElementId.InvalidElementId;

        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(x => x.IdOf("FamilyId") == Id).Select(x => x.Id));

        /// <summary>
        /// The nested types a family-type parameter of this family can take.
        /// </summary>
        public ISet<ElementId> GetFamilyTypeParameterValues(ElementId parameterId)
        {
            return new HashSet<ElementId>(Document.Elements.OfType<NestedFamilyTypeReference>().Where(x => x.IdOf("FamilyId") == Id && Parameter.NameId((string)x.Json["ParameterName"]) == parameterId).Select(x => x.Id));
        }

        internal bool IsUsed() => Document.Elements.OfType<FamilyInstance>().Any(x => x.Symbol?.Family == this);

        /// <summary>
        /// The profile is its instances' (a family itself has no geometry in a project).
        /// </summary>
        internal override JArray Profile => null;

        internal IEnumerable<JObject> Definitions => (Json["Definitions"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>();

        internal JObject Definition(string name, BuiltInParameter builtInParameter, bool instance)
        {
            return Definitions.FirstOrDefault(x => ((bool?)x["Instance"] ?? false) == instance && (name != null ? (string)x["Name"] == name : (string)x["BuiltIn"] == builtInParameter.ToString()));
        }
    }

    public class NestedFamilyTypeReference : Element
    {
        public string TypeName => (string)Json["TypeName"];

        public string FamilyName => (string)Json["FamilyName"];
    }

    public class FamilySymbol : ElementType
    {
        public Family Family => Document.GetElement(IdOf("FamilyId")) as Family;

        public override string FamilyName => Family?.Name ?? string.Empty;

        internal override BuiltInCategory BuiltInCategory => Family?.BuiltInCategory ?? BuiltInCategory.INVALID;

        public bool IsActive => Flag("Active");

        public void Activate()
        {
            Json["Active"] = true;
        }

        internal override JObject ParameterDefinition(string name, BuiltInParameter builtInParameter)
        {
            return Family?.Definition(name, builtInParameter, false) ?? base.ParameterDefinition(name, builtInParameter);
        }
    }

    public class SweptProfile
    {
        private readonly Curve curve;

        internal SweptProfile(Curve curve)
        {
            this.curve = curve;
        }

        public Curve GetDrivingCurve() => curve;
    }

    /// <summary>
    /// An instance of a family symbol: placed by a point (with its basis), by a line, or on a face. Level-based
    /// columns take their base and top from their level parameters.
    /// </summary>
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol => Document.GetElement(GetTypeId()) as FamilySymbol;

        internal override BuiltInCategory BuiltInCategory => Symbol?.BuiltInCategory ?? BuiltInCategory.INVALID;

        public StructuralType StructuralType => Json["StructuralType"] == null ? StructuralType.NonStructural : (StructuralType)Enum.Parse(typeof(StructuralType), (string)Json["StructuralType"]);

        public XYZ FacingOrientation => Frame().BasisY;

        public XYZ HandOrientation => Frame().BasisX;

        public bool CanFlipHand => Json["Point"] != null;

        /// <summary>
        /// Mirrors the instance: its hand direction turns round.
        /// </summary>
        public bool flipHand()
        {
            Json["HandFlipped"] = !Flag("HandFlipped");
            return true;
        }

        public Transform GetTotalTransform() => Frame();

        public bool HasSweptProfile() => Location is LocationCurve;

        public SweptProfile GetSweptProfile() => HasSweptProfile() ? new SweptProfile(((LocationCurve)Location).Curve) : null;

        /// <summary>
        /// The MEP part of the instance when its family has connectors.
        /// </summary>
        public MEPModel MEPModel => Symbol?.Family?.Json["Connectors"] is JArray ? new MEPModel(this) : null;

        internal override JArray Profile => base.Profile ?? Symbol?.Family?.Json["Profile"] as JArray;

        internal override XYZ LocationPointValue
        {
            get
            {
                XYZ point = base.LocationPointValue;
                double elevation = LevelElevation(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                return double.IsNaN(elevation) ? point : new XYZ(point.X, point.Y, elevation);
            }
        }

        internal override XYZ ExtrusionVector()
        {
            if (Json["Extrusion"] != null || Json["Length"] != null || Location is LocationCurve)
            {
                return base.ExtrusionVector();
            }

            double top = LevelElevation(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
            if (!double.IsNaN(top))
            {
                return new XYZ(0, 0, top - LocationPointValue.Z);
            }

            JObject family = Symbol?.Family?.Json;
            if (family?["Extrusion"] is JArray extrusion)
            {
                return new XYZ(Evaluate(extrusion[0]), Evaluate(extrusion[1]), Evaluate(extrusion[2]));
            }

            return new XYZ(0, 0, family?["Length"] == null ? 0 : Evaluate(family["Length"]));
        }

        internal override JObject ParameterDefinition(string name, BuiltInParameter builtInParameter)
        {
            return Symbol?.Family?.Definition(name, builtInParameter, true) ?? base.ParameterDefinition(name, builtInParameter);
        }

        /// <summary>
        /// The level's elevation plus the offset, or NaN without those parameters.
        /// </summary>
        private double LevelElevation(BuiltInParameter level, BuiltInParameter offset)
        {
            string name = level.ToString();
            JObject entry = ParameterEntries.FirstOrDefault(x => (string)x["BuiltIn"] == name);
            if (!(Document.GetElement(new ElementId((long?)entry?["Value"] ?? -1)) is Level levelElement))
            {
                return double.NaN;
            }

            name = offset.ToString();
            return levelElement.Elevation + ((double?)ParameterEntries.FirstOrDefault(x => (string)x["BuiltIn"] == name)?["Value"] ?? 0);
        }
    }

    /// <summary>
    /// A linked model: "Path" (absolute or relative to the host model's folder), placed by its "Point" and basis.
    /// </summary>
    public class RevitLinkInstance : Element
    {
        public Transform GetTotalTransform() => Frame();

        public Document GetLinkDocument()
        {
            string path = (string)Json["Path"];
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            if (!System.IO.Path.IsPathRooted(path) && !string.IsNullOrEmpty(Document.PathName))
            {
                path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Document.PathName), path);
            }

            return Document.Application.LinkDocument(path);
        }
    }
}
