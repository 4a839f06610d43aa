// Stand-in for RhinoCommon (Rhino.Geometry), which no registry serves: the curves that seaUrchin calls.
// Every curve here is piecewise linear, a polyline through its points, with vertex i at parameter i.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rhino.Geometry
{
    public abstract class GeometryBase { }

    public abstract class Curve : GeometryBase
    {
        internal List<Point3d> vertices;

        protected Curve(IEnumerable<Point3d> points)
        {
            vertices = new List<Point3d>(points);
        }

        public Interval Domain => new Interval(0, Math.Max(vertices.Count - 1, 0));

        /// <summary>
        /// The point at parameter t, linear between the vertices around it.
        /// </summary>
        public Point3d PointAt(double t)
        {
            if (vertices.Count == 1)
                return vertices[0];
            int i = Math.Max(0, Math.Min((int)Math.Floor(t), vertices.Count - 2));
            return vertices[i] + (vertices[i + 1] - vertices[i]) * (t - i);
        }

        public bool Reverse()
        {
            vertices.Reverse();
            return true;
        }

        public bool TryGetPolyline(out Polyline polyline)
        {
            polyline = new Polyline(vertices);
            return true;
        }

        /// <summary>
        /// Divides the curve into segmentCount parts of equal length: segmentCount + 1 points with
        /// the ends, segmentCount - 1 without. Returns their parameters.
        /// </summary>
        public double[] DivideByCount(int segmentCount, bool includeEnds, out Point3d[] points)
        {
            double total = 0;
            for (int i = 1; i < vertices.Count; i++)
                total += (vertices[i] - vertices[i - 1]).Length;

            int first = includeEnds ? 0 : 1;
            int count = includeEnds ? segmentCount + 1 : segmentCount - 1;
            double[] parameters = Enumerable.Range(first, count).Select(k => ParameterAtLength(total * k / segmentCount)).ToArray();
            points = parameters.Select(PointAt).ToArray();
            return parameters;
        }

        private double ParameterAtLength(double length)
        {
            for (int i = 0; i + 1 < vertices.Count; i++)
            {
                double span = (vertices[i + 1] - vertices[i]).Length;
                if (length <= span || i + 2 == vertices.Count)
                    return span > 0 ? i + Math.Min(length / span, 1) : i;
                length -= span;
            }
            return 0;
        }

        /// <summary>
        /// One two-point curve for each span of nonzero length.
        /// </summary>
        public Curve[] DuplicateSegments()
        {
            List<Curve> segments = new List<Curve>();
            for (int i = 0; i + 1 < vertices.Count; i++)
            {
                if ((vertices[i + 1] - vertices[i]).Length > 0)
                    segments.Add(Copy(new[] { vertices[i], vertices[i + 1] }));
            }
            return segments.ToArray();
        }

        /// <summary>
        /// A curve of the same kind with every point projected onto the plane.
        /// </summary>
        public static Curve ProjectToPlane(Curve curve, Plane plane) => curve.Copy(curve.vertices.Select(plane.ClosestPoint));

        private Curve Copy(IEnumerable<Point3d> points)
        {
            Curve copy = (Curve)MemberwiseClone();
            copy.vertices = new List<Point3d>(points);
            return copy;
        }
    }

    /// <summary>
    /// A degree-1 NURBS curve, whose control points are its vertices.
    /// </summary>
    public class NurbsCurve : Curve
    {
        internal NurbsCurve(IEnumerable<Point3d> points) : base(points) { }

        public IList<ControlPoint> Points => vertices.Select(point => new ControlPoint(point)).ToList();
    }

    public struct ControlPoint
    {
        internal ControlPoint(Point3d location)
        {
            Location = location;
        }

        public Point3d Location { get; }
    }

    public class PolylineCurve : Curve
    {
        public PolylineCurve(IEnumerable<Point3d> points) : base(points) { }
    }

    public class Polyline : List<Point3d>
    {
        public Polyline(IEnumerable<Point3d> collection) : base(collection) { }

        public NurbsCurve ToNurbsCurve() => new NurbsCurve(this);

        public PolylineCurve ToPolylineCurve() => new PolylineCurve(this);
    }
}
