/*
 * Gathers curves from the input, taking Brep edges and plain curves, lofts them into one closed
 * shape, slices the loft with horizontal planes and joins every slice's points into a single
 * polyline. Inputs that are neither Breps nor curves are skipped. If the loft fails, the method
 * returns without setting any output. The helper methods below convert between nested lists, data
 * trees and point lists.
 */
using System;
using System.Collections.Generic;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using System.Linq;
using Grasshopper.Kernel.Types;

namespace seaUrchin
{

    public class Animal2 : GH_Component
    {
        public Animal2()
          : base("Species B", "SB",
              "Create your second type of species",
              "SeaUrchin", "Polyline")
        {

        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Geometry", "G", "Input list of geometry", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddCurveParameter("Curve Output", "C", "Printable curves", GH_ParamAccess.list);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<IGH_GeometricGoo> geometry = new List<IGH_GeometricGoo>();
            if (!DA.GetDataList(0, geometry)) return;

            List<Curve> curves = new List<Curve>();

            foreach (var item in geometry)
            {
                Brep brep = null;
                if (item is GH_Brep ghBrepItem)
                {
                    brep = ghBrepItem.Value;
                }
                else if (item is GH_Curve ghCurveItem)
                {
                    curves.Add(ghCurveItem.Value);
                }

                // If it's a Brep, convert to its edge curves 
                if (brep != null)
                {
                    // Each Brep adds all its edges, in the order DuplicateEdgeCurves returns them,
                    // to the same list as the plain curves. The loft then treats them as ordinary
                    // section curves.
                    curves.AddRange(brep.DuplicateEdgeCurves());
                }
            }

            //Loft Brep from the list of curves 
            Brep[] loftedBreps = Brep.CreateFromLoft(curves, Point3d.Unset, Point3d.Unset, LoftType.Normal, true);
            // CreateFromLoft is called with no start or end point, the normal loft style and
            // closed set to true, so the last section joins back to the first. A null result ends
            // the solve with no output.
            if (loftedBreps == null) return;

            //Slice input lofted Breps 
            List<Curve> contourCurves = new List<Curve>();
            foreach (var loftedBrep in loftedBreps)
            {
                if (loftedBrep == null)
                    continue;
                BoundingBox brepBounds = loftedBrep.GetBoundingBox(true);
                // Slices run every 0.1 units from the lowest Z up to the highest Z, so a box from Z
                // 0 to 1 is cut by 11 planes.
                for (double z = brepBounds.Min.Z; z <= brepBounds.Max.Z; z += 0.1)
                {
                    // Each slicing plane passes through (0, 0, z) with a Z-axis normal, so it is
                    // horizontal and only its height matters.
                    Plane slicePlane = new Plane(new Point3d(0, 0, z), Vector3d.ZAxis);
                    Curve[] result = Brep.CreateContourCurves(loftedBrep, slicePlane);
                    if (result != null)
                    {
                        contourCurves.AddRange(result);
                    }
                }
            }

            //Sample sliced curves and convert points to Polyline
            List<Point3d> allPoints = new List<Point3d>();
            List<Polyline> polylines = new List<Polyline>();

            foreach (var crv in contourCurves)
            {
                // For NURBS contours, the control point locations are taken. These may lie off the
                // curve itself, and their count follows the curve's structure rather than a fixed
                // number.
                if (crv is NurbsCurve nurbsCurve)
                {
                    for (int i = 0; i < nurbsCurve.Points.Count; i++)
                    {
                        allPoints.Add(nurbsCurve.Points[i].Location);
                    }
                }
                else
                {
                    // Other curve types are divided into 10 spans including both ends, which gives
                    // 11 points each.
                    int segments = 10;
                    crv.DivideByCount(segments, true, out Point3d[] points);
                    allPoints.AddRange(points);
                }
            }

            // All points from all contours go into one polyline in contour order, so consecutive
            // slices are joined by straight jumps. The output list holds exactly this one
            // polyline.
            Polyline finalPolyline = new Polyline(allPoints);
            polylines.Add(finalPolyline);

            DA.SetDataList(0, polylines);

        }

        /// <summary>
        /// Builds a data tree in which inner list i becomes branch {i}, keeping item order; an
        /// empty inner list adds no items.
        /// </summary>
        GH_Structure<GH_Curve> DataTreeFromListOfLists(List<List<Curve>> listOfLists)
        {
            GH_Structure<GH_Curve> tree = new GH_Structure<GH_Curve>();
            for (int i = 0; i < listOfLists.Count; i++)
            {
                List<Curve> list = listOfLists[i];
                GH_Path path = new GH_Path(i);
                for (int j = 0; j < list.Count; j++)
                {
                    GH_Curve curve = new GH_Curve(list[j]);
                    tree.Append(curve, path);
                }
            }

            return tree;
        }

        public static class TreeAccessMethods
        {
            /// <summary>
            /// Walks every branch in path order and collects points from each non-null curve. A
            /// curve that is a polyline gives its vertices; any other curve gives 11 points from
            /// dividing it into 10 spans with both ends included.
            /// </summary>
            public static void GetPointsFromCurves(GH_Structure<GH_Curve> tree, out List<Point3d> points)
            {
                points = new List<Point3d>();
                foreach (GH_Path path in tree.Paths)
                {
                    for (int i = 0; i < tree[path].Count; i++)
                    {
                        // Unwrap curve Goo
                        if (tree.get_DataList(path)[i] == null || tree.get_DataList(path)[i].Value == null)
                            continue;

                        Curve curve = tree.get_DataList(path)[i].Value;
                        if (curve.TryGetPolyline(out Polyline crvPoly))
                        {
                            points.AddRange(crvPoly.ToArray());
                        }
                        else
                        {
                            curve.DivideByCount(10, true, out Point3d[] pts);
                            points.AddRange(pts);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Concatenates the inner lists, in order, into a new list.
        /// </summary>
        public List<Point3d> FlattenListOfPoints(List<List<Point3d>> listOfLists)
        {
            List<Point3d> flatList = new List<Point3d>();
            foreach (List<Point3d> list in listOfLists)
            {
                flatList.AddRange(list);
            }
            return flatList;
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.speciesb;
            }
        }

        public override Guid ComponentGuid
        {
            get { return new Guid("3AC43F32-4CE0-4D9F-85CC-FC76424C07A4"); }
        }

    }


}
