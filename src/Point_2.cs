/*
 * Builds rows of n points each, stacked from an apex at height H down to a flat base; there are n²
 * points in total when n is at least 100. The rows fall into three bands. The first is a shaped
 * cap whose radius follows sin φ and the slope exponent. The second is a band of full-radius rings
 * that keep descending, and the last five rows sit fixed at Z = 0.20. Each ring is turned by row·γ
 * radians relative to ring 0.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Point_2 : GH_Component
    {
        public Point_2()
          : base("Points Generator 2", "PGen2",
              "generate points for sea urchin",
              "SeaUrchin", "Points")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Radius", "R", "Radius of the sea urchin", GH_ParamAccess.item, 35);
            pManager.AddIntegerParameter("Division", "D", "Division of the sea urchin", GH_ParamAccess.item, 225);
            pManager.AddNumberParameter("Height", "H", "Height of the sea urchin", GH_ParamAccess.item, 18);
            pManager.AddNumberParameter("Slope", "S", "Slope of the sea urchin", GH_ParamAccess.item, 0);
            pManager.AddNumberParameter("Angle", "A", "Angle of the sea urchin", GH_ParamAccess.item, 330.4);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddPointParameter("Points", "P", "Generated points of the sea urchin", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            //initialise optional variables 
            double r = 35.00;
            double gamma = 330.4;
            int n = 225;
            double H = 18.00;
            double m = 0;

            //get data 
            DA.GetData(0, ref r);
            DA.GetData(1, ref n);
            DA.GetData(2, ref H);
            DA.GetData(3, ref m);
            DA.GetData(4, ref gamma);

            //generate points 
            List<Point3d> points = new List<Point3d>();
            // dyn and dynT are the first rows of the second and third bands. With n = 225 they are
            // 125 and 220, giving bands of 125, 95 and 5 rows and 50,625 points.
            int dyn = n - 100;
            int dynT = n - 5;

            //Dynamic Base 
            for (int row = 0; row < dyn; row++)
            {
                // phi runs from 0 toward π as row grows, so 1 − phi/π falls from 1 toward 0 and
                // drives both height and radius.
                double phi = Math.PI * row / n;

                // theta turns each ring by row·gamma and spreads its n points evenly around it.
                for (int col = 0; col < n; col++)
                {
                    double theta = row * gamma + 2 * Math.PI * col / n;
                    // The radius is r·(1 − φ/π)^m·sin φ. With the default m = 0 the power is 1,
                    // and row 0 collapses every point to the apex (0, 0, H).
                    double x = r * Math.Pow(1 - phi / Math.PI, m) * Math.Sin(phi) * Math.Cos(theta);
                    double y = r * Math.Pow(1 - phi / Math.PI, m) * Math.Sin(phi) * Math.Sin(theta);
                    double z = H * (1 - phi / Math.PI);

                    points.Add(new Point3d(x, y, z));
                }
            }

            for (int row = dyn; row < dynT; row++)
            {
                double phi = Math.PI * row / n;

                for (int col = 0; col < n; col++)
                {
                    double theta = row * gamma + 2 * Math.PI * col / n;
                    double x = r * Math.Cos(theta);
                    double y = r * Math.Sin(theta);
                    // These rings keep the full radius r, while z uses 0.99 in place of 1.
                    double z = H * (0.99 - phi / Math.PI);

                    points.Add(new Point3d(x, y, z));
                }
            }

            for (int row = dynT; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    double theta = row * gamma + 2 * Math.PI * col / n;
                    double x = r * Math.Cos(theta);
                    double y = r * Math.Sin(theta);
                    // The base rows all sit at the same fixed height, independent of H.
                    double z = 0.20;

                    points.Add(new Point3d(x, y, z));
                }
            }

            DA.SetDataList(0, points);

        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.pgen2;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("33BCDC1F-0229-45B6-BB08-9536F0E82517"); }
        }

    }
}
