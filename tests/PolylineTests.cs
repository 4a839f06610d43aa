using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using Xunit;
using static seaUrchin.Tests.Solve;

namespace seaUrchin.Tests
{
    public class PolylineTests
    {
        static readonly object[] Row = { new Point3d(0, 0, 0), new Point3d(4, 0, 0), new Point3d(2, 0, 0), new Point3d(10, 0, 0) };

        /// <summary>
        /// An open loft of two unit lines, at Z 0 and Z 1.
        /// </summary>
        static Brep Strip() => Brep.CreateFromLoft(new[] { Line(0, 0, 0, 1, 0, 0), Line(0, 0, 1, 1, 0, 1) }, Point3d.Unset, Point3d.Unset, LoftType.Normal, false)[0];

        [Fact]
        public void PLPrepChainsNearestNeighboursIntoSegments()
        {
            var segments = Run(new LinePrep(), Row).Select(Vertices).ToList();
            // Each point's rim point lies 1 below it in X.
            Assert.Equal(new[] { 0.0, -1, -1, 1, 1, 2, 2, 3, 3, 4, 4, 9, 9, 10 }, segments.SelectMany(s => s).Select(p => p.X));
        }

        [Fact]
        public void PLPrepSizeCapsTheSegmentCount()
        {
            Assert.Equal(2, Run(new LinePrep(), Row, new object[] { 2 }).Count);
        }

        [Fact]
        public void SpeciesASamplesClosesAndFlattens()
        {
            Polyline loop = Vertices(Run(new Animal1(), new object[] { Line(0, 0, 1, 23, 0, 3) }).Single());
            Assert.Equal(232, loop.Count);
            Near(new Point3d(1, 0, 0), loop[10]);
            Near(new Point3d(23, 0, 0), loop[230]);
            Near(new Point3d(0, 0, 0), loop[231]);
        }

        [Fact]
        public void SpeciesBSlicesTheLoftIntoOnePolyline()
        {
            var polyline = (Polyline)Run(new Animal2(), new object[] { Line(0, 0, 0, 1, 0, 0), Line(0, 0, 1, 1, 0, 1) }).Single();
            // 11 planes from Z 0 to 1 each cut the loft and its closing band: two contours of two points.
            Assert.Equal(44, polyline.Count);
            Near(new Point3d(1, 0, 0), polyline[1]);
            Near(new Point3d(0, 0, 0.1), polyline[4]);
            Near(new Point3d(1, 0, 1), polyline[43]);

            var below = (Polyline)Run(new Animal2(), new object[] { Line(0, 0, -2, 1, 0, -2), Line(0, 0, -1, 1, 0, -1) }).Single();
            Assert.Contains(below, p => Math.Abs(p.Z + 1.5) < 1e-9);
            Assert.Empty(Run(new Animal2(), new object[] { Line(0, 0, 0, 1, 0, 0) }));
        }

        [Fact]
        public void SpeciesBTakesTheEdgesOfABrep()
        {
            Brep brep = Strip();
            var fromBrep = (Polyline)Run(new Animal2(), new object[] { new GH_Brep(brep) }).Single();
            var fromEdges = (Polyline)Run(new Animal2(), brep.DuplicateEdgeCurves()).Single();
            Assert.NotEmpty(fromBrep);
            Assert.Equal(fromEdges, fromBrep);
        }

        [Fact]
        public void SpeciesCJoinsPointsReversed()
        {
            Polyline polyline = Vertices(Run(new Animal3(), new object[] { new Point3d(0, 0, 0), new Point3d(1, 0, 0), new Point3d(1, 1, 0) }).Single());
            Assert.Equal(new[] { new Point3d(1, 1, 0), new Point3d(1, 0, 0), new Point3d(0, 0, 0) }, polyline);
        }

        [Fact]
        public void SpeciesDProjectsCurvesAndDropsOtherGeometry()
        {
            var curves = Run(new Animal4(), new object[] { new GH_Brep(Strip()), Line(0, 0, 3, 1, 2, 5) });
            Assert.Equal(new[] { new Point3d(0, 0, 0), new Point3d(1, 2, 0) }, Vertices(curves.Single()));
        }

        [Theory]
        [InlineData(typeof(LinePrep))]
        [InlineData(typeof(Animal1))]
        [InlineData(typeof(Animal2))]
        [InlineData(typeof(Animal3))]
        [InlineData(typeof(Animal4))]
        public void AnInputWithoutDataGivesNoOutput(Type type)
        {
            Assert.Empty(Run((GH_Component)Activator.CreateInstance(type)));
        }

        [Fact]
        public void TreeHelpersGatherPointsInOrder()
        {
            var tree = new GH_Structure<GH_Curve>();
            tree.Append(new GH_Curve(Line(0, 0, 0, 1, 0, 0)), new GH_Path(0));
            tree.Append(new GH_Curve(Line(2, 0, 0, 3, 0, 0)), new GH_Path(1));
            tree.Append(new GH_Curve(Line(4, 0, 0)), new GH_Path(0));
            Animal2.TreeAccessMethods.GetPointsFromCurves(tree, out List<Point3d> points);
            Assert.Equal(new[] { 0.0, 1, 4, 2, 3 }, points.Select(p => p.X));

            var lists = new List<List<Point3d>> { new List<Point3d> { new Point3d(1, 0, 0) }, new List<Point3d>(), new List<Point3d> { new Point3d(2, 0, 0), new Point3d(3, 0, 0) } };
            Assert.Equal(new[] { 1.0, 2, 3 }, new Animal2().FlattenListOfPoints(lists).Select(p => p.X));
        }
    }
}
