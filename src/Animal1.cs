/*
 * Samples every input curve at evenly spaced parameters, joins all the samples into one closed
 * point loop, flattens it onto the world XY plane and outputs it as a single NURBS polyline curve.
 * Samples from consecutive curves are joined in input order, so the polyline jumps straight from
 * the end of one curve to the start of the next.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using seaUrchin.Properties;

namespace seaUrchin
{
    public class Animal1 : GH_Component
    {
        public Animal1()
          : base("Species A", "SA",
              "Create your first type of species",
              "SeaUrchin", "Polyline")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "G", "Input list of geometry", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Final Output", "FO", "Final output curve", GH_ParamAccess.item);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Curve> geometry = new List<Curve>();
            if (!DA.GetDataList(0, geometry)) return;

            List<Point3d> list = new List<Point3d>();
            // N is the number of equal parameter steps per curve. The loop runs i from 0 to N
            // inclusive, so each curve gives 231 points; for a domain of 0 to 1, step is 1/230 and
            // i = 230 lands on t = 1.
            int N = 230;
            foreach (Curve curve in geometry)
            {
                Interval rangeItem = curve.Domain;
                double step = rangeItem.Length / N;
                for (int i = 0; i <= N; i++)
                {
                    double t = rangeItem.T0 + i * step;
                    Point3d p = curve.PointAt(t);
                    list.Add(p);
                }
            }

            List<Point3d> processedPoints = new List<Point3d>(list);
            if (processedPoints.Count > 0)
            {
                // Repeating the first sample at the end closes the polyline; this is skipped when
                // there are no samples.
                processedPoints.Add(processedPoints[0]);
            }

            Plane plane = Plane.WorldXY;

            List<Point3d> projectedPoints = new List<Point3d>();

            foreach (Point3d point in processedPoints)
            {
                // ClosestPoint on WorldXY keeps X and Y and sets Z to 0.
                projectedPoints.Add(plane.ClosestPoint(point));
            }

            Curve crv = new Polyline(projectedPoints).ToNurbsCurve();
            DA.SetData(0, crv);

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.speciesa;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("C7AA3C37-46BA-476B-862A-3E66C12C4B8D"); }
        }
    }
}
