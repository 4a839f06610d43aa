/*
 * Generates a descending spiral point cloud. Point i sits at radius s·√i and polar angle i·A
 * around the Z axis and drops 0.08 units per point, so the cloud widens as it goes down. Scale,
 * count and angle fall back to their defaults when their inputs are empty, while the vertical step
 * is fixed.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Point_3 : GH_Component
    {
        public Point_3()
          : base("Points Generator 3", "PGen3",
              "generate points for sea urchin",
              "SeaUrchin", "Points")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Scale", "S", "Scale of the sea urchin", GH_ParamAccess.item, 1);
            pManager.AddNumberParameter("numPoints", "N", "Number of points of the sea urchin", GH_ParamAccess.item, 1000.0);
            pManager.AddNumberParameter("Angle", "A", "Angle of the sea urchin", GH_ParamAccess.item, 122.5);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Generated points of the sea urchin", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //initialise optional variables 
            double s = 1;
            double angle = 122.5;
            double numPoints = 1000;

            //get data 
            DA.GetData(0, ref s);
            DA.GetData(1, ref numPoints);
            DA.GetData(2, ref angle);


            //generate points 
            List<Point3d> points = new List<Point3d>();
            // i is an int compared with the double count, so N = 2.5 gives three points (i = 0, 1,
            // 2) and N ≤ 0 gives none.
            for (int i = 0; i < numPoints; i++)
            {
                // Math.Cos and Math.Sin read phi as radians, so each point turns A radians from
                // the last.
                double phi = i * angle;
                double r = s * Math.Sqrt(i);
                // With the defaults, point i = 100 has r = 1·√100 = 10 and z = −8.
                double z = i * -0.08;
                double x = r * Math.Cos(phi);
                double y = r * Math.Sin(phi);
                points.Add(new Point3d(x, y, z));
            }

            DA.SetDataList(0, points);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.pgen3;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("80FEA5C1-ABD2-41E3-91AB-1861467EA7FF"); }
        }

    }
}
