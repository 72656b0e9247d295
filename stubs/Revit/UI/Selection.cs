// Stand-in for the Revit API selection (Autodesk.Revit.UI.Selection): picks are answered by a picker the host installs,
// offered the references the selection filter allows.
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType
    {
        Nothing,
        Element,
        PointOnElement,
        Edge,
        Face,
        LinkedElement,
        Subelement
    }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);

        bool AllowReference(Reference reference, XYZ position);
    }

    public class Selection
    {
        private readonly UIDocument uIDocument;

        internal Selection(UIDocument uIDocument)
        {
            this.uIDocument = uIDocument;
        }

        /// <summary>
        /// The host's answer to a pick: given the prompt, the references that may be picked and whether several may
        /// be, it returns the picked ones, or null when the user cancels.
        /// </summary>
        public static Func<string, IList<Reference>, bool, IList<Reference>> Picker { get; set; }

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, null);

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter) => PickObject(objectType, selectionFilter, null);

        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            return Pick(objectType, selectionFilter, statusPrompt, false).FirstOrDefault() ?? throw new Exceptions.OperationCanceledException("Nothing was picked.");
        }

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, null, null);

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter) => PickObjects(objectType, selectionFilter, null);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt)
        {
            return Pick(objectType, selectionFilter, statusPrompt, true);
        }

        private IList<Reference> Pick(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt, bool multiple)
        {
            if (Picker == null)
            {
                throw new Exceptions.OperationCanceledException("No picker is installed.");
            }

            return Picker(statusPrompt, Candidates(objectType, selectionFilter), multiple) ?? throw new Exceptions.OperationCanceledException("The pick was cancelled.");
        }

        /// <summary>
        /// What the filter lets the user pick: elements with geometry, their faces, or elements with geometry in linked
        /// models (a linked pick asks AllowElement about the link instance and AllowReference about the link reference).
        /// </summary>
        public IList<Reference> Candidates(ObjectType objectType, ISelectionFilter selectionFilter)
        {
            Document document = uIDocument.Document;
            List<Reference> result = new List<Reference>();
            foreach (Element element in document.Elements.ToList())
            {
                if (selectionFilter != null && !selectionFilter.AllowElement(element))
                {
                    continue;
                }

                if (objectType == ObjectType.LinkedElement)
                {
                    Document document_Link = (element as RevitLinkInstance)?.GetLinkDocument();
                    foreach (Element element_Link in document_Link?.Elements.Where(x => x.GetSolid() != null) ?? Enumerable.Empty<Element>())
                    {
                        Reference reference = new Reference(element_Link).CreateLinkReference((RevitLinkInstance)element);
                        if (selectionFilter == null || selectionFilter.AllowReference(reference, null))
                        {
                            result.Add(reference);
                        }
                    }

                    continue;
                }

                Solid solid = element.GetSolid();
                if (solid == null)
                {
                    continue;
                }

                if (objectType == ObjectType.Face)
                {
                    result.AddRange(solid.PlanarFaces.Where(x => selectionFilter == null || selectionFilter.AllowReference(x.Reference, x.Origin)).Select(x => x.Reference));
                }
                else
                {
                    result.Add(new Reference(element));
                }
            }

            return result;
        }
    }
}
