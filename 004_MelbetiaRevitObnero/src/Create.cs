/*
 * Turns Revit model content into the domain objects and quantity lists used elsewhere: a casing
 * instance for one structural column or beam, fire-stopping system instances for the service
 * penetrations of a compartment, and quantity item collections gathered per model category. The
 * penetration path runs from the compartment's host solids to the installation elements that
 * intersect them, then to their cut faces on the host's reference plane, then to rectangles that
 * Combine either keeps one per installation or merges into shared openings, before candidate
 * systems are filtered for each opening. The quantity path starts at the document-level
 * ObneroQuantityItemCollection overload, which calls the compartmentation, equipment,
 * fire-stopping, duct and structural-protection collectors and concatenates their output. Each
 * quantity item carries the element's stable reference string, and parameter names are passed
 * through the translator, together with a ParameterName constant, before lookup.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.DB.Plumbing;
using Melbetia.Core;
using Melbetia.Core.Obnero;
using Melbetia.Translator;
using SAM.Core;
using SAM.Geometry.Planar;
using SAM.Geometry.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;
using Point3D = SAM.Geometry.Spatial.Point3D;
using Plane = SAM.Geometry.Spatial.Plane;
using Reference = Autodesk.Revit.DB.Reference;

namespace Melbetia.Revit.Obnero
{
    public static partial class Create
    {
        /// <summary>
        /// Returns null unless the element belongs to a document, is in the structural column or
        /// structural framing category and is a FamilyInstance. Otherwise it gathers the extrusion
        /// geometry, section names, web and flange thickness and protection usage into one casing
        /// instance.
        /// </summary>
        public static ObneroCasingInstance ObneroCasingInstance(this Element element)
        {
            // Null-conditional access means a null element reaches the same null return as an
            // element without a document.
            Document document = element?.Document;
            if (document == null)
            {
                return null;
            }

            // Category ids are compared as long values against the built-in category enum; an
            // element of any other category yields null.
            if (element.Category.Id.Value != (long)BuiltInCategory.OST_StructuralColumns && element.Category.Id.Value != (long)BuiltInCategory.OST_StructuralFraming)
            {
                return null;
            }

            FamilyInstance familyInstance = element as FamilyInstance;
            if (familyInstance == null)
            {
                return null;
            }

            string familyName = null;

            // Family name stays null when the type is not a FamilySymbol, and the casing is still
            // created.
            FamilySymbol familySymbol = document.GetElement(familyInstance.GetTypeId()) as FamilySymbol;
            if (familySymbol != null)
            {
                familyName = familySymbol.FamilyName;
            }

            MelbetiaExtrusion extrusions = Revit.Query.MelbetiaExtrusion(familyInstance);

            // Both section parameters are read as strings and are null when the family lacks them.
            string sectionShapeName = element.LookupParameter(ParameterName.SectionShapeName)?.AsString();
            string sectionName = element.LookupParameter(ParameterName.SectionName)?.AsString();

            Parameter parameter = null;

            // NaN means the value was not found. The PL-named parameter is tried first, then the
            // EN-named one, and only a double-typed parameter that has a value is read. A value
            // that is found is converted from Revit internal units to millimetres; for example, an
            // internal 0.0328 becomes about 10 mm.
            double webThickness = double.NaN;
            parameter = element.LookupParameter(ParameterName.WebThickness_PL);
            if (parameter == null)
            {
                parameter = element.LookupParameter(ParameterName.WebThickness_EN);
            }
            if (parameter != null && parameter.StorageType == StorageType.Double && parameter.HasValue)
            {
                webThickness = parameter.AsDouble();
            }
            if (!double.IsNaN(webThickness))
            {
                webThickness = UnitUtils.ConvertFromInternalUnits(webThickness, UnitTypeId.Millimeters);
            }

            // Uses the same PL-then-EN lookup and millimetre conversion as the web thickness, and
            // leaves NaN when neither parameter is usable.
            double flangeThickness = double.NaN;
            parameter = element.LookupParameter(ParameterName.FlangeThickness_PL);
            if (parameter == null)
            {
                parameter = element.LookupParameter(ParameterName.FlangeThickness_EN);
            }
            if (parameter != null && parameter.StorageType == StorageType.Double && parameter.HasValue)
            {
                flangeThickness = parameter.AsDouble();
            }
            if (!double.IsNaN(flangeThickness))
            {
                flangeThickness = UnitUtils.ConvertFromInternalUnits(flangeThickness, UnitTypeId.Millimeters);
            }

            ObneroStructuralProtectionUsage obneroStructuralProtectionUsage = Query.ObneroStructuralProtectionUsage(familyInstance);

            // The casing stores the element's stable representation string rather than the element
            // itself, so it can be resolved again later from the document.
            Reference reference = new Reference(element);
            string reference_String = reference.ConvertToStableRepresentation(document);

            return new ObneroCasingInstance(reference_String, obneroStructuralProtectionUsage, extrusions, element.Name, familyName, sectionShapeName, sectionName, flangeThickness, webThickness);
        }

        /// <summary>
        /// Finds the installation elements that pass through the compartment's host objects and
        /// outlines each penetration on the host's reference face. It groups the outlines through
        /// Combine and builds one fire-stopping system instance per group, holding the candidate
        /// systems filtered for that group. Returns null on missing input, on an empty installation
        /// list, or whenever a stage produces nothing.
        /// </summary>
        public static List<ObneroFireStoppingSystemInstance> ObneroFireStoppingSystemInstances(this ObneroCompartment obneroCompartment, Document document, ObneroSystemManager obneroSystemManager, IEnumerable<ObneroInstallation> obneroInstallations, bool multiple)
        {
            if (obneroCompartment == null || document == null || obneroInstallations == null || obneroInstallations.Count() == 0 || obneroSystemManager == null)
            {
                return null;
            }

            // The compartment's own filters are extended with the PL market filter; a null list is
            // replaced so that the market filter always applies to the catalogue query.
            List<IObneroFilter> obneroFilters = obneroCompartment.IObneroFilters();
            if(obneroFilters == null)
            {
                obneroFilters = new List<IObneroFilter>();
            }
            obneroFilters.Add(new ObneroMarketFilter(ObneroMarket.PL));

            // This is the full candidate pool; each group below starts again from this list before
            // narrowing it.
            List<ObneroFireStoppingSystem> obneroFireStoppingSystems_All = obneroSystemManager.GetObneroSystems<ObneroFireStoppingSystem>(ObneroSystemType.FireStopping, obneroFilters);


            // Pairs each installation with its resolved element. Installations whose element
            // cannot be found in this document are dropped here and cannot appear in any result.
            List<Tuple<ObneroInstallation, global::Autodesk.Revit.DB.Element>> tuples = new List<Tuple<ObneroInstallation, global::Autodesk.Revit.DB.Element>>();
            foreach (ObneroInstallation obneroInstallation in obneroInstallations)
            {
                Element element = obneroInstallation.Element<Element>(document);
                if (element != null)
                {
                    tuples.Add(new Tuple<ObneroInstallation, Element>(obneroInstallation, element));
                }

            }

            if (tuples == null || tuples.Count == 0)
            {
                return null;
            }

            // Each host object comes paired with a transform, and that transform is applied when
            // its solids are extracted below.
            Dictionary<HostObject, global::Autodesk.Revit.DB.Transform> hostObjects = obneroCompartment.HostObjects(document);
            if(hostObjects == null)
            {
                return null;
            }

            // These options (medium detail, no references, visible geometry only) are reused for
            // the installation elements below.
            Autodesk.Revit.DB.Options options = new Autodesk.Revit.DB.Options()
            {
                ComputeReferences = false,
                DetailLevel = ViewDetailLevel.Medium,
                IncludeNonVisibleObjects = false,
            };

            List<Autodesk.Revit.DB.Solid> solids = new List<Autodesk.Revit.DB.Solid>();
            foreach (KeyValuePair<HostObject, global::Autodesk.Revit.DB.Transform> keyValuePair in hostObjects)
            {
                // Hosts that yield no solids add nothing; if no host yields any solid, the method
                // returns null.
                List<Autodesk.Revit.DB.Solid> solids_Temp = keyValuePair.Key.get_Geometry(options).Solids(keyValuePair.Value);
                if(solids_Temp != null)
                {
                    solids.AddRange(solids_Temp);
                }
            }

            if (solids == null || solids.Count == 0)
            {
                return null;
            }

            // Picks a reference face among the hosts. Its plane is the surface on which
            // penetrations are outlined, so without it no opening can be placed.
            Reference reference = Query.FaceReference(hostObjects.Keys, out Face3D face3D);
            if (face3D == null || reference == null)
            {
                return null;
            }

            // An element passes if it intersects any host solid, because the filter is a logical
            // OR of one intersects-solid filter per solid.
            LogicalOrFilter logicalOrFilter = new LogicalOrFilter(solids.ConvertAll(x => (ElementFilter)new ElementIntersectsSolidFilter(x)));

            // The collector is seeded with the installation element ids only, so no other model
            // element is tested against the solids.
            List<Element> elements = new FilteredElementCollector(document, tuples.ConvertAll(x => x.Item2.Id)).WherePasses(logicalOrFilter).ToElements().ToList();
            if (elements != null && elements.Count == 0)
            {
                return null;
            }

            List<Tuple<Element, List<Shell>>> tuples_Shell = new List<Tuple<Element, List<Shell>>>();

            // Only MEPCurve elements (pipes, ducts, cable trays and similar) are outlined. Any
            // other intersecting element gets no shell and drops out of the result.
            foreach (Element element in elements)
            {
                if (element is MEPCurve)
                {
                    // Every host solid is intersected with every solid of the curve, giving one
                    // candidate cut per pair; null results are skipped.
                    List<Autodesk.Revit.DB.Solid> solids_MEPCurve = element.get_Geometry(options).Solids();

                    List<Autodesk.Revit.DB.Solid> solids_Cut = new List<Autodesk.Revit.DB.Solid>();
                    foreach (Autodesk.Revit.DB.Solid solid in solids)
                    {
                        foreach(Autodesk.Revit.DB.Solid solid_MEPCurve in solids_MEPCurve)
                        {
                           // Intersecting the curve with the host solid leaves the part of the
                           // curve inside the host. The faces of that result that lie on the
                           // reference plane give the outline of the penetration.
                           Autodesk.Revit.DB.Solid solid_Temp = BooleanOperationsUtils.ExecuteBooleanOperation(solid, solid_MEPCurve, BooleanOperationsType.Intersect);
                            if (solid_Temp != null)
                            {
                                solids_Cut.Add(solid_Temp);
                            }
                        }

                    }

                    // Cuts that fail to convert to SAM shells are skipped, and an element left
                    // with no shell is not recorded.
                    List<Shell> shells = new List<Shell>();
                    foreach (Autodesk.Revit.DB.Solid solid_Cut in solids_Cut)
                    {
                        Shell shell = Convert.ToSAM(solid_Cut);
                        if (shell != null)
                        {
                            shells.Add(shell);
                        }
                    }

                    if(shells != null && shells.Count > 0)
                    {
                        tuples_Shell.Add(new Tuple<Element, List<Shell>>(element, shells));
                    }
                }
            }

            // All outlines are projected onto and measured in this one plane, which is also the
            // plane passed to Combine.
            Plane plane = face3D.GetPlane();

            List<Tuple<Element, Face3D>> tuples_Face3D = new List<Tuple<Element, Face3D>>();

            foreach (Tuple<Element, List<Shell>> tuple_Shell in tuples_Shell)
            {
                foreach (Shell shell in tuple_Shell.Item2)
                {
                    List<Face3D> face3Ds = shell?.Face3Ds;
                    if (face3Ds != null && face3Ds.Count > 0)
                    {


                        // A shell face counts as the penetration outline when it lies on the
                        // reference plane within 0.001. The first such face of the first shell
                        // that has one is kept, and the break stops the search, so each element
                        // gets at most one face.
                        Face3D face3D_Element = face3Ds.Find(x => plane.On(x, 0.001));
                        if (face3D_Element != null)
                        {
                            tuples_Face3D.Add(new Tuple<Element, Face3D>(tuple_Shell.Item1, face3D_Element));
                            break;
                        }
                    }
                }
            }

            List<Tuple<Element, Rectangle3D>> tuples_Rectangle3D = new List<Tuple<Element, Rectangle3D>>();

            foreach (Tuple<Element, Face3D> tuple_Face3D in tuples_Face3D)
            {
                // The face is projected onto the plane and a rectangle is built from it, so
                // irregular cut outlines become rectangles. A face for which no rectangle can be
                // built is dropped.
                Rectangle3D rectangle3D = SAM.Geometry.Spatial.Create.Rectangle3D(plane.Project(tuple_Face3D.Item2));
                if (rectangle3D != null)
                {
                    // For pipes, the rectangle is replaced by a square centred on the outline's
                    // centroid whose side equals the outer diameter. The opening therefore follows
                    // the installation's stated size rather than the cut geometry. Pipes whose
                    // installation cannot be matched keep the projected rectangle.
                    if (tuple_Face3D.Item1 is Pipe)
                    {
                        ObneroInstallation obneroInstallation = tuples.Find(x => x.Item2.Id == tuple_Face3D.Item1.Id)?.Item1;
                        if (obneroInstallation != null)
                        {
                            double diameter = obneroInstallation.Diameter;
                            // NaN insulation adds nothing; otherwise the insulation counts on both
                            // sides. Dividing by 1000 brings the sum into the plane's length
                            // units: a 100 mm pipe with 20 mm insulation gives 0.14, with corners
                            // at plus or minus 0.07 along the plane's X and Y axes.
                            if (!double.IsNaN(obneroInstallation.InsulationThickness))
                            {
                                diameter += 2 * obneroInstallation.InsulationThickness;
                            }

                            diameter = diameter / 1000;

                            Point3D centroid = rectangle3D.GetCentroid();

                            // This plane is parallel to the reference plane but passes through the
                            // centroid, so the four corners can be built from its axes and
                            // converted to 2D and back.
                            Plane plane_Centroid = new Plane(plane, centroid);

                            Point3D point3D_1 = centroid.GetMoved(plane_Centroid.AxisX * diameter / 2) as Point3D;
                            point3D_1 = point3D_1.GetMoved(plane_Centroid.AxisY * diameter / 2) as Point3D;

                            Point3D point3D_2 = centroid.GetMoved(-plane_Centroid.AxisX * diameter / 2) as Point3D;
                            point3D_2 = point3D_2.GetMoved(plane_Centroid.AxisY * diameter / 2) as Point3D;

                            Point3D point3D_3 = centroid.GetMoved(-plane_Centroid.AxisX * diameter / 2) as Point3D;
                            point3D_3 = point3D_3.GetMoved(-plane_Centroid.AxisY * diameter / 2) as Point3D;

                            Point3D point3D_4 = centroid.GetMoved(plane_Centroid.AxisX * diameter / 2) as Point3D;
                            point3D_4 = point3D_4.GetMoved(-plane_Centroid.AxisY * diameter / 2) as Point3D;

                            // The four corners are converted into the centroid plane's 2D
                            // coordinates, turned into a rectangle there, and converted back to
                            // 3D.
                            SAM.Geometry.Planar.Rectangle2D rectangle2D = SAM.Geometry.Planar.Create.Rectangle2D(new SAM.Geometry.Planar.Point2D[] { SAM.Geometry.Spatial.Query.Convert(plane_Centroid, point3D_1), SAM.Geometry.Spatial.Query.Convert(plane_Centroid, point3D_2), SAM.Geometry.Spatial.Query.Convert(plane_Centroid, point3D_3), SAM.Geometry.Spatial.Query.Convert(plane_Centroid, point3D_4) });

                            rectangle3D = SAM.Geometry.Spatial.Query.Convert(plane_Centroid, rectangle2D);

                        }
                    }

                    tuples_Rectangle3D.Add(new Tuple<Element, Rectangle3D>(tuple_Face3D.Item1, rectangle3D));
                }
            }

            if (tuples_Rectangle3D == null || tuples_Rectangle3D.Count == 0)
            {
                return null;
            }

            List<Tuple<ObneroInstallation, Rectangle3D>> tuples_ObneroInstallation = new List<Tuple<ObneroInstallation, Rectangle3D>>();
            foreach (Tuple<Element, Rectangle3D> tuple_Rectangle3D in tuples_Rectangle3D)
            {
                // Maps each rectangle back to its installation by element id, skipping any
                // rectangle without a match.
                Tuple<ObneroInstallation, Element> tuple = tuples.Find(x => x.Item2.Id == tuple_Rectangle3D.Item1.Id);
                if(tuple == null)
                {
                    continue;
                }

                tuples_ObneroInstallation.Add(new Tuple<ObneroInstallation, Rectangle3D>(tuple.Item1, tuple_Rectangle3D.Item2));
            }

            // With multiple set, nearby rectangles are merged into shared openings; otherwise each
            // installation keeps its own rectangle, with non-circular ones offset.
            List<Tuple<Rectangle3D, List<ObneroInstallation>>> tuples_Rectangle3D_ObneroInstallation = Combine(plane, tuples_ObneroInstallation, multiple);
            if (tuples_Rectangle3D_ObneroInstallation == null || tuples_Rectangle3D_ObneroInstallation.Count == 0)
            {
                return null;
            }

            List<ObneroFireStoppingSystemInstance> result = new List<ObneroFireStoppingSystemInstance>();
            foreach (Tuple<Rectangle3D, List<ObneroInstallation>> tuple_Rectangle3D_ObneroInstallation in tuples_Rectangle3D_ObneroInstallation)
            {
                if(tuple_Rectangle3D_ObneroInstallation.Item2 == null || tuple_Rectangle3D_ObneroInstallation.Item2.Count == 0)
                {
                    continue;
                }

                // Each group starts from the full candidate list. It is narrowed by filters
                // derived from the group's installations, plus the compartment's fire resistance
                // when that is a positive number and its compartmentation type when that is not
                // Undefined.
                List<ObneroFireStoppingSystem> obneroFireStoppingSystems = obneroFireStoppingSystems_All;
                List<IObneroFilter> obneroFilters_Temp = tuple_Rectangle3D_ObneroInstallation.Item2.IObneroFilters();

                if (!double.IsNaN(obneroCompartment.FireResistance) && obneroCompartment.FireResistance > 0)
                {
                    if(obneroFilters_Temp == null)
                    {
                        obneroFilters_Temp = new List<IObneroFilter>();
                    }

                    obneroFilters_Temp.Add(new FireResistenceFilter(obneroCompartment.FireResistance));
                }

                if (obneroCompartment.ObneroSystemCompartmentationType != ObneroSystemCompartmentationType.Undefined)
                {
                    if (obneroFilters_Temp == null)
                    {
                        obneroFilters_Temp = new List<IObneroFilter>();
                    }

                    obneroFilters_Temp.Add(new ObneroSystemCompartmentationTypeFilter(obneroCompartment.ObneroSystemCompartmentationType));
                }

                if(obneroFilters_Temp != null && obneroFilters_Temp.Count > 0)
                {
                    // Filtering is skipped when no filter applies, which leaves the full list in
                    // place.
                    obneroFireStoppingSystems = obneroFireStoppingSystems.Filter(obneroFilters_Temp, false);
                }

                // Merged openings, and single installations without a diameter, are limited to the
                // six system names listed; every other group keeps its filtered list.
                if(multiple || (tuple_Rectangle3D_ObneroInstallation.Item2.Count == 1 && double.IsNaN(tuple_Rectangle3D_ObneroInstallation.Item2[0].Diameter)))
                {
                    string[] names = new string[] { "PROMASTOP®-M", "PROMASTOP-M", "PROMASTOP®-MG III", "PROMASTOP-MG III", "PROMASTOP®-CC", "PROMASTOP-CC" };
                    obneroFireStoppingSystems = obneroFireStoppingSystems.FindAll(x => names.Contains(x.Name));

                }



                // The instance receives the compartment, the grouped installations, the remaining
                // candidate systems and the opening rectangle.
                ObneroFireStoppingSystemInstance obneroFireStoppingSystemInstance = new ObneroFireStoppingSystemInstance(obneroCompartment, tuple_Rectangle3D_ObneroInstallation.Item2, obneroFireStoppingSystems, tuple_Rectangle3D_ObneroInstallation.Item1);
                if (obneroFireStoppingSystemInstance != null)
                {
                    result.Add(obneroFireStoppingSystemInstance);
                }
            }

            return result;



        }

        /// <summary>
        /// Returns openings as 3D rectangles on the given plane, each paired with the installations
        /// it covers. The two dimension limits bound the sides of a merged opening, and offset is
        /// applied to every rectangle before grouping. With the defaults, a merged opening may be
        /// at most 1 on its shorter side and 3 on its longer side.
        /// </summary>
        private static List<Tuple<Rectangle3D, List<ObneroInstallation>>> Combine(Plane plane, List<Tuple<ObneroInstallation, Rectangle3D>> tuples_ObneroInstallation, bool multiple, double maxDimension_1 = 1, double maxDimension_2 = 3, double offset = 0.05)
        {
            // A null tuple list returns null, while an empty list returns an empty result.
            if(plane == null || tuples_ObneroInstallation == null || double.IsNaN(maxDimension_1) || double.IsNaN(maxDimension_2))
            {
                return null;
            }

            List<Tuple<Rectangle3D, List<ObneroInstallation>>> result = new List<Tuple<Rectangle3D, List<ObneroInstallation>>>();
            // When merging is off, or there is at most one rectangle, each installation becomes
            // its own group. Non-circular installations get their rectangle offset; circular ones
            // keep it unchanged.
            if (!multiple || tuples_ObneroInstallation.Count <= 1)
            {
                foreach (Tuple<ObneroInstallation, Rectangle3D> tuple in tuples_ObneroInstallation)
                {
                    ObneroInstallation obneroInstallation = tuple.Item1;
                    if(obneroInstallation == null)
                    {
                        continue;
                    }

                    Rectangle3D rectangle3D = tuple.Item2;
                    if (!obneroInstallation.IsCircural())
                    {
                        // The rectangle is converted to 2D in its own plane, offset, and converted
                        // back. If the plane or the conversion is missing, that installation is
                        // skipped entirely.
                        Plane plane_Temp = tuple?.Item2?.GetPlane();
                        if(plane_Temp == null)
                        {
                            continue;
                        }

                        Rectangle2D rectangle2D = tuple?.Item2 != null ? plane_Temp.Convert(tuple.Item2) : null;
                        if (rectangle2D == null)
                        {
                            continue;
                        }

                        rectangle2D = rectangle2D.Offset(offset);
                        rectangle3D = plane_Temp.Convert(rectangle2D);
                    }

                    if (rectangle3D != null)
                    {
                        // Each group produced on this path holds exactly one installation.
                        result.Add(new Tuple<Rectangle3D, List<ObneroInstallation>>(rectangle3D, new List<ObneroInstallation>() { tuple.Item1 }));
                    }
                }

                return result;
            }

            // Merging path: rectangles are converted to 2D on the shared plane, and entries with a
            // null installation or rectangle are removed. The rest are sorted by area in
            // descending order, so the largest opening seeds each group, and only then offset.
            List<Tuple<ObneroInstallation, Rectangle2D>> tuples_Rectangle2D = tuples_ObneroInstallation.ConvertAll(x => new Tuple<ObneroInstallation, Rectangle2D>(x.Item1, plane.Convert(x.Item2)));
            tuples_Rectangle2D.RemoveAll(x => x.Item1 == null || x.Item2 == null);
            tuples_Rectangle2D.Sort((x, y) => y.Item2.GetArea().CompareTo(x.Item2.GetArea()));
            tuples_Rectangle2D = tuples_Rectangle2D.ConvertAll(x => new Tuple<ObneroInstallation, Rectangle2D>(x.Item1, x.Item2.Offset(offset)));

            // The two limits are ordered here, so the order in which they are passed does not
            // matter.
            double maxDimension = Math.Max(maxDimension_1, maxDimension_2);
            double minDimension = Math.Min(maxDimension_1, maxDimension_2);

            // Greedy grouping: take the largest remaining rectangle, grow its extent with each
            // candidate that fits, remove those candidates, and repeat until none remain. Each
            // pass emits one group.
            while (tuples_Rectangle2D.Count > 0)
            {
                Tuple<ObneroInstallation, Rectangle2D> tuple_Rectangle2D = tuples_Rectangle2D[0];
                tuples_Rectangle2D.RemoveAt(0);

                Rectangle2D rectangle2D = tuple_Rectangle2D.Item2;

                // Two segments from the seed's origin, along its width and height directions,
                // track the group's extent on each axis. They start as the seed's own sides.
                Segment2D segment2D_Width = new Segment2D(rectangle2D.Origin, rectangle2D.WidthDirection * rectangle2D.Width);
                Segment2D segment2D_Height = new Segment2D(rectangle2D.Origin, rectangle2D.HeightDirection * rectangle2D.Height);

                List<ObneroInstallation> obneroInstallations = new List<ObneroInstallation>() { tuple_Rectangle2D.Item1 };

                // Iterating backwards lets RemoveAt drop an absorbed candidate without shifting
                // the indices still to be visited.
                for (int i = tuples_Rectangle2D.Count - 1; i >= 0; i--)
                {
                    List<Point2D> points = tuples_Rectangle2D[i].Item2.GetPoints();

                    // The candidate's corners are projected onto the width segment and added to
                    // the segment's own end points. The two extreme points give the width the
                    // group would have if the candidate joined.
                    List<Point2D> points_Width = points.ConvertAll(x => segment2D_Width.Project(x));
                    points_Width.AddRange(segment2D_Width.GetPoints());

                    SAM.Geometry.Planar.Query.ExtremePoints(points_Width, out Point2D point2D_Width_1, out Point2D point2D_Width_2);

                    double width = point2D_Width_1.Distance(point2D_Width_2);
                    if (width > maxDimension)
                    {
                        continue;
                    }

                    // The same projection on the height segment gives the group's height with the
                    // candidate included.
                    List<Point2D> points_Height = points.ConvertAll(x => segment2D_Height.Project(x));
                    points_Height.AddRange(segment2D_Height.GetPoints());

                    SAM.Geometry.Planar.Query.ExtremePoints(points_Height, out Point2D point2D_Height_1, out Point2D point2D_Height_2);

                    double height = point2D_Height_1.Distance(point2D_Height_2);
                    if (height > maxDimension)
                    {
                        continue;
                    }

                    // A candidate is accepted only if the shorter side stays within the smaller
                    // limit and the longer side within the larger limit. With the defaults 1 and
                    // 3, a combined 2.4 by 0.8 fits, while 2.4 by 1.2 is rejected because its
                    // shorter side exceeds 1.
                    if(minDimension < Math.Min(height, width))
                    {
                        continue;
                    }
                    
                    if(maxDimension < Math.Max(height, width))
                    {
                        continue;
                    }

                    // On acceptance the segments are replaced by the extreme points, so the next
                    // candidate is tested against the grown extent.
                    segment2D_Height = new Segment2D(point2D_Height_1, point2D_Height_2);
                    segment2D_Width = new Segment2D(point2D_Width_1, point2D_Width_2);

                    obneroInstallations.Add(tuples_Rectangle2D[i].Item1);
                    tuples_Rectangle2D.RemoveAt(i);
                }

                // The group rectangle is built from the end points of both segments, oriented
                // along the height direction, and converted back to 3D on the shared plane.
                Rectangle2D rectangle2D_New = SAM.Geometry.Planar.Create.Rectangle2D(new Point2D[] { segment2D_Height[0], segment2D_Height[1], segment2D_Width[0], segment2D_Width[1] }, segment2D_Height.Direction);
                result.Add(new Tuple<Rectangle3D, List<ObneroInstallation>>(plane.Convert(rectangle2D_New), obneroInstallations));

            }

            return result;
        }

        /// <summary>
        /// Concatenates the take-offs for compartmentation, equipment, fire stopping, smoke
        /// extraction and ventilation, and structural protection, in that order. A null system
        /// manager only skips the compartmentation systems.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, ObneroSystemManager obneroSystemManager, Translator.Translator translator)
        {
            if (document == null)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();

            // Passing null filters requests every compartmentation system the manager holds.
            List<ObneroCompartmentationSystem> obneroCompartmentationSystems = obneroSystemManager?.GetObneroSystems<ObneroCompartmentationSystem>(ObneroSystemType.Compartmentation, null);
            if(obneroCompartmentationSystems != null && obneroCompartmentationSystems.Count != 0)
            {
                obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection(obneroCompartmentationSystems));
            }

            // Equipment definitions come from the translator-based query rather than from the
            // system manager.
            List<ObneroCompartmentationEquipment> obneroCompartmentationEquipments = Windows.Obnero.Query.ObneroCompartmentationEquipments(translator);
            if(obneroCompartmentationEquipments != null && obneroCompartmentationEquipments.Count != 0)
            {
                obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection(obneroCompartmentationEquipments));
            }

            // The fire-stopping, duct and structural-protection collectors each scan the whole
            // document on their own.
            obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection_FireStopping(translator));
            obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection_SmokeExtractionAndVentilation(translator));

            obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection_StructuralProtection(translator));

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Aggregates the per-system take-offs in input order.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, IEnumerable<ObneroCompartmentationSystem> obneroCompartmentationSystems)
        {
            if(document == null || obneroCompartmentationSystems == null)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();
            foreach (ObneroCompartmentationSystem obneroCompartmentationSystem in obneroCompartmentationSystems)
            {
                obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection(obneroCompartmentationSystem));
            }

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Returns null when the system has no compartmentation instances; otherwise returns one
        /// take-off aggregated over them. The document is checked for null only by the per-instance
        /// overload.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, ObneroCompartmentationSystem obneroCompartmentationSystem)
        {
            if (obneroCompartmentationSystem == null)
            {
                return null;
            }

            List<ObneroCompartmentationInstance> obneroCompartmentationInstances = obneroCompartmentationSystem.GetObneroCompartmentationInstances();
            if (obneroCompartmentationInstances == null || obneroCompartmentationInstances.Count == 0)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();
            foreach (ObneroCompartmentationInstance obneroCompartmentationInstance in obneroCompartmentationInstances)
            {
                obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection(obneroCompartmentationInstance));
            }

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Reports the model elements that match a compartmentation instance by category, class and
        /// exact name, giving each element's computed host area in square metres.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, ObneroCompartmentationInstance obneroCompartmentationInstance)
        {
            if (document == null || obneroCompartmentationInstance == null)
            {
                return null;
            }

            // An Undefined category has no Revit mapping and yields null.
            ObneroCompartmentationCategory obneroCompartmentationCategory = obneroCompartmentationInstance.ObneroCompartmentationCategory;
            if (obneroCompartmentationCategory == ObneroCompartmentationCategory.Undefined)
            {
                return null;
            }

            BuiltInCategory builtInCategory = obneroCompartmentationCategory.BuiltInCategory();
            Type type = obneroCompartmentationCategory.Type();

            // Collects elements of the mapped category and class, then keeps only those whose name
            // exactly equals the instance name.
            List<Element> elements = new FilteredElementCollector(document).OfCategory(builtInCategory).OfClass(type).ToList();
            if(elements == null || elements.Count() == 0)
            {
                return null;
            }

            for (int i = elements.Count - 1; i >= 0; i--)
            {
                if (elements[i] == null || elements[i].Name != obneroCompartmentationInstance.Name)
                {
                    elements.RemoveAt(i);
                }
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();

            foreach(Element element in elements)
            {
                List<Element> elements_Temp = null;
                // When the match is a type, every placed element of that category whose type id
                // equals the type's id is reported; a matched placed element is reported on its
                // own.
                if(element is ElementType)
                {
                    elements_Temp = new FilteredElementCollector(document).OfCategory(builtInCategory).WhereElementIsNotElementType().ToList();
                    for(int i = elements_Temp.Count - 1; i >= 0; i --)
                    {
                        if(elements_Temp[i] == null || elements_Temp[i].GetTypeId().Value != element.Id.Value)
                        {
                            elements_Temp.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    elements_Temp = new List<Element>() { element };
                }

                foreach (Element element_Temp in elements_Temp)
                {
                    // The value stays 0 when the element has no computed host area, so such
                    // elements still appear with zero square metres.
                    double volume = 0;

                    Parameter parameter = element_Temp.get_Parameter(BuiltInParameter.HOST_AREA_COMPUTED);
                    if (parameter != null && parameter.HasValue)
                    {
                        // Internal area is converted to square metres; for example, 107.64
                        // internal units give about 10 m².
                        volume = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);
                    }

                    string reference = new Reference(element_Temp).ConvertToStableRepresentation(document);

                    // Kind and name come from the compartmentation instance, not from the model
                    // element.
                    obneroQuantityItemCollection.Add(reference, typeof(ObneroCompartmentationInstance).ToString(), obneroCompartmentationInstance.Kind, obneroCompartmentationInstance.Name, volume, ObneroQuantityUnit.SquareMeters);

                }

            }

            return obneroQuantityItemCollection;
        }

        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, IEnumerable<ObneroCompartmentationEquipment> obneroCompartmentationEquipments)
        {
            if(document == null || obneroCompartmentationEquipments == null)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();
            foreach(ObneroCompartmentationEquipment obneroCompartmentationEquipment in obneroCompartmentationEquipments)
            {
                obneroQuantityItemCollection.AddRange(document.ObneroQuantityItemCollection(obneroCompartmentationEquipment));
            }

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Finds the window-category family whose name equals the equipment name and counts each
        /// placed instance of any of its types as one piece. Returns null when no such family, or
        /// no type of it, exists.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection(this Document document, ObneroCompartmentationEquipment obneroCompartmentationEquipment)
        {
            if(document == null || obneroCompartmentationEquipment == null)
            {
                return null;
            }

            List<Family> families = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().ToList();
            if(families == null || families.Count() == 0)
            {
                return null;
            }

            // Only the first matching family is used; a family with the same name in another
            // category is ignored.
            Family family = families.Find(x => x.FamilyCategory.Id.Value == (long)BuiltInCategory.OST_Windows && x?.Name == obneroCompartmentationEquipment.Name);
            if(family == null)
            {
                return null;
            }

            IEnumerable<ElementId> elementIds = family.GetFamilySymbolIds();
            if(elementIds == null || elementIds.Count() == 0)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();
            foreach (ElementId elementId in elementIds)
            {
                // FamilyInstanceFilter limits the collector to instances of this one type.
                IEnumerable<FamilyInstance> familyInstances = new FilteredElementCollector(document).WherePasses(new FamilyInstanceFilter(document, elementId)).Cast<FamilyInstance>();
                if(familyInstances != null && familyInstances.Count() != 0)
                {
                    foreach(FamilyInstance familyInstance in familyInstances)
                    {
                        string reference = new Reference(familyInstance).ConvertToStableRepresentation(document);

                        // Kind is the family name and name is the instance name, with one unit per
                        // instance.
                        obneroQuantityItemCollection.Add(reference, typeof(ObneroCompartmentationEquipment).ToString(), family.Name, familyInstance.Name, 1, ObneroQuantityUnit.Quantity);
                    }
                }
            }

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Collects duct take-offs in three passes over duct runs, duct fittings and duct
        /// accessories. Runs and fittings need a type whose manufacturer value, lowercased and
        /// trimmed, equals the literal checked below.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection_SmokeExtractionAndVentilation(this Document document, Translator.Translator translator)
        {
            if (document == null)
            {
                return null;
            }

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();

            List<MEPCurve> mEPCurves = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_DuctCurves).OfClass(typeof(MEPCurve)).Cast<MEPCurve>().ToList();
            if (mEPCurves != null && mEPCurves.Count() != 0)
            {
                foreach (MEPCurve mEPCurve in mEPCurves)
                {
                    if (mEPCurve == null)
                    {
                        continue;
                    }

                    ElementType elementType = document.GetElement(mEPCurve.GetTypeId()) as ElementType;
                    if (elementType == null)
                    {
                        continue;
                    }

                    // The manufacturer is read from the type; a missing value gives null and fails
                    // the comparison.
                    string obnero = elementType.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER)?.AsString()?.ToLower().Trim();
                    if (obnero != "obnero")
                    {
                        continue;
                    }

                    // The material parameter's name is translated before lookup. The material's
                    // value string becomes the item name, and ducts without one are skipped.
                    string material = Translator.Query.TranslateOther(translator, "RevitParameter.Material", ParameterName.Material);
                    string name = elementType.LookupParameter(material)?.AsValueString();
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        continue;
                    }

                    // Thickness in millimetres comes from two flags, each looked up on the
                    // instance and then on the type. The 120 flag set to 1 gives 50; otherwise the
                    // 60 flag set to 1 gives 30. A duct with neither flag set keeps NaN and is not
                    // reported.
                    double thickness = double.NaN;

                    string durctFireProtection_120 = Translator.Query.TranslateOther(translator, "RevitParameter.DuctFireProtection_120", ParameterName.DuctFireProtection_120);
                    Parameter parameter = mEPCurve.LookupParameter(durctFireProtection_120);
                    if (parameter == null)
                    {
                        parameter = elementType.LookupParameter(durctFireProtection_120);
                    }
                    if (parameter != null && parameter.StorageType == StorageType.Integer && parameter.HasValue)
                    {
                        if (parameter.AsInteger() == 1)
                        {
                            thickness = 50;
                        }
                    }
                    if (double.IsNaN(thickness))
                    {
                        string durctFireProtection_60 = Translator.Query.TranslateOther(translator, "RevitParameter.DuctFireProtection_60", ParameterName.DuctFireProtection_60);
                        parameter = mEPCurve.LookupParameter(durctFireProtection_60);
                        if (parameter == null)
                        {
                            parameter = elementType.LookupParameter(durctFireProtection_60);
                        }
                        if (parameter != null && parameter.StorageType == StorageType.Integer && parameter.HasValue)
                        {
                            if (parameter.AsInteger() == 1)
                            {
                                thickness = 30;
                            }
                        }
                    }

                    if (!double.IsNaN(thickness))
                    {
                        // The translated format is appended to the name with the thickness
                        // substituted; with the default format and 50, the name gains " gr50mm".
                        string info = Translator.Query.TranslateText(translator, "grubość w mm", "gr{0}mm");
                        name += string.Format(" " + info, thickness);

                        // The reported area is the duct's surface area plus thickness × 0.001 ×
                        // length × side factor. A duct without surface area or length is skipped.
                        parameter = mEPCurve.get_Parameter(BuiltInParameter.CURVE_SURFACE_AREA);
                        if (parameter != null && parameter.HasValue)
                        {
                            double volume = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);

                            parameter = mEPCurve.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
                            if (parameter != null && parameter.HasValue)
                            {
                                double length = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Meters);

                                string str_CZTER = Translator.Query.TranslateText(translator, "czterościenny", "czterościenny");
                                string str_TRZY = Translator.Query.TranslateText(translator, "trójścienny", "trójścienny");
                                string str_DWA = Translator.Query.TranslateText(translator, "dwuścienny", "dwuścienny");

                                // The side factor is set by the first translated label found in
                                // the duct's name, tested in the order shown, giving 4, 2 or 1; it
                                // stays 1 when none is found. Example: a surface of 10 m²,
                                // thickness 50, length 4 m and factor 4 give 10 + 0.05 × 4 × 4 =
                                // 10.8.
                                double side = 1;
                                if (mEPCurve.Name.Contains(str_CZTER))
                                {
                                    side = 4;
                                }
                                else if(mEPCurve.Name.Contains(str_TRZY))
                                {
                                    side = 2;
                                }
                                else if(mEPCurve.Name.Contains(str_DWA))
                                {
                                    side = 1;
                                }

                                volume = volume + thickness * 0.001 * length * side;

                                string reference = new Reference(mEPCurve).ConvertToStableRepresentation(document);

                                info = Translator.Query.TranslateText(translator, "Kanały systemowe", "Kanały systemowe");

                                obneroQuantityItemCollection.Add(reference, "Ducts", info, name, volume, ObneroQuantityUnit.SquareMeters);
                        }
                        }
                    }
                }
            }

                // Fittings use the same manufacturer and material checks, then need both a board
                // thickness and a board area parameter of double type on the instance. A fitting
                // missing either is skipped.
                List<FamilyInstance> familyInstances_DuctFitting_List = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_DuctFitting).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
                if(familyInstances_DuctFitting_List != null)
                {
                    foreach(FamilyInstance familyInstance in familyInstances_DuctFitting_List)
                    {
                        FamilySymbol familySymbol = document.GetElement(familyInstance.GetTypeId()) as FamilySymbol;
                        if(familySymbol == null)
                        {
                            continue;
                        }

                        string obnero = familySymbol.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER)?.AsString()?.ToLower().Trim();
                        if (obnero != "obnero")
                        {
                            continue;
                        }

                        string material = Translator.Query.TranslateOther(translator, "RevitParameter.Material", ParameterName.Material);
                        string name = familySymbol.LookupParameter(material)?.AsValueString();
                        if (string.IsNullOrWhiteSpace(name))
                        {
                            continue;
                        }

                        material = Translator.Query.TranslateOther(translator, "RevitParameter.PlateThickness", ParameterName.BoardThickness);

                    Parameter parameter = familyInstance.LookupParameter(material);
                        if (parameter == null || !parameter.HasValue || parameter.StorageType != StorageType.Double)
                        {
                            continue;
                        }

                        // Thickness is kept in metres and multiplied by 1000 only when it is
                        // written into the name.
                        double boardThickness = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Meters);

                        material = Translator.Query.TranslateOther(translator, "RevitParameter.PlateArea", ParameterName.BoardArea);
                    parameter = familyInstance.LookupParameter(material);
                        if (parameter == null || !parameter.HasValue || parameter.StorageType != StorageType.Double)
                        {
                            continue;
                        }

                    // The area is rounded with a 0.1 step by the SAM helper; for example, 2.347
                    // becomes 2.3.
                    double volume = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);
                        if (!double.IsNaN(volume))
                        {
                            volume = SAM.Core.Query.Round(volume, 0.1);
                        }

                    string reference = new Reference(familyInstance).ConvertToStableRepresentation(document);

                    string info = Translator.Query.TranslateText(translator, "grubość w mm", "gr{0}mm");

                    name += string.Format(" " + info, boardThickness * 1000);

                    info = Translator.Query.TranslateText(translator, "Kształtki kanałów", "Kształtki kanałów");

                    obneroQuantityItemCollection.Add(reference, "Duct Fittings", info, name, volume, ObneroQuantityUnit.SquareMeters);

                    }
                }

                HashSet<string> familyInstances_DuctAccessories_HashSet = new HashSet<string>();

                // Accessories whose type has no manufacturer value are skipped, as are those with
                // a different manufacturer.
                List<FamilyInstance> familyInstances_DuctAccessories = new FilteredElementCollector(document).OfCategory(BuiltInCategory.OST_DuctAccessory).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
                if(familyInstances_DuctAccessories != null)
                {
                    foreach(FamilyInstance familyInstance in familyInstances_DuctAccessories)
                    {
                        FamilySymbol familySymbol = document.GetElement(familyInstance.GetTypeId()) as FamilySymbol;
                        if(familySymbol == null)
                        {
                            continue;
                        }    

                        Parameter parameter = familySymbol.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER);
                        if(parameter == null || !parameter.HasValue)
                        {
                            familyInstances_DuctAccessories_HashSet.Add(string.Format("{0}: {1}", familySymbol.FamilyName, familySymbol.Name));
                            continue;
                        }

                        string obnero = parameter.AsString()?.ToLower().Trim();
                        if (obnero != "obnero")
                        {
                            continue;
                        }

                        // The material name is looked up on the type, then on the instance, then
                        // under the literal name "Material". An accessory with none of these is
                        // skipped.
                        string material = Translator.Query.TranslateOther(translator, "RevitParameter.Material", ParameterName.Material);
                        string name = familySymbol.LookupParameter(material)?.AsValueString();
                        if (string.IsNullOrWhiteSpace(name))
                        {
                            name = familyInstance.LookupParameter(material)?.AsValueString();
                            if(string.IsNullOrWhiteSpace(name))
                            {
                                name = familyInstance.LookupParameter("Material")?.AsValueString();
                                if(string.IsNullOrWhiteSpace(name))
                                {
                                    continue;
                                }
                            }
                        }

                        if (string.IsNullOrWhiteSpace(name))
                        {
                            continue;
                        }

                        // The family name, trimmed and lowercased, decides the item kind by
                        // testing whether it contains translated labels. The labels are lowercased
                        // too, so the test ignores case.
                        string familyName = familyInstance.Symbol.FamilyName?.Trim().ToLower();
                        if (string.IsNullOrWhiteSpace(familyName))
                        {
                            continue;
                        }

                        string reference = new Reference(familyInstance).ConvertToStableRepresentation(document);

                        // Families containing the first label are counted as one piece under a
                        // fixed translated name, with no area or thickness.
                        if (familyName.Contains(Translator.Query.TranslateText(translator, "podwieszenie", "podwieszenie").ToLower()))
                        {
                            string info = Translator.Query.TranslateText(translator, "podwieszenie", "podwieszenie");
                            obneroQuantityItemCollection.Add(reference, "Duct Accessories", info, Translator.Query.TranslateText(translator, "Podwieszenie OBNERO", "Podwieszenie OBNERO"), 1, ObneroQuantityUnit.Quantity);
                        }
                        else
                        {
                            // Otherwise, the label groups choose both the kind text and which
                            // thickness parameter to read: the band label uses the band thickness,
                            // and the transition and strengthening labels use the board thickness.
                            // The three transition keys are tested separately because each is
                            // translated on its own. Families that match none of the labels are
                            // skipped.
                            string info = null;
                            string material_Thickness = null;

                            string band = Translator.Query.TranslateText(translator, "opaska", "opaska");
                            string transition_1 = Translator.Query.TranslateText(translator, "przejście_1", "przejście");
                            string transition_2 = Translator.Query.TranslateText(translator, "przejście_2", "przejście");
                            string transition_3 = Translator.Query.TranslateText(translator, "przejście_3", "przejście");
                            string strengthening = Translator.Query.TranslateText(translator, "wzmocnienie", "wzmocnienie");

                            string str_band = band.ToLower();
                            string str_transition_1 = transition_1.ToLower();
                            string str_transition_2 = transition_2.ToLower();
                            string str_transition_3 = transition_3.ToLower();
                            string str_strengthening = strengthening.ToLower();

                            if (familyName.Contains(str_band))
                            {
                                info = Translator.Query.TranslateText(translator, "Opaski", "Opaski");
                                material_Thickness = Translator.Query.TranslateOther(translator, "RevitParameter.BandThickness", ParameterName.BandThickness);
                            }
                            else if (familyName.Contains(str_transition_1) || familyName.Contains(str_transition_2) || familyName.Contains(str_transition_3))
                            {
                                info = Translator.Query.TranslateText(translator, "Przejścia", "Przejścia");
                                material_Thickness = Translator.Query.TranslateOther(translator, "RevitParameter.PlateThickness", ParameterName.BoardThickness);
                            }
                            else if (familyName.Contains(str_strengthening))
                            {
                                info = Translator.Query.TranslateText(translator, "Wzmocnienie", "Wzmocnienie");
                                material_Thickness = Translator.Query.TranslateOther(translator, "RevitParameter.PlateThickness", ParameterName.BoardThickness);
                            }
                            else
                            {
                                familyInstances_DuctAccessories_HashSet.Add(string.Format("{0}: {1}", familySymbol.FamilyName, familySymbol.Name));
                                continue;
                            }

                            // Area stays NaN when there is no board area double; the item is then
                            // counted as one piece instead of in square metres.
                            double volume = double.NaN;

                            material = Translator.Query.TranslateOther(translator, "RevitParameter.PlateArea", ParameterName.BoardArea);
                            parameter = familyInstance.LookupParameter(material);
                            if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
                            {
                                volume = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);
                            }

                            // Thickness is read from the instance first and falls back to the type
                            // when the instance value is missing, empty or not a double. When
                            // found, it is appended to the name in millimetres.
                            parameter = familyInstance.LookupParameter(material_Thickness);
                            if (parameter == null || !parameter.HasValue || parameter.StorageType != StorageType.Double)
                            {
                                parameter = familySymbol.LookupParameter(material_Thickness);
                            }
                            if (parameter != null)
                            {
                                double thickness = double.NaN;
                                thickness = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Meters);

                                string info_Thickness = Translator.Query.TranslateText(translator, "grubość w mm", "gr{0}mm");
                                name += string.Format(" " + info_Thickness, thickness * 1000);
                            }

                            if (double.IsNaN(volume))
                            {
                                obneroQuantityItemCollection.Add(reference, "Duct Accessories", info, name, 1, ObneroQuantityUnit.Quantity);
                            }
                            else
                            {
                                obneroQuantityItemCollection.Add(reference, "Duct Accessories", info, name, volume, ObneroQuantityUnit.SquareMeters);
                            }
                            

                        }
                    }

                }

                return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Structural protection take-off: finds column and framing families, keeps types whose
        /// lowercased manufacturer value contains the literal, and reports one area item per board
        /// layer for each placed instance. Returns null when no instance qualifies.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection_StructuralProtection(this Document document, Translator.Translator translator)
        {
            if (document == null)
            {
                return null;
            }

            List<Family> families = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().ToList();

            List<FamilyInstance> familyInstances = new List<FamilyInstance>();
            foreach (Family family in families)
            {
                if (family == null)
                {
                    continue;
                }

                // The family category id is cast to the built-in category enum so it can be
                // compared with the two structural categories.
                BuiltInCategory builtInCategory = (BuiltInCategory)family.FamilyCategory.Id.Value;

                if ((int)builtInCategory == (int)BuiltInCategory.OST_StructuralColumns || (int)builtInCategory == (int)BuiltInCategory.OST_StructuralFraming)
                {
                    IEnumerable<ElementId> elementIds = family.GetFamilySymbolIds();
                    if (elementIds == null)
                    {
                        continue;
                    }

                    foreach (ElementId elementId in elementIds)
                    {
                        FamilySymbol familySymbol = document.GetElement(elementId) as FamilySymbol;
                        if (familySymbol == null)
                        {
                            continue;
                        }

                        string obnero = familySymbol.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER)?.AsString()?.ToLower().Trim();
                        // A containment test is used here rather than the equality used for ducts,
                        // so extra text around the manufacturer value still passes.
                        if (string.IsNullOrWhiteSpace(obnero) || !obnero.Contains("obnero"))
                        {
                            continue;
                        }

                        // Instances are gathered per qualifying type and pooled before any
                        // parameters are read.
                        List<FamilyInstance> familyInstances_Temp = new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)).WherePasses(new FamilyInstanceFilter(document, elementId)).Cast<FamilyInstance>().ToList();
                        if (familyInstances_Temp == null || familyInstances_Temp.Count == 0)
                        {
                            continue;
                        }

                        familyInstances.AddRange(familyInstances_Temp);
                    }
                }
            }

            if (familyInstances == null || familyInstances.Count == 0)
            {
                return null;
            }

            string material = null;

            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();

            foreach (FamilyInstance familyInstance in familyInstances)
            {
                // Instances without a positive board area in square metres are skipped.
                material = Translator.Query.TranslateOther(translator, "RevitParameter.PlateArea", ParameterName.BoardArea);
                Parameter parameter = familyInstance.LookupParameter(material);
                if (parameter == null || parameter.StorageType != StorageType.Double || !parameter.HasValue)
                {
                    continue;
                }

                double volume = UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.SquareMeters);
                if (double.IsNaN(volume) || volume <= 0)
                {
                    continue;
                }

                string reference = new Reference(familyInstance).ConvertToStableRepresentation(document);

                string str_Beams = Translator.Query.TranslateText(translator, "Zabezpieczenie belek", "Zabezpieczenie belek");
                string str_Columns = Translator.Query.TranslateText(translator, "Zabezpieczenie słupów", "Zabezpieczenie słupów");
                // Framing instances get the beam label; every other instance gets the column
                // label.
                string str = familyInstance.Category.Id.Value == (long)BuiltInCategory.OST_StructuralFraming ? str_Beams : str_Columns;

                FamilySymbol familySymbol = familyInstance.Document.GetElement(familyInstance.GetTypeId()) as FamilySymbol;
                if (familySymbol != null)
                {
                    // The item name starts from the display string of the type's base-level-offset
                    // built-in parameter. Without that value, the instance contributes nothing.
                    parameter = familySymbol.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
                    if (parameter != null && parameter.HasValue)
                    {
                        string name = parameter.AsValueString();

                        material = Translator.Query.TranslateOther(translator, "RevitParameter.BoardCount", ParameterName.BoardCount);

                        parameter = familySymbol.LookupParameter(material);
                        if (parameter != null && parameter.HasValue)
                        {
                            // One item is added per board layer up to the board count, each
                            // carrying the instance's full board area and the layer thickness,
                            // rounded to 0.1 mm, in its name. Layers 1 to 3 use their own default
                            // parameter names and any later layer uses the fourth, while the
                            // translation key always carries the layer number. Example: a count of
                            // 2 with 12.5 and 15 mm boards gives two items of the same area, whose
                            // names end in " 12.5mm" and " 15mm".
                            int boardCount = parameter.AsInteger();
                            for(int i = 1; i <= boardCount; i++)
                            {
                                switch (i)
                                {
                                    case 3:
                                        material = ParameterName.BoardThickness_3;
                                        break;
                                    case 2:
                                        material = ParameterName.BoardThickness_2;
                                        break;
                                    case 1:
                                        material = ParameterName.BoardThickness_1;
                                        break;
                                    default:
                                        material = ParameterName.BoardThickness_4;
                                        break;
                                }

                                material = Translator.Query.TranslateOther(translator, string.Format("RevitParameter.BoardThickness_{0}", i), material);

                                parameter = familySymbol.LookupParameter(material);
                                if (parameter != null && parameter.HasValue)
                                {
                                    string name_Board = name + string.Format(" {0}mm", System.Math.Round(UnitUtils.ConvertFromInternalUnits(parameter.AsDouble(), UnitTypeId.Millimeters), 1).ToString());
                                    obneroQuantityItemCollection.Add(reference, typeof(ObneroStructuralProtectionInstance).ToString(), str, name_Board, volume, ObneroQuantityUnit.SquareMeters);
                                }

                            }

                        }


                    }
                }
            }

            return obneroQuantityItemCollection;
        }

        /// <summary>
        /// Fire-stopping take-off over generic-model families. For each type with a type name and
        /// the exact manufacturer value, each placed instance can add up to three items: volume in
        /// litres, tape length in metres, and a diameter entry counted as one piece.
        /// </summary>
        public static ObneroQuantityItemCollection ObneroQuantityItemCollection_FireStopping(this Document document, Translator.Translator translator)
        {
            if (document == null)
            {
                return null;
            }

            List<Family> families = new FilteredElementCollector(document).OfClass(typeof(Family)).Cast<Family>().ToList();
            if (families == null || families.Count() == 0)
            {
                return null;
            }

            // Removing from the back keeps indices valid while families outside the generic model
            // category are dropped.
            for (int i = families.Count - 1; i >= 0; i--)
            {
                if (families[i].FamilyCategory.Id.Value != (long)BuiltInCategory.OST_GenericModel)
                {
                    families.RemoveAt(i);
                }
            }

            if (families == null || families.Count() == 0)
            {
                return null;
            }


            // The three parameter names are translated once and reused for every instance.
            string volume = Translator.Query.TranslateOther(translator, "RevitParameter.Volume", ParameterName.Volume);
            string diameter = Translator.Query.TranslateOther(translator, "RevitParameter.Diameter", ParameterName.PenetrationDiameter);
            string tapeLength = Translator.Query.TranslateOther(translator, "RevitParameter.TapeLength", ParameterName.TapeLength);


            ObneroQuantityItemCollection obneroQuantityItemCollection = new ObneroQuantityItemCollection();

            foreach (Family family in families)
            {
                IEnumerable<ElementId> elementIds = family.GetFamilySymbolIds();
                if (elementIds == null || elementIds.Count() == 0)
                {
                    continue;
                }

                foreach (ElementId elementId in elementIds)
                {
                    FamilySymbol familySymbol = document.GetElement(elementId) as FamilySymbol;
                    if (familySymbol != null)
                    {
                        // The type-name value serves as both kind and name for the volume and tape
                        // items; types without it are skipped.
                        string name = familySymbol.get_Parameter(BuiltInParameter.ALL_MODEL_TYPE_NAME)?.AsString();
                        if (string.IsNullOrWhiteSpace(name))
                        {
                            continue;
                        }

                        Parameter parameter = familySymbol.get_Parameter(BuiltInParameter.ALL_MODEL_MANUFACTURER);
                        if (parameter == null || !parameter.HasValue)
                        {
                            continue;
                        }

                        string manufacturer = parameter.AsString()?.Trim().ToLower();
                        if (manufacturer != "obnero")
                        {
                            continue;
                        }

                        IEnumerable<FamilyInstance> familyInstances = new FilteredElementCollector(document).WherePasses(new FamilyInstanceFilter(document, elementId)).Cast<FamilyInstance>();
                        if (familyInstances != null && familyInstances.Count() != 0)
                        {
                            foreach (FamilyInstance familyInstance in familyInstances)
                            {
                                if (familyInstance == null)
                                {
                                    continue;
                                }

                                // Each of the three parameters is looked up on the instance first
                                // and then on its type.
                                Parameter parameter_Volume = familyInstance.LookupParameter(volume);
                                if (parameter_Volume == null)
                                {
                                    parameter_Volume = familyInstance.Symbol.LookupParameter(volume);
                                }

                                Parameter parameter_Diameter = familyInstance.LookupParameter(diameter);
                                if (parameter_Diameter == null)
                                {
                                    parameter_Diameter = familyInstance.Symbol.LookupParameter(diameter);
                                }

                                Parameter parameter_TapeLength = familyInstance.LookupParameter(tapeLength);
                                if (parameter_TapeLength == null)
                                {
                                    parameter_TapeLength = familyInstance.Symbol.LookupParameter(tapeLength);
                                }

                                if(volume == null && diameter == null && tapeLength == null)
                                {
                                    break;
                                }

                                string reference = new Reference(familyInstance).ConvertToStableRepresentation(document);

                                // Volume is converted from internal units to litres; non-positive
                                // or NaN results are not reported.
                                if (parameter_Volume != null && parameter_Volume.HasValue)
                                {
                                    double value = parameter_Volume.AsDouble();
                                    value = UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Liters);
                                    if (!double.IsNaN(value) && value > 0)
                                    {
                                        obneroQuantityItemCollection.Add(reference, typeof(ObneroFireStoppingSystemInstance).ToString(), name, name, value, ObneroQuantityUnit.Liters);
                                    }
                                }

                                // Tape length is converted to metres and reported only when
                                // positive.
                                if (parameter_TapeLength != null && parameter_TapeLength.HasValue)
                                {
                                    double value = parameter_TapeLength.AsDouble();
                                    value = UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Meters);
                                    if (!double.IsNaN(value) && value > 0)
                                    {
                                        obneroQuantityItemCollection.Add(reference, typeof(ObneroFireStoppingSystemInstance).ToString(), name, name, value, ObneroQuantityUnit.Meters);
                                    }
                                }

                                if (parameter_Diameter != null && parameter_Diameter.HasValue)
                                {
                                    double value = parameter_Diameter.AsDouble();
                                    value = UnitUtils.ConvertFromInternalUnits(value, UnitTypeId.Millimeters);
                                    if (!double.IsNaN(value) && value > 0)
                                    {
                                        // Diameter is rounded to whole millimetres and prefixed
                                        // with Ø, so 110.4 mm gives Ø110, reported as a one-piece
                                        // item.
                                        string diameter_Document = string.Format("Ø{0}", Math.Round(value).ToString());
                                        obneroQuantityItemCollection.Add(reference, typeof(ObneroFireStoppingSystemInstance).ToString(), name, diameter_Document, 1, ObneroQuantityUnit.Quantity);
                                    }
                                }
                            }
                        }
                    }

                }
            }

            return obneroQuantityItemCollection;
        }
    
    }

}
