// Stand-in for Grasshopper, the host program inside Rhino, which no registry serves: a component, its
// parameters and the data access it solves with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace Grasshopper.Kernel
{
    public enum GH_ParamAccess
    {
        item,
        list,
    }

    /// <summary>
    /// An input or output of a component: what it takes, and the data it holds.
    /// </summary>
    public class GH_Param
    {
        internal GH_Param(string kind, string name, string nickname, string description, GH_ParamAccess access, object defaultValue)
        {
            Kind = kind;
            Name = name;
            NickName = nickname;
            Description = description;
            Access = access;
            Default = defaultValue;
        }

        /// <summary>
        /// Geometry, Point, Integer, Number or Curve.
        /// </summary>
        public string Kind { get; }
        public string Name { get; }
        public string NickName { get; }
        public string Description { get; }
        public GH_ParamAccess Access { get; }
        public object Default { get; }
        public List<object> Data { get; } = new List<object>();
    }

    public class GH_ComponentParamServer
    {
        public List<GH_Param> Input { get; } = new List<GH_Param>();
        public List<GH_Param> Output { get; } = new List<GH_Param>();
    }

    public abstract class GH_ParamManager
    {
        private readonly List<GH_Param> parameters;

        internal GH_ParamManager(List<GH_Param> parameters)
        {
            this.parameters = parameters;
        }

        protected void Add(string kind, string name, string nickname, string description, GH_ParamAccess access, object defaultValue = null)
        {
            parameters.Add(new GH_Param(kind, name, nickname, description, access, defaultValue));
        }

        public void AddPointParameter(string name, string nickname, string description, GH_ParamAccess access) => Add("Point", name, nickname, description, access);
    }

    public class GH_InputParamManager : GH_ParamManager
    {
        internal GH_InputParamManager(List<GH_Param> parameters) : base(parameters) { }

        public void AddGeometryParameter(string name, string nickname, string description, GH_ParamAccess access) => Add("Geometry", name, nickname, description, access);

        public void AddIntegerParameter(string name, string nickname, string description, GH_ParamAccess access, int defaultValue) => Add("Integer", name, nickname, description, access, defaultValue);

        public void AddNumberParameter(string name, string nickname, string description, GH_ParamAccess access, double defaultValue) => Add("Number", name, nickname, description, access, defaultValue);
    }

    public class GH_OutputParamManager : GH_ParamManager
    {
        internal GH_OutputParamManager(List<GH_Param> parameters) : base(parameters) { }

        public void AddCurveParameter(string name, string nickname, string description, GH_ParamAccess access) => Add("Curve", name, nickname, description, access);
    }

    public interface IGH_DataAccess
    {
        bool GetData<T>(int index, ref T destination);
        bool GetDataList<T>(int index, List<T> list);
        bool SetData(int index, object data);
        bool SetDataList(int index, IEnumerable data);
    }

    public abstract class GH_Component
    {
        /// <summary>
        /// Keeps the names and registers the inputs and outputs, as the host does when it creates a
        /// component.
        /// </summary>
        protected GH_Component(string name, string nickname, string description, string category, string subCategory)
        {
            Name = name;
            NickName = nickname;
            Description = description;
            Category = category;
            SubCategory = subCategory;
            RegisterInputParams(new GH_InputParamManager(Params.Input));
            RegisterOutputParams(new GH_OutputParamManager(Params.Output));
        }

        public string Name { get; }
        public string NickName { get; }
        public string Description { get; }
        public string Category { get; }
        public string SubCategory { get; }
        public GH_ComponentParamServer Params { get; } = new GH_ComponentParamServer();

        protected abstract void RegisterInputParams(GH_InputParamManager pManager);
        protected abstract void RegisterOutputParams(GH_OutputParamManager pManager);
        protected abstract void SolveInstance(IGH_DataAccess DA);
        public abstract Guid ComponentGuid { get; }

        protected virtual Bitmap Icon => null;

        /// <summary>
        /// The icon the host shows for the component.
        /// </summary>
        public Bitmap Icon_24x24 => Icon;

        /// <summary>
        /// Solves once with the inputs' data and fills the outputs; an exception goes on to the host.
        /// </summary>
        public void ComputeData()
        {
            foreach (GH_Param output in Params.Output)
                output.Data.Clear();
            SolveInstance(new DataAccess(Params));
        }

        private class DataAccess : IGH_DataAccess
        {
            private readonly GH_ComponentParamServer parameters;

            public DataAccess(GH_ComponentParamServer parameters)
            {
                this.parameters = parameters;
            }

            /// <summary>
            /// The input's first item, else its default; false, the destination untouched, where
            /// there is neither or it doesn't convert.
            /// </summary>
            public bool GetData<T>(int index, ref T destination)
            {
                GH_Param input = parameters.Input[index];
                if (!TryCast(input.Data.Count > 0 ? input.Data[0] : input.Default, out T value))
                    return false;
                destination = value;
                return true;
            }

            /// <summary>
            /// Appends every item that converts; false where the input holds none.
            /// </summary>
            public bool GetDataList<T>(int index, List<T> list)
            {
                List<object> data = parameters.Input[index].Data;
                foreach (object item in data)
                {
                    if (TryCast(item, out T value))
                        list.Add(value);
                }
                return data.Count > 0;
            }

            public bool SetData(int index, object data)
            {
                parameters.Output[index].Data.Add(data);
                return true;
            }

            public bool SetDataList(int index, IEnumerable data)
            {
                foreach (object item in data)
                    parameters.Output[index].Data.Add(item);
                return true;
            }

            /// <summary>
            /// Geometry is held as goo: asked for goo, the goo is given; asked for a Curve or a
            /// GeometryBase, its Value.
            /// </summary>
            private static bool TryCast<T>(object item, out T value)
            {
                object goo = item is Curve curve ? new GH_Curve(curve) : item is Brep brep ? new GH_Brep(brep) : item;
                object geometry = goo is GH_Curve ghCurve ? ghCurve.Value : goo is GH_Brep ghBrep ? (object)ghBrep.Value : goo;
                if (goo is T asGoo)
                    value = asGoo;
                else if (geometry is T asGeometry)
                    value = asGeometry;
                else
                {
                    value = default(T);
                    return false;
                }
                return true;
            }
        }
    }
}
