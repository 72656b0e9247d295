// Stand-in for the Revit API application (Autodesk.Revit.ApplicationServices.Application): opens documents of the
// stand-in's JSON format (projects, templates .rte, families .rfa alike) and reads shared parameter files.
using Autodesk.Revit.DB;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private readonly List<Document> documents = new List<Document>();
        private readonly Dictionary<string, Document> linkDocuments = new Dictionary<string, Document>();

        public Application()
        {
            Create = new Creation.Application();
        }

        public Creation.Application Create { get; }

        /// <summary>
        /// This starts empty here, whereas Revit reports the shared parameter file path kept in the
        /// user's settings.
        /// </summary>
        public string SharedParametersFilename { get; set; } = string.Empty;

        /// <summary>
        /// The open document of that file, or the file opened.
        /// </summary>
        public Document OpenDocumentFile(string filename)
        {
            string path = Path.GetFullPath(filename);
            Document result = documents.Find(x => x.PathName == path);
            if (result == null)
            {
                result = Read(path);
                documents.Add(result);
            }

            return result;
        }

        /// <summary>
        /// The unit system is ignored here, whereas Revit uses it to set the new project's default
        /// units.
        /// </summary>
        public Document NewProjectDocument(UnitSystem unitSystem)
        {
            Document result = new Document(this, false);
            documents.Add(result);
            return result;
        }

        /// <summary>
        /// A new unsaved document holding the template's elements.
        /// </summary>
        public Document NewProjectDocument(string templateFileName)
        {
            Document result = Document.FromJson(this, JObject.Parse(File.ReadAllText(templateFileName)), null);
            documents.Add(result);
            return result;
        }

        public DefinitionFile OpenSharedParameterFile()
        {
            return File.Exists(SharedParametersFilename) ? new DefinitionFile(SharedParametersFilename) : null;
        }

        internal Document Read(string filename)
        {
            string path = Path.GetFullPath(filename);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The file does not exist.", path);
            }

            return Document.FromJson(this, JObject.Parse(File.ReadAllText(path)), path);
        }

        internal Document LinkDocument(string filename)
        {
            string path = Path.GetFullPath(filename);
            if (!linkDocuments.TryGetValue(path, out Document result))
            {
                result = File.Exists(path) ? Read(path) : null;
                linkDocuments[path] = result;
            }

            return result;
        }

        internal void Close(Document document)
        {
            documents.Remove(document);
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        internal Application()
        {
        }

        public CategorySet NewCategorySet() => new CategorySet();

        public InstanceBinding NewInstanceBinding(CategorySet categorySet) => new InstanceBinding(categorySet);

        public TypeBinding NewTypeBinding(CategorySet categorySet) => new TypeBinding(categorySet);
    }
}
