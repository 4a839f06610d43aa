// Stand-in for Grasshopper, the host program inside Rhino, which no registry serves: geometry wrapped
// as goo, and the data trees that hold it.
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Grasshopper.Kernel.Types
{
    public interface IGH_GeometricGoo { }

    public class GH_Curve : IGH_GeometricGoo
    {
        public GH_Curve(Curve curve)
        {
            Value = curve;
        }

        public Curve Value { get; }
    }

    public class GH_Brep : IGH_GeometricGoo
    {
        public GH_Brep(Brep brep)
        {
            Value = brep;
        }

        public Brep Value { get; }
    }
}

namespace Grasshopper.Kernel.Data
{
    /// <summary>
    /// The address of a branch in a data tree; two paths are equal when their indices are.
    /// </summary>
    public class GH_Path
    {
        private readonly int[] indices;

        public GH_Path(params int[] indices)
        {
            this.indices = indices;
        }

        public override bool Equals(object obj) => obj is GH_Path other && indices.SequenceEqual(other.indices);

        public override int GetHashCode() => indices.Aggregate(17, (hash, index) => hash * 31 + index);
    }

    /// <summary>
    /// A data tree: a list of items on each path, the paths in the order they were first used.
    /// </summary>
    public class GH_Structure<T>
    {
        private readonly Dictionary<GH_Path, List<T>> branches = new Dictionary<GH_Path, List<T>>();

        public List<GH_Path> Paths { get; } = new List<GH_Path>();

        public List<T> this[GH_Path path] => branches[path];

        public void Append(T data, GH_Path path)
        {
            if (!branches.ContainsKey(path))
            {
                branches[path] = new List<T>();
                Paths.Add(path);
            }
            branches[path].Add(data);
        }

        public List<T> get_DataList(GH_Path path) => branches[path];
    }
}
