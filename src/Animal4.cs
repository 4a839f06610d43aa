/*
 * Projects each input curve straight onto the world XY plane and outputs the flattened curves as a
 * list. Inputs that are not curves are dropped without any message, and so are curves whose
 * projection returns null. The output can therefore be shorter than the input, and its indices
 * need not match the input indices.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace seaUrchin
{
    public class Animal4 : GH_Component
    {
        public Animal4()
          : base("Species D", "SD",
              "Create your forth type of species",
                "SeaUrchin", "Polyline")
        {
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "G", "Input list of geometry", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Final Output", "FO", "Final output curve", GH_ParamAccess.list);
        }


        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GeometryBase> geometry = new List<GeometryBase>();
            if (!DA.GetDataList(0, geometry)) return;

            List<Curve> projectedCurves = new List<Curve>(); 
            Plane flatZ = Plane.WorldXY; 


            foreach (var item in geometry)
            {
                Curve crvToProcess = null; 
                // Only Curve instances pass this test; surfaces, Breps, points and any other
                // geometry leave crvToProcess null.
                if (item is Curve curveItem) 
                { 
                    // ProjectToPlane returns a curve lying on WorldXY, so every point of it has Z
                    // equal to 0.
                    Curve projected = Curve.ProjectToPlane(curveItem, flatZ); 
                    if (projected != null) 
                    { 
                        crvToProcess = projected; 
                    }
                }

                // If after processing, we have a valid curve, add it 

                if (crvToProcess != null) 
                {
                    projectedCurves.Add(crvToProcess);
                }
            }

            DA.SetDataList(0, projectedCurves);
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.speciesd;
            }

        }

        public override Guid ComponentGuid
        {
            get { return new Guid("E12B3912-8D27-4024-B880-56DB78031BD6"); }
        }

    }

    
}
