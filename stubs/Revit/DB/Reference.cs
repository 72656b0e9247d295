// Stand-in for the Revit API (Autodesk.Revit.DB.Reference): an element, one face of its solid, or an element (face)
// in a linked model. Stable form: "id", "id:face", "linkId:RVTLINK/id" or "linkId:RVTLINK/id:face".
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    public class Reference
    {
        private Reference(ElementId elementId, ElementId linkedElementId, int faceIndex)
        {
            ElementId = elementId;
            LinkedElementId = linkedElementId;
            FaceIndex = faceIndex;
        }

        public Reference(Element element) : this(element.Id, ElementId.InvalidElementId, -1)
        {
        }

        internal Reference(Element element, int faceIndex) : this(element.Id, ElementId.InvalidElementId, faceIndex)
        {
        }

        /// <summary>
        /// The element in this document (for a link reference, the link instance).
        /// </summary>
        public ElementId ElementId { get; }

        public ElementId LinkedElementId { get; }

        internal int FaceIndex { get; }

        public string ConvertToStableRepresentation(Document document)
        {
            string result = LinkedElementId == ElementId.InvalidElementId ? ElementId.ToString() : string.Format("{0}:RVTLINK/{1}", ElementId, LinkedElementId);
            return FaceIndex < 0 ? result : string.Format("{0}:{1}", result, FaceIndex);
        }

        /// <summary>
        /// Null when the text is not a reference or its element is not in the document.
        /// </summary>
        public static Reference ParseFromStableRepresentation(Document document, string representation)
        {
            Match match = Regex.Match(representation ?? string.Empty, @"^(\d+)(?::RVTLINK/(\d+))?(?::(\d+))?$");
            if (!match.Success || document.GetElement(new ElementId(long.Parse(match.Groups[1].Value))) == null)
            {
                return null;
            }

            return new Reference(new ElementId(long.Parse(match.Groups[1].Value)), match.Groups[2].Success ? new ElementId(long.Parse(match.Groups[2].Value)) : ElementId.InvalidElementId, match.Groups[3].Success ? int.Parse(match.Groups[3].Value) : -1);
        }

        /// <summary>
        /// This reference (into the link's document) seen from the host document through the link instance.
        /// </summary>
        public Reference CreateLinkReference(RevitLinkInstance revitLinkInstance)
        {
            if (revitLinkInstance == null)
            {
                throw new System.ArgumentNullException(nameof(revitLinkInstance));
            }

            return new Reference(revitLinkInstance.Id, ElementId, FaceIndex);
        }
    }

    /// <summary>
    /// Reading and writing the stand-in's JSON values.
    /// </summary>
    internal static class Storage
    {
        internal static XYZ ToXYZ(JToken token) => new XYZ((double)token[0], (double)token[1], (double)token[2]);

        internal static JArray ToJson(XYZ xYZ) => new JArray(xYZ.X, xYZ.Y, xYZ.Z);
    }
}
