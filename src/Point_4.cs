/*
 * Builds a sea-urchin point cloud as d rings of d points each, descending from height h at the
 * top. Each ring's radius is r·sin(phi) scaled by (1 - phi/pi)^s, and each ring is rotated by i*a
 * radians. SolveInstance reads the five inputs in the index order they are registered and outputs
 * one flat list, ring by ring.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Point_4 : GH_Component
    {
        public Point_4() : base("Points Generator 4", "PGen4", "generate points for sea urchin", "SeaUrchin", "Points") { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Radius", "R", "Radius of the sea urchin", GH_ParamAccess.item, 35.0);
            pManager.AddIntegerParameter("Division", "D", "Division of the sea urchin", GH_ParamAccess.item, 225);
            pManager.AddNumberParameter("Height", "H", "Height of the sea urchin", GH_ParamAccess.item, 18.0);
            pManager.AddNumberParameter("Slope", "S", "Slope of the sea urchin", GH_ParamAccess.item, 0.0);
            pManager.AddNumberParameter("Angle", "A", "Angle of the sea urchin", GH_ParamAccess.item, 1000.0);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Generated points of the sea urchin", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            double r = 35.0, a = 1000.0, s = 0.0, h = 18.0;
            int d = 225;

            DA.GetData(0, ref r);
            DA.GetData(1, ref d);
            DA.GetData(2, ref h);
            DA.GetData(3, ref s);
            DA.GetData(4, ref a);

            List<Point3d> pts = new List<Point3d>();
            // The outer and inner loops both run to d, so the output holds d*d points: 50625 with
            // the default 225; a d of zero or below gives an empty list.
            for (int i = 0; i < d; ++i)
            {
                // phi stops at pi*(d-1)/d, so 1 - phi/pi never drops below 1/d and Math.Pow stays
                // finite for a negative s; with d=225 and h=18 the lowest ring sits at z=0.08.
                double phi = Math.PI * i / d;
                for (int j = 0; j < d; ++j)
                {
                    // theta turns ring i by i*a, in radians, so a large a such as 1000 wraps around
                    // many times, and spreads the ring's d points evenly around it.
                    double theta = i * a + 2 * Math.PI * j / d;
                    // On ring 0, sin(phi) is 0, so all d points of that ring fall on (0, 0, h).
                    double x = r * Math.Pow(1.0 - phi / Math.PI, s) * Math.Sin(phi) * Math.Cos(theta);
                    double y = r * Math.Pow(1.0 - phi / Math.PI, s) * Math.Sin(phi) * Math.Sin(theta);
                    double z = h * (1.0 - phi / Math.PI);
                    pts.Add(new Point3d(x, y, z));
                }
            }

            DA.SetDataList(0, pts);
        }

        protected override System.Drawing.Bitmap Icon => Properties.Resources.pgen4;
        public override Guid ComponentGuid => new Guid("9456D524-58EA-44E4-85FE-8026F5DFC808");
    }
}
