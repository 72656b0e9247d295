using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Linq;

namespace Melbetia.Revit.Obnero
{
    /// <summary>
    /// Swaps the application's shared parameter file for another one while parameters are bound
    /// from it, and puts the previous file back on Close or Dispose.
    /// </summary>
    public class SharedParameterFileWrapper : IDisposable
    {
        private Application application;
        private string path_Previous = null;
        private DefinitionFile definitionFile = null;

        public SharedParameterFileWrapper(Application application)
        {
            this.application = application;
        }

        public void Open(string path)
        {
            if (path_Previous == null)
            {
                path_Previous = application.SharedParametersFilename;
            }

            application.SharedParametersFilename = path;
            definitionFile = application.OpenSharedParameterFile();
        }

        /// <summary>
        /// Binds the file's parameter of the given name to the categories. A parameter the document
        /// already binds under that name is left as it is.
        /// </summary>
        public bool Add(Document document, string name, BuiltInCategory[] builtInCategories, ForgeTypeId groupTypeId, bool instance)
        {
            if (definitionFile == null || document == null || string.IsNullOrWhiteSpace(name) || builtInCategories == null)
            {
                return false;
            }

            if (Revit.Query.TryGetElementBinding(document, name, out InternalDefinition internalDefinition, out ElementBinding elementBinding))
            {
                return false;
            }

            Definition definition = definitionFile.Groups.SelectMany(x => x.Definitions).FirstOrDefault(x => x.Name == name);
            if (definition == null)
            {
                return false;
            }

            CategorySet categorySet = new CategorySet();
            foreach (BuiltInCategory builtInCategory in builtInCategories)
            {
                categorySet.Insert(document.Settings.Categories[builtInCategory]);
            }

            ElementBinding elementBinding_New = instance ? (ElementBinding)new InstanceBinding(categorySet) : new TypeBinding(categorySet);

            return document.ParameterBindings.Insert(definition, elementBinding_New, groupTypeId);
        }

        public void Close()
        {
            if (path_Previous != null)
            {
                application.SharedParametersFilename = path_Previous;
                path_Previous = null;
            }

            definitionFile = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
