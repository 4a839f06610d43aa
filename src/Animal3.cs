/*
 * Joins the input points, in the order received, into one polyline curve and reverses its
 * direction before output. The curve therefore starts at the last input point and ends at the
 * first. No points are added, removed or reordered apart from that reversal.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Animal3 : GH_Component
    {
        public Animal3()
          : base("Species C", "SC",
              "Create your third type of species",
              "SeaUrchin", "Polyline")
        { }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddPointParameter("Point", "P", "Input list of points", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Curves", "C", "Output Curves", GH_ParamAccess.list);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<Point3d> points = new List<Point3d>();
            if (!DA.GetDataList(0, points)) return;

            Curve poly = new Polyline(points).ToPolylineCurve();
            // Reverse flips the curve's parameter direction in place, which swaps its start and
            // end without moving any geometry.
            poly.Reverse();

            DA.SetData(0, poly);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.speciesc;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("2C94AC18-A11F-42F1-A843-5203ED70D9A8"); }
        }

    }


}
