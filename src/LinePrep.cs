/*
 * Turns an ordered point loop into a zigzag of short segments. Each point is paired with a copy
 * pushed along a rotated rim vector, and the originals and copies are interleaved. The result is
 * then reordered by nearest neighbour, joined into a polyline and split into segments, and only
 * the first Size segments are output. Direction vectors come from the edge to the next point,
 * wrapping from the last point back to the first, so the input is treated as closed.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using seaUrchin.Properties;

namespace seaUrchin
{
    public class LinePrep : GH_Component
    {
        public LinePrep()
          : base("PolyLine_Prep", "PLPrep",
              "Made for PGen1; Prep your lines before using Animal 1 and Animal 2",
              "SeaUrchin", "Polyline")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Input Points", GH_ParamAccess.list);
            pManager.AddIntegerParameter("Size", "S", "Input Size", GH_ParamAccess.item, 21);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Segments", "Seg", "Exploded Segments", GH_ParamAccess.list);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Point3d> points = new List<Point3d>();
            List<Vector3d> normals = new List<Vector3d>();
            List<Vector3d> rimVectors = new List<Vector3d>();
            // This default is kept when the Size input has no data. A value of zero or less gives
            // an empty output list.
            int size = 21;

            if (!DA.GetDataList(0, points)) return;

            DA.GetData(1, ref size);

            //Calculate the normal direction for the whole shape 
            Vector3d xAxis = Vector3d.XAxis;
            Vector3d overallNormal = Vector3d.Zero;


            for (int i = 0; i < points.Count; i++)
            {
                Point3d pt0 = points[i];
                Point3d pt1 = i < points.Count - 1 ? points[i + 1] : points[0];


                Vector3d dir = pt1 - pt0;
                dir.Unitize();
                Vector3d ptNormal = Vector3d.ZAxis;
                // dir × Z equals (dy, -dx, 0) before unitizing, so every normal lies in the XY
                // plane whatever the points' heights. For dir (1, 0, 0) it is (0, -1, 0).
                Vector3d curveCross = Vector3d.CrossProduct(dir, ptNormal);
                curveCross.Unitize();

                // From the second point on, a normal facing away from the first one (negative dot
                // product) is flipped, so all normals share the first normal's side. normals
                // already holds the first entry whenever i > 0.
                if (normals.Count > 0 && i > 0 && normals[0] * curveCross < 0)
                {
                    curveCross.Reverse();
                }

                normals.Add(curveCross);

                //Rim vector 
                Vector3d rimVector = Vector3d.CrossProduct(curveCross, xAxis);
                // Because curveCross is horizontal, curveCross × X has only a Z component, equal
                // to minus its Y component; for example, (0, -1, 0) × X gives (0, 0, 1). Every rim
                // vector is therefore vertical, with a length of at most 1.
                rimVectors.Add(rimVector);


            }

            foreach (var vector in rimVectors)
            {
                overallNormal += vector;
            }

            // The summed rim vectors are unitized into one average direction. Since all rim
            // vectors are vertical, this comes out as +Z or -Z.
            overallNormal.Unitize();

            Vector3d rotationAxis = Vector3d.CrossProduct(xAxis, overallNormal);
            // The angle between two unit vectors, in radians, used to rotate the X axis onto the
            // averaged rim direction.
            double rotAngle = Math.Acos(xAxis * overallNormal);

            rotationAxis.Unitize();
            // The rotation turns the X axis onto overallNormal about their common perpendicular
            // through the origin. For overallNormal = Z, the axis is (0, -1, 0) and the angle is
            // π/2.
            Transform xForm = Transform.Rotation(rotAngle, rotationAxis, Point3d.Origin);


            //Rotate rim vectors 
            List<Vector3d> RotatedNormals = new List<Vector3d>();

            foreach (Vector3d normal in rimVectors)
            {
                Vector3d rotatedNormal = normal;
                // With that example rotation, a rim vector (0, 0, c) becomes (-c, 0, 0), so the
                // copies shift sideways along X.
                rotatedNormal.Transform(xForm);
                RotatedNormals.Add(rotatedNormal);
            }

            //translate points 
            List<Point3d> translatedPoints = new List<Point3d>();

            for (int i = 0; i < points.Count; i++)
            {
                // Index i of RotatedNormals matches point i, because both lists were filled once
                // per point in the same loop order.
                Point3d rimPt = points[i] + RotatedNormals[i];
                translatedPoints.Add(rimPt);
            }

            //Alternate points 
            List<Point3d> allPts = new List<Point3d>();

            if (points.Count > 0 && translatedPoints.Count > 0)
            {
                int len = Math.Min(points.Count, translatedPoints.Count);

                for (int i = 0; i < len; i++)
                {
                    allPts.Add(points[i]);
                    allPts.Add(translatedPoints[i]);
                }
            }
            else
            {
                // translatedPoints always has as many entries as points. This branch therefore
                // runs only when both are empty, and the check below then returns.
                allPts = points.Count > 0 ? points : translatedPoints;
            }

            if (allPts.Count == 0) return;


            // SortPoints empties the list it is given, so allPts must not be reused after this
            // call.
            Curve resultCurve = new Polyline(SortPoints(allPts, true)).ToNurbsCurve();


            Curve[] crvSegment = resultCurve.DuplicateSegments();
            // Clamps the kept count to between 0 and the segment count. For example, Size 21 with
            // 40 segments keeps segments 0 through 20, while Size 50 keeps all 40.
            int segmentCount = Math.Max(0, Math.Min(size, crvSegment.Length)); 
            Curve[] keptSegments = new Curve[segmentCount];

            for (int i = 0; i < segmentCount; i++)
            {
                keptSegments[i] = crvSegment[i];
            }

            DA.SetDataList(0, keptSegments);
        }

        /// <summary>
        /// Orders points greedily by nearest neighbour, or by farthest when byMin is false. Each
        /// pass moves the remaining point closest to the last chosen one into the result. Chosen
        /// points are removed from the passed list, leaving it empty, and the work grows with the
        /// square of the point count.
        /// </summary>
        private List<Point3d> SortPoints(List<Point3d> points, bool byMin)
        {
            List<Point3d> reducedPoints = new List<Point3d>();

            while (points.Count > 0)
            {
                double limit = byMin ? double.MaxValue : double.MinValue;
                int pointIndexToRemove = -1;
                for (int i = 0; i < points.Count; i++)
                {
                    // On the first pass the reference is points[0] itself, whose distance of 0
                    // wins under byMin, so the input's first point leads the result. Strict
                    // comparison keeps the earliest index on ties.
                    double dist = DistanceSquared(reducedPoints.Count == 0 ? points[0] : reducedPoints[reducedPoints.Count - 1], points[i]);
                    if (byMin && dist < limit || !byMin && dist > limit)
                    {
                        limit = dist;
                        pointIndexToRemove = i;
                    }
                }
                // pointIndexToRemove stays -1 only if no distance beats the starting limit, as
                // with NaN coordinates; the loop then stops with points left over.
                if (pointIndexToRemove == -1)
                    break;
                reducedPoints.Add(points[pointIndexToRemove]);
                points.RemoveAt(pointIndexToRemove);
            }


            return reducedPoints;
        }

        /// <summary>
        /// Returns the Euclidean distance. SortPoints compares squared distances instead, which
        /// order points the same way without a square root.
        /// </summary>
        public double Distance(Point3d a, Point3d b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double dz = b.Z - a.Z;

            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public double DistanceSquared(Point3d a, Point3d b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double dz = b.Z - a.Z;

            return dx * dx + dy * dy + dz * dz;
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.sea_urchin;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("A12B35F6-781A-4017-AF09-73706BE8B49A"); }
        }
    }
}
