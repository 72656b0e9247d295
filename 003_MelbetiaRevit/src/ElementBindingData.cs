using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Melbetia.Revit
{
    /// <summary>
    /// A shared parameter to bind: its name, the categories, the group and whether it goes on instances or types.
    /// </summary>
    public class ElementBindingData
    {
        public ElementBindingData(string name, List<BuiltInCategory> builtInCategories, BuiltInParameterGroup builtInParameterGroup, bool instance)
        {
            Name = name;
            BuiltInCategories = builtInCategories;
            BuiltInParameterGroup = builtInParameterGroup;
            Instance = instance;
        }

        public string Name { get; }

        public List<BuiltInCategory> BuiltInCategories { get; }

        public BuiltInParameterGroup BuiltInParameterGroup { get; }

        public bool Instance { get; }
    }
}
