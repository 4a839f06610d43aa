// Stand-in for RhinoCommon (Rhino.Geometry), which no registry serves: points, vectors, planes and the
// rotation that seaUrchin calls, doing the real arithmetic.
using System;

namespace Rhino.Geometry
{
    /// <summary>
    /// A location in space.
    /// </summary>
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        /// <summary>
        /// Stands for "no point given": every coordinate is NaN.
        /// </summary>
        public static Point3d Unset => new Point3d(double.NaN, double.NaN, double.NaN);

        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static Point3d operator +(Point3d point, Vector3d vector) => new Point3d(point.X + vector.X, point.Y + vector.Y, point.Z + vector.Z);
    }

    /// <summary>
    /// A direction with a length; Unitize, Reverse and Transform change it in place.
    /// </summary>
    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public static Vector3d Zero => new Vector3d(0, 0, 0);
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);

        public double Length => Math.Sqrt(this * this);

        /// <summary>
        /// Scales the vector to length 1; false, and the vector unchanged, when its length is zero.
        /// </summary>
        public bool Unitize()
        {
            double length = Length;
            if (length == 0)
                return false;
            this = this * (1 / length);
            return true;
        }

        public void Reverse()
        {
            this = this * -1;
        }

        public void Transform(Transform xform)
        {
            this = xform.Apply(this);
        }

        public static Vector3d CrossProduct(Vector3d a, Vector3d b) => new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);

        /// <summary>
        /// The dot product.
        /// </summary>
        public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3d operator *(Vector3d vector, double factor) => new Vector3d(vector.X * factor, vector.Y * factor, vector.Z * factor);
    }

    /// <summary>
    /// A plane through Origin, square to its unit Normal.
    /// </summary>
    public struct Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            normal.Unitize();
            Origin = origin;
            Normal = normal;
        }

        public Point3d Origin { get; }
        public Vector3d Normal { get; }

        public static Plane WorldXY => new Plane(Point3d.Origin, Vector3d.ZAxis);

        /// <summary>
        /// The signed distance of a point from the plane, positive on the side the normal points to.
        /// </summary>
        internal double DistanceTo(Point3d point) => (point - Origin) * Normal;

        /// <summary>
        /// The point projected square onto the plane.
        /// </summary>
        public Point3d ClosestPoint(Point3d point) => point + Normal * -DistanceTo(point);
    }

    public struct Interval
    {
        public Interval(double t0, double t1)
        {
            T0 = t0;
            T1 = t1;
        }

        public double T0 { get; }
        public double T1 { get; }
        public double Length => T1 - T0;
    }

    public struct BoundingBox
    {
        public BoundingBox(Point3d min, Point3d max)
        {
            Min = min;
            Max = max;
        }

        public Point3d Min { get; }
        public Point3d Max { get; }
    }

    /// <summary>
    /// A rotation. Only vectors are transformed, and a vector takes the rotation part alone, which
    /// does not depend on the center.
    /// </summary>
    public struct Transform
    {
        private double[,] matrix;

        /// <summary>
        /// Turns by angle radians about axis, right-handed.
        /// </summary>
        public static Transform Rotation(double angleRadians, Vector3d rotationAxis, Point3d rotationCenter)
        {
            rotationAxis.Unitize();
            double c = Math.Cos(angleRadians), s = Math.Sin(angleRadians), t = 1 - c;
            double x = rotationAxis.X, y = rotationAxis.Y, z = rotationAxis.Z;
            return new Transform
            {
                matrix = new[,]
                {
                    { t * x * x + c, t * x * y - s * z, t * x * z + s * y },
                    { t * x * y + s * z, t * y * y + c, t * y * z - s * x },
                    { t * x * z - s * y, t * y * z + s * x, t * z * z + c },
                }
            };
        }

        internal Vector3d Apply(Vector3d v) => new Vector3d(
            matrix[0, 0] * v.X + matrix[0, 1] * v.Y + matrix[0, 2] * v.Z,
            matrix[1, 0] * v.X + matrix[1, 1] * v.Y + matrix[1, 2] * v.Z,
            matrix[2, 0] * v.X + matrix[2, 1] * v.Y + matrix[2, 2] * v.Z);
    }
}
