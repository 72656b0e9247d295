/*
 * Checks that a section's outline decides its steel support type: a rectangle by width against
 * height, and a fine regular polygon as a circle.
 */
using Melbetia.Core;
using Melbetia.Core.Fentedor;
using SAM.Geometry.Planar;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Melbetia.Fentedor.Tests
{
    public class FentedorSteelSupportTypeTests
    {
        /// <summary>
        /// Axis-aligned rectangle from the origin, width along X and height along Y, with the
        /// second section argument null.
        /// </summary>
        private static MelbetiaSection2D Rectangle(double width, double height)
        {
            return new MelbetiaSection2D(new Polygon2D(new List<Point2D>() { new Point2D(0, 0), new Point2D(width, 0), new Point2D(width, height), new Point2D(0, height) }), null);
        }

        [Fact]
        public void SectionGivesTheSteelSupportTypeOfItsProfile()
        {
            // 64 points π/32 apart on a circle of radius 0.1.
            MelbetiaSection2D circle = new MelbetiaSection2D(new Polygon2D(Enumerable.Range(0, 64).Select(i => new Point2D(0.1 * Math.Cos(i * Math.PI / 32), 0.1 * Math.Sin(i * Math.PI / 32)))), null);

            Assert.Equal(FentedorSteelSupportType.Rectangle_Horizontal, Rectangle(0.3, 0.2).FentedorSteelSupportType());
            Assert.Equal(FentedorSteelSupportType.Rectangle_Vertical, Rectangle(0.2, 0.3).FentedorSteelSupportType());
            Assert.Equal(FentedorSteelSupportType.Square, Rectangle(0.2, 0.2).FentedorSteelSupportType());
            Assert.Equal(FentedorSteelSupportType.Circle, circle.FentedorSteelSupportType());
        }
    }
}
