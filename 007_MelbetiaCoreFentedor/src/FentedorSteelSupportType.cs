/*
 * Works out the steel support profile type in several ways: from a text label, from a system's
 * SteelSupportType parameter, from a filter's value, or from the shape of a 2D section. It also
 * lists the types offered for each dimension entry mode. The system and filter overloads only
 * fetch text for the string overload, and the extrusion overload hands its section to the
 * geometric one. All five lookup overloads return Undefined for null or unmatched input.
 */
using SAM.Geometry.Planar;
using System;
using System.ComponentModel;

namespace Melbetia.Core.Fentedor
{
    public static partial class Query
    {
        /// <summary>
        /// The whole text must match exactly, case included, one of the labels from the Description
        /// extension method. Those labels come from that method's switch, not from the enum's
        /// [Description] attributes.
        /// </summary>
        public static FentedorSteelSupportType FentedorSteelSupportType(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                // The type is qualified with its namespace because, inside Query, the bare name
                // FentedorSteelSupportType binds to these methods.
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            // Undefined is visited too, but Description() gives null for it, so Equals is false.
            // With no match the loop ends and Undefined is returned.
            foreach (FentedorSteelSupportType fentedorSteelSupportType in System.Enum.GetValues(typeof(FentedorSteelSupportType)))
            {
                string description = fentedorSteelSupportType.Description();
                if (text.Equals(description))
                {
                    return fentedorSteelSupportType;
                }
            }

            return Fentedor.FentedorSteelSupportType.Undefined;
        }

        public static FentedorSteelSupportType FentedorSteelSupportType(this FentedorSystem fentedorSystem)
        {
            if (fentedorSystem == null)
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            if (!fentedorSystem.TryGetParameterValue(FentedorSpecification.ParameterName.SteelSupportType, out string text) || string.IsNullOrWhiteSpace(text))
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            return FentedorSteelSupportType(text);
        }

        public static FentedorSteelSupportType FentedorSteelSupportType(this FentedorSteelSupportTypeFilter fentedorSteelSupportTypeFilter)
        {
            if (fentedorSteelSupportTypeFilter == null)
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            return FentedorSteelSupportType(fentedorSteelSupportTypeFilter.Value);
        }

        /// <summary>
        /// The tests run in a fixed order, each only if the ones before did not return: span (IPN),
        /// outline length (Circle), aspect (Square), then orientation. IPE, HEA, HEB and HEM never
        /// come out of this method.
        /// </summary>
        public static FentedorSteelSupportType FentedorSteelSupportType(this Melbetia.Core.MelbetiaSection2D melbetiaSection2D)
        {
            Polygon2D polygon2D = melbetiaSection2D?.Polygon2D;
            if (polygon2D == null)
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            Rectangle2D rectangle2D = melbetiaSection2D.GetRectangle2D();
            if (rectangle2D == null)
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            Point2D centriod = rectangle2D.GetCentroid();
            double max = Math.Max(rectangle2D.Width, rectangle2D.Height);
            // Each centre line runs max to both sides of the centroid. It is therefore at least as
            // long as either side and reaches past the rectangle.
            Segment2D segmentW = new Segment2D(centriod.GetMoved(rectangle2D.WidthDirection * max), centriod.GetMoved(rectangle2D.WidthDirection.GetNegated() * max));
            Segment2D segmentH = new Segment2D(centriod.GetMoved(rectangle2D.HeightDirection * max), centriod.GetMoved(rectangle2D.HeightDirection.GetNegated() * max));

            Point2D point2D_Min;
            Point2D point2D_Max;
            double distanceW = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segmentW, polygon2D), out point2D_Min, out point2D_Max);
            double distanceH = SAM.Geometry.Planar.Query.MaxDistance(SAM.Geometry.Planar.Query.Intersections(segmentH, polygon2D), out point2D_Min, out point2D_Max);

            double distanceRectangle2D = rectangle2D.Width + rectangle2D.Height;
            double distanceD = distanceW + distanceH;
            // A relative gap of more than 5% between the two spans and Width + Height gives IPN.
            // Example: a rectangle of 100 × 200 with spans 6 and 200 gives |206 − 300| / 300 ≈
            // 0.31. If both sums are 0 the ratio is NaN and the test is false.
            if (Math.Abs(distanceD - distanceRectangle2D) / Math.Max(distanceD, distanceRectangle2D) > 0.05)
            {
                return Fentedor.FentedorSteelSupportType.IPN;
            }

            double lengthCircle = polygon2D.GetLength();
            double lengthRectangle = rectangle2D.GetLength();

            // The same 5% test is applied to the polygon length and the rectangle length. Example:
            // 314 against 400 gives 86 / 400 ≈ 0.215, so Circle.
            if (Math.Abs(lengthCircle - lengthRectangle) / Math.Max(lengthCircle, lengthRectangle) > 0.05)
            {
                return Fentedor.FentedorSteelSupportType.Circle;
            }

            // Sides within 1% of each other count as square. Example: 100 and 100.5 give 0.5 /
            // 100.5 ≈ 0.005.
            if (Math.Abs(rectangle2D.Width - rectangle2D.Height) / Math.Max(rectangle2D.Width, rectangle2D.Height) < 0.01)
            {
                return Fentedor.FentedorSteelSupportType.Square;
            }

            // Width 120 with height 100 gives Rectangle_Horizontal, and width 100 with height 120
            // gives Rectangle_Vertical.
            if (rectangle2D.Width > rectangle2D.Height)
            {
                return Fentedor.FentedorSteelSupportType.Rectangle_Horizontal;
            }

            return Fentedor.FentedorSteelSupportType.Rectangle_Vertical;
        }

        public static FentedorSteelSupportType FentedorSteelSupportType(this MelbetiaExtrusion melbetiaExtrusion)
        {
            MelbetiaSection2D melbetiaSection2D = melbetiaExtrusion?.MelbetiaSection2D;
            if (melbetiaSection2D == null)
            {
                return Fentedor.FentedorSteelSupportType.Undefined;
            }

            if (melbetiaSection2D != null)
            {
                return melbetiaSection2D.FentedorSteelSupportType();
            }

            return Fentedor.FentedorSteelSupportType.Undefined;
        }

        /// <summary>
        /// Standard gets all nine non-Undefined types. User, Undefined and any other value get the
        /// four closed types plus IPN. The list is never null.
        /// </summary>
        public static System.Collections.Generic.List<FentedorSteelSupportType> FentedorSteelSupportTypes(this FentedorDimensionsType fentedorDimensionsType)
        {
            System.Collections.Generic.List<FentedorSteelSupportType> result = null;

            if (fentedorDimensionsType == FentedorDimensionsType.Standard)
            {
                result = new System.Collections.Generic.List<FentedorSteelSupportType>()
                {
                    Fentedor.FentedorSteelSupportType.Rectangle_Vertical,
                    Fentedor.FentedorSteelSupportType.Rectangle_Horizontal,
                    Fentedor.FentedorSteelSupportType.Square,
                    Fentedor.FentedorSteelSupportType.Circle,
                    Fentedor.FentedorSteelSupportType.IPN,
                    Fentedor.FentedorSteelSupportType.IPE,
                    Fentedor.FentedorSteelSupportType.HEA,
                    Fentedor.FentedorSteelSupportType.HEB,
                    Fentedor.FentedorSteelSupportType.HEM
                };
            }
            else
            {
                result = new System.Collections.Generic.List<FentedorSteelSupportType>()
                {
                    Fentedor.FentedorSteelSupportType.Rectangle_Vertical,
                    Fentedor.FentedorSteelSupportType.Rectangle_Horizontal,
                    Fentedor.FentedorSteelSupportType.Square,
                    Fentedor.FentedorSteelSupportType.Circle,
                    Fentedor.FentedorSteelSupportType.IPN
                };
            }

            return result;
        }
    }

    [Description("Fentedor Dimensions Type")]
    public enum FentedorDimensionsType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("STANDARDOWE WYMIARY (WYBÓR Z LISTY)")]
        Standard,
        
        [Description("CHCĘ WPISAĆ WYMIARY SAMODZIELNIE")]
        User,
    }

    /// <summary>
    /// Members are numbered from 0 in declaration order, so Undefined is 0 and is the default
    /// value. Inserting a member renumbers every member after it.
    /// </summary>
    [Description("Fentedor Steel Support Type")]
    public enum FentedorSteelSupportType
    {
        [Description("Nieokreślony")]
        Undefined,

        [Description("Profil zamknięty, prostokątny (b < h)")]
        Rectangle_Horizontal,

        [Description("Profil zamknięty, prostokątny (b > h)")]
        Rectangle_Vertical,

        [Description("Profil zamknięty, kwadratowy (b = h)")]
        Square,

        [Description("Profil zamknięty, okrągły")]
        Circle,

        [Description("Dwuteownik normalny IPN")]
        IPN,

        [Description("Dwuteownik równoległościenny IPE")]
        IPE,

        [Description("Dwuteownik szerokostopowy HEA")]
        HEA,

        [Description("Dwuteownik szerokostopowy HEB")]
        HEB,

        [Description("Dwuteownik szerokostopowy HEM")]
        HEM,
    }
}
