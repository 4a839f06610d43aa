// The host's part, as Grasshopper does it: loads seaUrchin.dll from beside this program, runs its
// GH_AssemblyPriority first, creates every component, then lists them or runs one by its nickname.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace HostExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The DLL is looked up beside the executable, not in the working directory, so the
            // program finds it from any working directory.
            Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seaUrchin.dll"));
            // Abstract types are dropped here so that every type passed to Create below can be
            // built with its parameterless constructor.
            Type[] types = plugin.GetTypes().Where(type => !type.IsAbstract).ToArray();
            // Single throws unless the assembly holds exactly one concrete GH_AssemblyInfo type.
            GH_AssemblyInfo info = types.Where(typeof(GH_AssemblyInfo).IsAssignableFrom).Select(Create<GH_AssemblyInfo>).Single();
            // Select is lazy, so All stops at the first priority that does not return Continue and
            // later priority types are never created; with no priority types at all, All gives
            // true and loading goes ahead.
            bool load = types.Where(typeof(GH_AssemblyPriority).IsAssignableFrom).Select(Create<GH_AssemblyPriority>)
                .All(priority => priority.PriorityLoad() == GH_LoadingInstruction.Continue);
            // Creating a component runs its constructor, which registers its inputs and outputs;
            // if loading is refused, the list stays empty and every nickname is reported unknown.
            List<GH_Component> components = load
                ? types.Where(typeof(GH_Component).IsAssignableFrom).Select(Create<GH_Component>).ToList()
                : new List<GH_Component>();

            if (args.Length == 0)
            {
                List(info, components);
                return 0;
            }
            // When nicknames repeat, the first match in type order wins.
            GH_Component component = components.FirstOrDefault(c => c.NickName == args[0]);
            if (component == null)
                return Fail($"Unknown component {args[0]}; choose one of: {string.Join(", ", components.Select(c => c.NickName))}");
            foreach (string arg in args.Skip(1))
            {
                // The text is split only at the first '=', so "P=a=b" gives the nickname "P" and
                // the value "a=b"; text without '=' gives one part and is rejected below.
                string[] pair = arg.Split(new[] { '=' }, 2);
                GH_Param input = component.Params.Input.FirstOrDefault(p => p.NickName == pair[0]);
                if (input == null || pair.Length < 2)
                    return Fail($"Unknown input {arg} of {component.NickName}; choose NICK=VALUE with one of: {string.Join(", ", component.Params.Input.Select(p => p.NickName))}");
                try
                {
                    // Values for a repeated nickname are appended to earlier ones, and GetData
                    // later reads only the first item.
                    input.Data.AddRange(Parse(input.Kind, pair[1]));
                }
                catch (FormatException)
                {
                    return Fail($"Cannot read {pair[1]} as {input.Kind} for {input.NickName}; choose a number such as 2.5, a point x,y,z, several joined by ';', or curves of such points joined by '|'");
                }
            }
            try
            {
                // ComputeData empties the outputs before solving, so they hold only this run's
                // results; any exception from the component ends the program with exit code 1.
                component.ComputeData();
            }
            catch (Exception e)
            {
                return Fail("Runtime error: " + e.Message);
            }
            foreach (GH_Param output in component.Params.Output)
            {
                // Curves are joined by '|' and their points by ';', the same form Parse reads, so
                // an output line can be passed back as input.
                bool curves = output.Data.Any(item => item is Curve || item is Polyline);
                Console.WriteLine(output.NickName + "=" + string.Join(curves ? "|" : ";", output.Data.Select(Format)));
            }
            return 0;
        }

        private static T Create<T>(Type type) => (T)Activator.CreateInstance(type);

        private static int Fail(string message)
        {
            // Messages go to standard output, and the returned 1 becomes the exit code.
            Console.WriteLine(message);
            return 1;
        }

        private static void List(GH_AssemblyInfo info, List<GH_Component> components)
        {
            Console.WriteLine($"{info.Name} {info.Id}");
            GH_ComponentServer server = Grasshopper.Instances.ComponentServer;
            // Each category is listed once, in the order of its first component.
            foreach (string tab in components.Select(c => c.Category).Distinct())
                Console.WriteLine($"Tab {tab}: short name {server.GetCategoryShortName(tab)}, symbol {server.GetCategorySymbolName(tab)}, icon {Size(server.GetCategoryIcon(tab))}");
            foreach (GH_Component c in components)
            {
                Console.WriteLine($"{c.NickName} \"{c.Name}\" {c.Category}/{c.SubCategory} icon {Size(c.Icon_24x24)}");
                foreach (GH_Param p in c.Params.Input)
                    Console.WriteLine($"  in  {p.NickName} {p.Kind} {p.Access}" + (p.Default == null ? "" : " = " + Format(p.Default)));
                foreach (GH_Param p in c.Params.Output)
                    Console.WriteLine($"  out {p.NickName} {p.Kind} {p.Access}");
            }
        }

        private static string Size(Bitmap icon) => icon == null ? "none" : $"{icon.Width}x{icon.Height}";

        /// <summary>
        /// Numbers in invariant culture; points as x,y,z joined by ';'; curves as such points joined by
        /// ';' and, several of them, by '|'.
        /// </summary>
        private static IEnumerable<object> Parse(string kind, string text)
        {
            // Kind is compared exactly, and any kind other than Number, Integer or Point is read
            // as curves.
            if (kind == "Number")
                return new object[] { double.Parse(text, CultureInfo.InvariantCulture) };
            if (kind == "Integer")
                return new object[] { int.Parse(text, CultureInfo.InvariantCulture) };
            // For example, "0,0,0;1,0,0|0,1,0;1,1,0" gives two lists of two points each; empty
            // pieces are dropped, so a trailing ';' or '|' is harmless.
            List<Point3d>[] curves = text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(curve => curve.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(ParsePoint).ToList()).ToArray();
            if (kind == "Point")
                return curves.SelectMany(points => points).Cast<object>();
            return curves.Select(points => new PolylineCurve(points));
        }

        private static Point3d ParsePoint(string text)
        {
            // Each piece must have exactly three coordinates; "1,2" throws FormatException, which
            // Main reports.
            double[] xyz = text.Split(',').Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
            if (xyz.Length != 3)
                throw new FormatException();
            return new Point3d(xyz[0], xyz[1], xyz[2]);
        }

        private static string Format(object item)
        {
            // Each coordinate goes through the invariant-culture branch, giving for example
            // "1.5,0,2".
            if (item is Point3d p)
                return string.Join(",", new[] { p.X, p.Y, p.Z }.Select(n => Format(n)));
            // TryGetPolyline here always succeeds, so a curve is printed as its vertices.
            if (item is Curve curve && curve.TryGetPolyline(out Polyline polyline))
                item = polyline;
            if (item is Polyline points)
                return string.Join(";", points.Select(point => Format(point)));
            return Convert.ToString(item, CultureInfo.InvariantCulture);
        }
    }
}
