// Stand-in for the Revit API collectors and filters (Autodesk.Revit.DB.FilteredElementCollector, ElementFilter, ...):
// bounding-box and intersection filters work on the elements' solids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.Elements.ToList();
        }

        /// <summary>
        /// An empty id collection gives an empty collector in this stub, whereas Revit throws
        /// ArgumentException.
        /// </summary>
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            elements = elementIds.Select(x => document.GetElement(x)).Where(x => x != null).ToList();
        }

        public FilteredElementCollector OfClass(Type type) => Where(x => type.IsInstanceOfType(x));

        public FilteredElementCollector OfCategory(BuiltInCategory builtInCategory) => Where(x => x.Category?.BuiltInCategory == builtInCategory);

        public FilteredElementCollector WhereElementIsElementType() => Where(x => x is ElementType);

        public FilteredElementCollector WhereElementIsNotElementType() => Where(x => !(x is ElementType));

        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.PassesFilter);

        /// <summary>
        /// With no filter applied, this returns every element in the document, whereas Revit throws
        /// InvalidOperationException for a collector that has no filter.
        /// </summary>
        public IList<Element> ToElements() => elements.ToList();

        public ICollection<ElementId> ToElementIds() => elements.Select(x => x.Id).ToList();

        public ElementId FirstElementId() => elements.FirstOrDefault()?.Id ?? ElementId.InvalidElementId;

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private FilteredElementCollector Where(Func<Element, bool> predicate)
        {
            elements = elements.Where(predicate).ToList();
            return this;
        }
    }

    public abstract class ElementFilter
    {
        protected ElementFilter(bool inverted)
        {
            Inverted = inverted;
        }

        private bool Inverted { get; }

        internal bool PassesFilter(Element element) => Passes(element) != Inverted;

        internal abstract bool Passes(Element element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly BuiltInCategory builtInCategory;

        public ElementCategoryFilter(BuiltInCategory category, bool inverted = false) : base(inverted)
        {
            builtInCategory = category;
        }

        internal override bool Passes(Element element) => element.Category?.BuiltInCategory == builtInCategory;
    }

    public class LogicalOrFilter : ElementFilter
    {
        private readonly List<ElementFilter> filters;

        public LogicalOrFilter(IList<ElementFilter> filters) : base(false)
        {
            this.filters = filters.ToList();
        }

        public LogicalOrFilter(ElementFilter filter1, ElementFilter filter2) : this(new List<ElementFilter>() { filter1, filter2 })
        {
        }

        internal override bool Passes(Element element) => filters.Exists(x => x.PassesFilter(element));
    }

    /// <summary>
    /// Elements whose box meets the outline grown by the tolerance.
    /// </summary>
    public class BoundingBoxIntersectsFilter : ElementFilter
    {
        private readonly Outline outline;
        private readonly double tolerance;

        public BoundingBoxIntersectsFilter(Outline outline, double tolerance, bool inverted = false) : base(inverted)
        {
            this.outline = outline;
            this.tolerance = tolerance;
        }

        public BoundingBoxIntersectsFilter(Outline outline, bool inverted = false) : this(outline, 0, inverted)
        {
        }

        internal override bool Passes(Element element)
        {
            BoundingBoxXYZ boundingBoxXYZ = element.get_BoundingBox(null);
            return boundingBoxXYZ != null && GeometryUtils.Overlap(boundingBoxXYZ, new BoundingBoxXYZ() { Min = outline.MinimumPoint, Max = outline.MaximumPoint }, tolerance);
        }
    }

    /// <summary>
    /// Elements whose box lies within the outline grown by the tolerance.
    /// </summary>
    public class BoundingBoxIsInsideFilter : ElementFilter
    {
        private readonly Outline outline;
        private readonly double tolerance;

        public BoundingBoxIsInsideFilter(Outline outline, double tolerance, bool inverted = false) : base(inverted)
        {
            this.outline = outline;
            this.tolerance = tolerance;
        }

        public BoundingBoxIsInsideFilter(Outline outline, bool inverted = false) : this(outline, 0, inverted)
        {
        }

        internal override bool Passes(Element element)
        {
            BoundingBoxXYZ box = element.get_BoundingBox(null);
            return box != null
                && box.Min.X >= outline.MinimumPoint.X - tolerance && box.Min.Y >= outline.MinimumPoint.Y - tolerance && box.Min.Z >= outline.MinimumPoint.Z - tolerance
                && box.Max.X <= outline.MaximumPoint.X + tolerance && box.Max.Y <= outline.MaximumPoint.Y + tolerance && box.Max.Z <= outline.MaximumPoint.Z + tolerance;
        }
    }

    /// <summary>
    /// Other elements whose solid overlaps the given element's solid (touching does not count).
    /// </summary>
    public class ElementIntersectsElementFilter : ElementFilter
    {
        private readonly Element element;

        public ElementIntersectsElementFilter(Element element, bool inverted = false) : base(inverted)
        {
            this.element = element;
        }

        internal override bool Passes(Element element)
        {
            if (element.Id == this.element.Id && element.Document == this.element.Document)
            {
                return false;
            }

            Solid solid_1 = element.GetSolid();
            Solid solid_2 = this.element.GetSolid();
            return solid_1 != null && solid_2 != null && GeometryUtils.Intersect(solid_1, solid_2);
        }
    }

    public class ElementIntersectsSolidFilter : ElementFilter
    {
        private readonly Solid solid;

        public ElementIntersectsSolidFilter(Solid solid, bool inverted = false) : base(inverted)
        {
            this.solid = solid;
        }

        internal override bool Passes(Element element)
        {
            Solid solid = element.GetSolid();
            return solid != null && GeometryUtils.Intersect(solid, this.solid);
        }
    }

    /// <summary>
    /// The types of a family.
    /// </summary>
    public class FamilySymbolFilter : ElementFilter
    {
        private readonly ElementId familyId;

        public FamilySymbolFilter(ElementId familyId) : base(false)
        {
            this.familyId = familyId;
        }

        internal override bool Passes(Element element) => element is FamilySymbol && element.IdOf("FamilyId") == familyId;
    }

    /// <summary>
    /// The instances of a family symbol.
    /// </summary>
    public class FamilyInstanceFilter : ElementFilter
    {
        private readonly ElementId familySymbolId;

        public FamilyInstanceFilter(Document document, ElementId familySymbolId) : base(false)
        {
            this.familySymbolId = familySymbolId;
        }

        internal override bool Passes(Element element) => element is FamilyInstance && element.GetTypeId() == familySymbolId;
    }

    public class ElementSet : IEnumerable<Element>
    {
        private readonly List<Element> elements = new List<Element>();

        /// <summary>
        /// This always adds the element and returns true, so a repeated element is stored twice;
        /// Revit's set returns false and keeps one copy.
        /// </summary>
        public bool Insert(Element element)
        {
            elements.Add(element);
            return true;
        }

        public int Size => elements.Count;

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
