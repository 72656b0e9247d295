// Stand-in for the Revit API parameters (Autodesk.Revit.DB.Parameter, Definition, BindingMap, shared parameter files):
// a parameter is an entry of its element's JSON ("Name", "BuiltIn", "StorageType", "Value", "ReadOnly", "Guid").
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType
    {
        None,
        Integer,
        Double,
        String,
        ElementId
    }

    public class Parameter
    {
        private readonly JObject entry;

        internal Parameter(Element element, JObject entry)
        {
            Element = element;
            this.entry = entry;
        }

        public Element Element { get; }

        private string Name => (string)entry["Name"];

        private BuiltInParameter BuiltInParameter => entry["BuiltIn"] != null && Enum.TryParse((string)entry["BuiltIn"], out BuiltInParameter result) ? result : BuiltInParameter.INVALID;

        public Definition Definition => new InternalDefinition(Name, BuiltInParameter, Id);

        public StorageType StorageType => (StorageType)Enum.Parse(typeof(StorageType), (string)entry["StorageType"]);

        public bool IsReadOnly => (bool?)entry["ReadOnly"] ?? false;

        public bool HasValue => entry["Value"] != null && entry["Value"].Type != JTokenType.Null;

        /// <summary>
        /// IsShared and GUID are private in this stub, while Revit exposes both as public members
        /// of Parameter; here the GUID is read only to find the matching SharedParameterElement for
        /// Id.
        /// </summary>
        private bool IsShared => entry["Guid"] != null;

        private Guid GUID => Guid.Parse((string)entry["Guid"]);

        /// <summary>
        /// The built-in parameter's id, the shared parameter's element, or else an id made from the name.
        /// </summary>
        public ElementId Id
        {
            get
            {
                if (BuiltInParameter != BuiltInParameter.INVALID)
                {
                    return new ElementId(BuiltInParameter);
                }

                if (IsShared)
                {
                    return Element.Document?.Elements.OfType<SharedParameterElement>().FirstOrDefault(x => x.GuidValue == GUID)?.Id ?? NameId(Name);
                }

                // A parameter that is neither built-in nor shared gets an id hashed from its name
                // here, even when a ParameterElement of that name exists in the document, whereas
                // Revit returns that ParameterElement's id.
                return NameId(Name);
            }
        }

        /// <summary>
        /// A negative id for a parameter that has no element, from its name (FNV-1a).
        /// </summary>
        internal static ElementId NameId(string name)
        {
            uint hash = 2166136261;
            foreach (char character in name ?? string.Empty)
            {
                hash = (hash ^ character) * 16777619;
            }

            return new ElementId(-(1L << 40) - hash);
        }

        public double AsDouble() => StorageType == StorageType.Double && HasValue ? (double)entry["Value"] : 0;

        public int AsInteger() => StorageType == StorageType.Integer && HasValue ? (int)entry["Value"] : 0;

        public string AsString() => StorageType == StorageType.String && HasValue ? (string)entry["Value"] : null;

        public ElementId AsElementId() => StorageType == StorageType.ElementId && HasValue ? new ElementId((long)entry["Value"]) : ElementId.InvalidElementId;

        /// <summary>
        /// The value as text: numbers invariantly, an element's name for an element id.
        /// </summary>
        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.ElementId:
                    return Element.Document?.GetElement(AsElementId())?.Name;
                case StorageType.String:
                    return AsString();
                default:
                    // Numbers here are the stored value written in invariant form, with no unit
                    // conversion or unit symbol, whereas Revit formats them with the document's
                    // display units.
                    return HasValue ? ((IFormattable)((JValue)entry["Value"]).Value).ToString(null, System.Globalization.CultureInfo.InvariantCulture) : null;
            }
        }

        public bool Set(double value) => Set(StorageType.Double, value);

        public bool Set(int value) => Set(StorageType.Integer, value);

        public bool Set(string value) => Set(StorageType.String, value);

        public bool Set(ElementId value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }

            return Set(StorageType.ElementId, value.Value);
        }

        private bool Set(StorageType storageType, object value)
        {
            if (IsReadOnly || StorageType != storageType)
            {
                return false;
            }

            entry["Value"] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            return true;
        }
    }

    public class ParameterSet : IEnumerable<Parameter>
    {
        private readonly List<Parameter> parameters;

        internal ParameterSet(IEnumerable<Parameter> parameters)
        {
            this.parameters = parameters.ToList();
        }

        public int Size => parameters.Count;

        public IEnumerator<Parameter> GetEnumerator() => parameters.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class Definition
    {
        public abstract string Name { get; }

        internal abstract StorageType StorageType { get; }
    }

    public class InternalDefinition : Definition
    {
        private readonly string name;

        internal InternalDefinition(string name, BuiltInParameter builtInParameter, ElementId id, StorageType storageType = StorageType.None)
        {
            this.name = name;
            BuiltInParameter = builtInParameter;
            Id = id;
            StorageType = storageType;
        }

        public override string Name => name;

        public BuiltInParameter BuiltInParameter { get; }

        public ElementId Id { get; }

        internal override StorageType StorageType { get; }
    }

    /// <summary>
    /// A definition from a shared parameter file.
    /// </summary>
    public class ExternalDefinition : Definition
    {
        private readonly string name;

        internal ExternalDefinition(string name, Guid guid, StorageType storageType)
        {
            this.name = name;
            GUID = guid;
            StorageType = storageType;
        }

        public override string Name => name;

        public Guid GUID { get; }

        internal override StorageType StorageType { get; }
    }

    public class ParameterElement : Element
    {
        internal StorageType StorageType => Json["StorageType"] == null ? StorageType.String : (StorageType)Enum.Parse(typeof(StorageType), (string)Json["StorageType"]);

        internal Definition GetDefinition() => new InternalDefinition(Name, BuiltInParameter.INVALID, Id, StorageType);
    }

    public class SharedParameterElement : ParameterElement
    {
        public Guid GuidValue => Guid.Parse((string)Json["Guid"]);
    }

    public abstract class Binding
    {
    }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categorySet)
        {
            Categories = categorySet ?? new CategorySet();
        }

        public CategorySet Categories { get; set; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding() : base(null)
        {
        }

        public InstanceBinding(CategorySet categorySet) : base(categorySet)
        {
        }
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding() : base(null)
        {
        }

        public TypeBinding(CategorySet categorySet) : base(categorySet)
        {
        }
    }

    /// <summary>
    /// The document's parameter bindings: each binds a parameter element to categories, for instances or types. A
    /// bound parameter appears on every element of those categories.
    /// </summary>
    public class BindingMap
    {
        private readonly Document document;

        internal BindingMap(Document document)
        {
            this.document = document;
        }

        private JArray Entries => (JArray)document.State["Bindings"];

        public int Size => Entries.Count;

        public bool Contains(Definition definition) => Entry(definition) != null;

        public Binding this[Definition definition] => Entry(definition) is JObject entry ? ToBinding(entry) : null;

        public bool Insert(Definition definition, Binding binding) => Insert(definition, binding, (ForgeTypeId)null);

        public bool Insert(Definition definition, Binding binding, BuiltInParameterGroup builtInParameterGroup) => Insert(definition, binding, new ForgeTypeId(builtInParameterGroup.ToString()));

        public bool Insert(Definition definition, Binding binding, ForgeTypeId groupTypeId)
        {
            if (Contains(definition))
            {
                return false;
            }

            ElementBinding elementBinding = (ElementBinding)binding;
            Entries.Add(new JObject()
            {
                ["ParameterElementId"] = ParameterElement(definition).Id.Value,
                ["Instance"] = binding is InstanceBinding,
                ["Categories"] = new JArray(elementBinding.Categories.Select(x => x.BuiltInCategory.ToString())),
                ["Group"] = groupTypeId?.TypeId
            });
            return true;
        }

        public bool ReInsert(Definition definition, Binding binding) => ReInsert(definition, binding, (ForgeTypeId)null);

        public bool ReInsert(Definition definition, Binding binding, BuiltInParameterGroup builtInParameterGroup) => ReInsert(definition, binding, new ForgeTypeId(builtInParameterGroup.ToString()));

        public bool ReInsert(Definition definition, Binding binding, ForgeTypeId groupTypeId)
        {
            JObject entry = Entry(definition);
            groupTypeId = groupTypeId ?? (entry?["Group"] == null ? null : new ForgeTypeId((string)entry["Group"]));
            Remove(definition);
            return Insert(definition, binding, groupTypeId);
        }

        public bool Remove(Definition definition)
        {
            JObject entry = Entry(definition);
            return entry != null && Entries.Remove(entry);
        }

        public DefinitionBindingMapIterator ForwardIterator()
        {
            return new DefinitionBindingMapIterator(Entries.OfType<JObject>().Select(x => document.GetElement(new ElementId((long)x["ParameterElementId"])) is ParameterElement parameterElement ? new KeyValuePair<Definition, Binding>(parameterElement.GetDefinition(), ToBinding(x)) : default).Where(x => x.Key != null).ToList());
        }

        private static Binding ToBinding(JObject entry)
        {
            CategorySet categorySet = new CategorySet();
            foreach (string name in entry["Categories"].Values<string>())
            {
                categorySet.Insert(new Category((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), name)));
            }

            return (bool)entry["Instance"] ? (Binding)new InstanceBinding(categorySet) : new TypeBinding(categorySet);
        }

        private JObject Entry(Definition definition)
        {
            ElementId id = (definition as InternalDefinition)?.Id ?? ParameterElement(definition, false)?.Id;
            return id == null ? null : Entries.OfType<JObject>().FirstOrDefault(x => (long)x["ParameterElementId"] == id.Value);
        }

        /// <summary>
        /// The parameter element of the definition; for a shared one it is made when missing.
        /// </summary>
        private ParameterElement ParameterElement(Definition definition, bool create = true)
        {
            if (definition is InternalDefinition internalDefinition)
            {
                return document.GetElement(internalDefinition.Id) as ParameterElement;
            }

            ExternalDefinition externalDefinition = (ExternalDefinition)definition;
            SharedParameterElement result = document.Elements.OfType<SharedParameterElement>().FirstOrDefault(x => x.GuidValue == externalDefinition.GUID);
            if (result == null && create)
            {
                result = (SharedParameterElement)document.Add(new JObject() { ["Class"] = nameof(SharedParameterElement), ["Name"] = externalDefinition.Name, ["Guid"] = externalDefinition.GUID.ToString(), ["StorageType"] = externalDefinition.StorageType.ToString() });
            }

            return result;
        }

        /// <summary>
        /// The definition of the parameter bound under that name to the element's category (instance parameters for
        /// instances, type parameters for types), or null.
        /// </summary>
        internal JObject BoundDefinition(Element element, string name)
        {
            string category = element.Category?.BuiltInCategory.ToString();
            foreach (JObject entry in Entries.OfType<JObject>())
            {
                if ((bool)entry["Instance"] == element is ElementType || !entry["Categories"].Values<string>().Contains(category))
                {
                    continue;
                }

                if (document.GetElement(new ElementId((long)entry["ParameterElementId"])) is ParameterElement parameterElement && parameterElement.Name == name)
                {
                    JObject result = new JObject() { ["Name"] = name, ["StorageType"] = parameterElement.StorageType.ToString() };
                    if (parameterElement is SharedParameterElement sharedParameterElement)
                    {
                        result["Guid"] = sharedParameterElement.GuidValue.ToString();
                    }

                    return result;
                }
            }

            return null;
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> items;
        private int index = -1;

        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> items)
        {
            this.items = items;
        }

        public bool MoveNext() => ++index < items.Count;

        public void Reset()
        {
            index = -1;
        }

        public Definition Key => items[index].Key;

        public object Current => items[index].Value;
    }

    /// <summary>
    /// A shared parameter file (tab-separated "GROUP id name" and "PARAM guid name datatype category group ..." lines).
    /// </summary>
    public class DefinitionFile
    {
        /// <summary>
        /// Groups and definitions are read once, when the file is opened, and nothing here adds a
        /// group or parameter to the file, unlike Revit's DefinitionGroups.Create and
        /// Definitions.Create, which write to it.
        /// </summary>
        internal DefinitionFile(string path)
        {
            List<string[]> lines = System.IO.File.ReadAllLines(path).Select(x => x.Split('\t')).ToList();
            Groups = new DefinitionGroups(lines.Where(x => x[0] == "GROUP").Select(x => new DefinitionGroup(x[2], lines.Where(y => y[0] == "PARAM" && y.Length > 5 && y[5] == x[1]).Select(y => (Definition)new ExternalDefinition(y[2], Guid.Parse(y[1]), DataTypeStorage(y[3]))))));
        }

        public DefinitionGroups Groups { get; }

        private static StorageType DataTypeStorage(string dataType)
        {
            switch (dataType.ToUpperInvariant())
            {
                case "TEXT":
                case "URL":
                case "MULTILINETEXT":
                    return StorageType.String;
                case "INTEGER":
                case "YESNO":
                    return StorageType.Integer;
                case "MATERIAL":
                case "FAMILYTYPE":
                    return StorageType.ElementId;
                default:
                    return StorageType.Double;
            }
        }
    }

    public class DefinitionGroups : IEnumerable<DefinitionGroup>
    {
        private readonly List<DefinitionGroup> groups;

        internal DefinitionGroups(IEnumerable<DefinitionGroup> groups)
        {
            this.groups = groups.ToList();
        }

        public DefinitionGroup this[string name] => groups.Find(x => x.Name == name);

        public int Size => groups.Count;

        public IEnumerator<DefinitionGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(string name, IEnumerable<Definition> definitions)
        {
            Name = name;
            Definitions = new Definitions(definitions);
        }

        public string Name { get; }

        public Definitions Definitions { get; }
    }

    public class Definitions : IEnumerable<Definition>
    {
        private readonly List<Definition> definitions;

        internal Definitions(IEnumerable<Definition> definitions)
        {
            this.definitions = definitions.ToList();
        }

        public Definition this[string name] => definitions.Find(x => x.Name == name);

        public int Size => definitions.Count;

        public IEnumerator<Definition> GetEnumerator() => definitions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
