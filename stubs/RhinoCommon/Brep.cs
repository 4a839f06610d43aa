// Stand-in for RhinoCommon (Rhino.Geometry), which no registry serves: a Brep that is only a ruled loft.
// Its sections are resampled to the same number of points, and point j of each section is joined to
// point j of the next by a straight ruling, the last section back to the first when the loft is closed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public enum LoftType
    {
        Normal,
    }

    public class Brep : GeometryBase
    {
        private readonly List<Point3d[]> sections;
        private readonly bool closed;

        private Brep(List<Point3d[]> sections, bool closed)
        {
            this.sections = sections;
            this.closed = closed;
        }

        /// <summary>
        /// Each curve is divided by length into as many spans as the curve with the most has. With
        /// fewer than two curves the loft fails and gives null.
        /// </summary>
        public static Brep[] CreateFromLoft(IEnumerable<Curve> curves, Point3d start, Point3d end, LoftType loftType, bool closed)
        {
            List<Curve> list = curves.ToList();
            if (list.Count < 2)
                return null;
            int spans = Math.Max(1, list.Max(curve => curve.vertices.Count - 1));
            List<Point3d[]> sections = list.Select(curve =>
            {
                curve.DivideByCount(spans, true, out Point3d[] points);
                return points;
            }).ToList();
            return new[] { new Brep(sections, closed) };
        }

        public BoundingBox GetBoundingBox(bool accurate)
        {
            List<Point3d> all = sections.SelectMany(section => section).ToList();
            return new BoundingBox(
                new Point3d(all.Min(p => p.X), all.Min(p => p.Y), all.Min(p => p.Z)),
                new Point3d(all.Max(p => p.X), all.Max(p => p.Y), all.Max(p => p.Z)));
        }

        /// <summary>
        /// Where the plane cuts the rulings between two sections, one point a ruling; the points of
        /// neighbouring rulings are chained into a curve. Empty where the plane misses.
        /// </summary>
        public static Curve[] CreateContourCurves(Brep brepToContour, Plane sectionPlane)
        {
            List<Point3d[]> sections = brepToContour.sections;
            List<Curve> contours = new List<Curve>();
            int pairs = brepToContour.closed ? sections.Count : sections.Count - 1;
            for (int s = 0; s < pairs; s++)
            {
                Point3d[] a = sections[s], b = sections[(s + 1) % sections.Count];
                List<Point3d> chain = new List<Point3d>();
                for (int j = 0; j < a.Length; j++)
                {
                    double da = sectionPlane.DistanceTo(a[j]), db = sectionPlane.DistanceTo(b[j]);
                    bool hit = da <= 0 && db >= 0 || da >= 0 && db <= 0;
                    if (hit)
                        chain.Add(a[j] + (b[j] - a[j]) * (da == db ? 0 : da / (da - db)));
                    if (!hit || j == a.Length - 1)
                    {
                        if (chain.Count > 1)
                            contours.Add(new NurbsCurve(chain));
                        chain = new List<Point3d>();
                    }
                }
            }
            return contours.ToArray();
        }

        /// <summary>
        /// The boundary: the first and the last section, then the first and the last ruling.
        /// </summary>
        public Curve[] DuplicateEdgeCurves()
        {
            return new Curve[]
            {
                new NurbsCurve(sections[0]),
                new NurbsCurve(sections[sections.Count - 1]),
                RulingEdge(0),
                RulingEdge(sections[0].Length - 1),
            };
        }

        private Curve RulingEdge(int j)
        {
            IEnumerable<Point3d> edge = sections.Select(section => section[j]);
            return new NurbsCurve(closed ? edge.Concat(new[] { sections[0][j] }) : edge);
        }
    }
}
