using System;
using System.Linq;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Xunit;
using static seaUrchin.Tests.Solve;

namespace seaUrchin.Tests
{
    public class PluginTests
    {
        [Fact]
        public void LoadingRegistersTheComponentsTabAndEveryIcon()
        {
            Type[] types = typeof(seaUrchinInfo).Assembly.GetTypes().Where(type => !type.IsAbstract).ToArray();
            foreach (Type type in types.Where(typeof(GH_AssemblyPriority).IsAssignableFrom))
                Assert.Equal(GH_LoadingInstruction.Continue, ((GH_AssemblyPriority)Activator.CreateInstance(type)).PriorityLoad());

            GH_Component[] components = types.Where(typeof(GH_Component).IsAssignableFrom).Select(type => (GH_Component)Activator.CreateInstance(type)).ToArray();
            Assert.Equal(9, components.Length);
            GH_ComponentServer server = Grasshopper.Instances.ComponentServer;
            foreach (GH_Component component in components)
            {
                Assert.Equal("SC", server.GetCategoryShortName(component.Category));
                Assert.Equal('S', server.GetCategorySymbolName(component.Category));
                Assert.NotNull(server.GetCategoryIcon(component.Category));
                Assert.Equal(24, component.Icon_24x24.Width);
            }
        }

        [Fact]
        public void PGen1RisesInASpiral()
        {
            var points = Run(new Point_1(), new object[] { 2.0 }, new object[] { 10.0 }, new object[] { 0.5 }, new object[] { 0.3 }).Cast<Point3d>().ToList();
            Assert.Equal(10, points.Count);
            Near(new Point3d(4 * Math.Cos(2), 4 * Math.Sin(2), 1.2), points[4]);
        }

        [Fact]
        public void PGen2BuildsDomeBandAndRim()
        {
            var points = Run(new Point_2(), new object[] { 2.0 }, new object[] { 200 }, new object[] { 10.0 }, new object[] { 0.0 }, new object[] { 0.0 }).Cast<Point3d>().ToList();
            Assert.Equal(200 * 200, points.Count);
            Near(new Point3d(0, 0, 10), points[0]);
            Near(new Point3d(Math.Sqrt(2), 0, 7.5), points[50 * 200]);
            Near(new Point3d(2, 0, 4.9), points[100 * 200]);
            Near(new Point3d(0, 2, 4.9), points[100 * 200 + 50]);
            Near(new Point3d(2, 0, 0.2), points[199 * 200]);
        }

        [Fact]
        public void PGen3Descends()
        {
            var points = Run(new Point_3(), new object[] { 1.0 }, new object[] { 5.0 }, new object[] { 0.0 }).Cast<Point3d>().ToList();
            Assert.Equal(5, points.Count);
            Near(new Point3d(2, 0, -0.32), points[4]);
        }

        [Fact]
        public void PGen4BuildsADome()
        {
            var points = Run(new Point_4(), new object[] { 1.0 }, new object[] { 4 }, new object[] { 8.0 }, new object[] { 1.0 }, new object[] { 0.0 }).Cast<Point3d>().ToList();
            Assert.Equal(16, points.Count);
            Near(new Point3d(0.5, 0, 4), points[2 * 4]);
            Near(new Point3d(0, 0.5, 4), points[2 * 4 + 1]);
        }
    }
}
