/*
 * Generates a spiral point cloud. Point i sits at radius s·√i and polar angle i·A around the Z
 * axis and rises by i·H, so the points fan outward as they climb. Each input falls back to its
 * default when left empty.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Point_1 : GH_Component
    {
        public Point_1()
          : base("Points Generator 1", "PGen1",
              "generate points for sea urchin",
              "SeaUrchin", "Points")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Scale", "S", "Scale of the sea urchin", GH_ParamAccess.item, 2.0);
            pManager.AddNumberParameter("numPoints", "N", "Number of points of the sea urchin", GH_ParamAccess.item, 1000.0);
            pManager.AddNumberParameter("Angle", "A", "Angle of the sea urchin", GH_ParamAccess.item, 137.5);
            pManager.AddNumberParameter("Height", "H", "Height of the sea urchin", GH_ParamAccess.item, 0.2);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Generated points of the sea urchin", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //initialise optional variables 
            double s = 2;
            double angle = 137.5;
            double numPoints = 1000;
            double height = 0.2;

            //get data 
            DA.GetData(0, ref s);
            DA.GetData(1, ref numPoints);
            DA.GetData(2, ref angle);
            DA.GetData(3, ref height);

            //generate points 
            List<Point3d> points = new List<Point3d>();
            // The counter is a double compared with numPoints, so a fractional count rounds up: N
            // = 2.5 gives i = 0, 1, 2 and three points, while N ≤ 0 gives none.
            for (double i = 0; i < numPoints; i++)
            {
                // phi goes straight to Math.Cos and Math.Sin, which read it as radians, so the
                // default turns each point 137.5 radians past the previous one.
                double phi = i * angle;
                double r = s * Math.Sqrt(i);
                double x = r * Math.Cos(phi);
                double y = r * Math.Sin(phi);
                // With the defaults, point i = 4 has r = 2·√4 = 4 and z = 0.8.
                double z = i * height;
                points.Add(new Point3d(x, y, z));
            }

            DA.SetDataList(0, points);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.pgen1;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("4F8172D5-3ADF-4E9F-9BB3-16DB0FCAF6D7"); }
        }

    }
}
