/*
 * Turns a placed family instance so that it follows a duct segment and the duct's cross-section.
 * The first stage rotates the instance about its start point. The axis is perpendicular to both a
 * reference vector (X or Z) and the segment direction, which carries that reference onto the
 * segment. The second stage spins the instance about the segment line in quarter turns. It stops
 * once the long side of the instance's section rectangle, measured in a plane through the segment
 * midpoint, matches the long side of the duct profile. Every check re-reads the instance after the
 * previous rotation, so the rotations add up on the element's Location and their order matters.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using SAM.Core;
using SAM.Geometry;
using SAM.Geometry.Spatial;
using System.Collections.Generic;

namespace Melbetia.Revit.Obnero
{
    public static partial class Modify
    {
        /// <summary>
        /// Changes only the instance's Location. The segment's start point is the pivot for every
        /// rotation, and the segment direction is the spin axis in the second stage.
        /// </summary>
        public static void Rotate(this FamilyInstance familyInstance, Duct duct, Segment3D location, Alignment alignment)
        {
            if (familyInstance == null || location == null || alignment == Alignment.Undefined || duct == null)
            {
                return;
            }

            XYZ origin = Convert.ToRevit(location[0], true);
            XYZ direction = Convert.ToRevit(location.Direction, false);

            // A NaN angle with a null axis means no first-stage rotation. That is what happens
            // when the direction is already within 0.001 of +Z or +X, and the method then goes
            // straight to the profile stage.
            double angle = double.NaN;
            XYZ axis = null;
            if (!direction.IsAlmostEqualTo(XYZ.BasisZ, 0.001))
            {
                if (direction.IsAlmostEqualTo(-XYZ.BasisZ, 0.001))
                {
                    // For a direction opposite to Z, the cross product with Z would be zero, so a
                    // fixed half-turn about X is used instead.
                    angle = System.Math.PI;
                    axis = XYZ.BasisX;
                }

                else if (!direction.IsAlmostEqualTo(XYZ.BasisX, 0.001))
                {
                    if (direction.IsAlmostEqualTo(-XYZ.BasisX, 0.001))
                    {
                        // Same idea for a direction opposite to X: a half-turn about Z replaces
                        // the degenerate cross product.
                        angle = System.Math.PI;
                        axis = XYZ.BasisZ;
                    }
                    else
                    {
                        // Horizontal uses X as the reference and any other alignment uses Z.
                        // Example: Horizontal with direction (0,1,0) gives axis X×Y = Z and angle
                        // π/2, so X is turned onto Y.
                        XYZ vector_alignment = alignment == Alignment.Horizontal ? XYZ.BasisX : XYZ.BasisZ;

                        axis = vector_alignment.CrossProduct(direction);

                        // A cross product shorter than 0.001 gives no usable axis. The method then
                        // ends here, leaving the instance unrotated and skipping the profile stage
                        // too.
                        if (axis.IsZeroLength() || axis.GetLength() < 0.001)
                        {
                            return;
                        }

                        angle = vector_alignment.AngleTo(direction);
                    }

                }
            }

            if (!double.IsNaN(angle) && axis != null)
            {
                familyInstance.Location.Rotate(Line.CreateUnbound(origin, axis), angle);
            }

            // The profile stage runs only when the duct yields a profile face. That face's plane
            // is moved to the segment midpoint so the instance's rectangle is taken in a
            // cross-section there.
            Face3D face3D = Query.Profile(duct);
            if (face3D != null)
            {
                SAM.Geometry.Spatial.Plane plane = face3D.GetPlane();
                plane = new SAM.Geometry.Spatial.Plane(plane, location.Mid());

                Rectangle3D rectangle3D_Duct = SAM.Geometry.Spatial.Create.Rectangle3D(face3D, Tolerance.Micrometre);

                Rectangle3D rectangle3D_FamilyInstance = Query.Rectangle3D(familyInstance, plane);

                // The duct's reference edge is the longer side of its profile rectangle. For
                // example, 400 wide by 200 high gives WidthDirection.
                Vector3D direction_Duct = rectangle3D_Duct.Width > rectangle3D_Duct.Height ? rectangle3D_Duct.WidthDirection : rectangle3D_Duct.HeightDirection;
                direction_Duct.Round(Tolerance.Micrometre);
                Vector3D direction_FamilyInstance = rectangle3D_FamilyInstance.Width > rectangle3D_FamilyInstance.Height ? rectangle3D_FamilyInstance.WidthDirection : rectangle3D_FamilyInstance.HeightDirection;

                direction_Duct.Round(Tolerance.Micrometre);

                bool good = false;

                // The first spin is π minus the angle between the two long sides, rounded to 0.001
                // rad. For example, an angle of 0.5 gives a spin of about 2.642.
                angle = System.Math.PI - SAM.Core.Query.Round(Convert.ToRevit( direction_Duct, false).AngleTo(Convert.ToRevit(direction_FamilyInstance, false)), 0.001);
                familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), angle);
                // Up to four quarter turns cover every 90° orientation. After each turn the
                // rectangle is measured again and its long side is compared with the duct's long
                // side.
                for (int i = 0; i < 4; i++)
                {
                    rectangle3D_FamilyInstance = Query.Rectangle3D(familyInstance, plane);

                    // A square section has no long side. In that case the side that still matches
                    // the previously tracked direction is kept, so the comparison follows the same
                    // edge between turns.
                    if (rectangle3D_FamilyInstance.Width.AlmostEqual(rectangle3D_FamilyInstance.Height, Tolerance.Micrometre))
                    {
                        direction_FamilyInstance = new List<Vector3D>() { rectangle3D_FamilyInstance.WidthDirection, rectangle3D_FamilyInstance.HeightDirection }.Find(x => x.AlmostEqual(direction_FamilyInstance, Tolerance.Micrometre));
                    }

                    // Find gives null when neither side of the square matches, and the code then
                    // falls back to the width or height rule.
                    if (direction_FamilyInstance == null)
                    {
                        direction_FamilyInstance = rectangle3D_FamilyInstance.Width > rectangle3D_FamilyInstance.Height ? rectangle3D_FamilyInstance.WidthDirection : rectangle3D_FamilyInstance.HeightDirection;
                    }

                    direction_Duct.Round(Tolerance.Micrometre);
                    if (direction_FamilyInstance.AlmostSimilar(direction_Duct, 0.001))
                    {
                        good = true;
                        break;
                    }

                    familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), System.Math.PI * 0.5);
                }

                // The match is tested before this extra half-turn. The instance therefore finishes
                // π about the segment away from the matched orientation.
                if (good)
                {
                    familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), System.Math.PI);
                    return;
                }

                // With no match after four turns, a second attempt measures again, rotates by the
                // plain angle (not π minus it) and repeats the four quarter-turn checks.
                rectangle3D_FamilyInstance = Query.Rectangle3D(familyInstance, plane);
                direction_FamilyInstance = rectangle3D_FamilyInstance.Width > rectangle3D_FamilyInstance.Height ? rectangle3D_FamilyInstance.WidthDirection : rectangle3D_FamilyInstance.HeightDirection;

                angle = SAM.Core.Query.Round(Convert.ToRevit(direction_Duct, false).AngleTo(Convert.ToRevit(direction_FamilyInstance, false)), 0.001);
                familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), angle);
                for (int i = 0; i < 4; i++)
                {
                    rectangle3D_FamilyInstance = Query.Rectangle3D(familyInstance, plane);
                    direction_FamilyInstance = rectangle3D_FamilyInstance.Width > rectangle3D_FamilyInstance.Height ? rectangle3D_FamilyInstance.WidthDirection : rectangle3D_FamilyInstance.HeightDirection;

                    direction_Duct.Round(Tolerance.Micrometre);
                    if (direction_FamilyInstance.AlmostSimilar(direction_Duct, 0.001))
                    {
                        good = true;
                        break;
                    }

                    familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), System.Math.PI * 0.5);
                }

                // This closing half-turn runs whether or not the second loop found a match.
                familyInstance.Location.Rotate(Line.CreateUnbound(origin, direction), System.Math.PI);

            }
        }
    }
}
