// Stand-in for Grasshopper, the host program inside Rhino, which no registry serves: what a plug-in
// assembly tells the host, and the component server that keeps each tab's settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;

namespace Grasshopper
{
    public static class Instances
    {
        public static GH_ComponentServer ComponentServer { get; } = new GH_ComponentServer();
    }
}

namespace Grasshopper.Kernel
{
    public abstract class GH_AssemblyInfo
    {
        public virtual string Name => null;
        public virtual Bitmap Icon => null;
        public virtual string Description => null;
        public virtual Guid Id => Guid.Empty;
        public virtual string AuthorName => null;
        public virtual string AuthorContact => null;
    }

    public enum GH_LoadingInstruction
    {
        Continue,
        Abort,
    }

    /// <summary>
    /// Run by the host before it loads the assembly's components.
    /// </summary>
    public abstract class GH_AssemblyPriority
    {
        public abstract GH_LoadingInstruction PriorityLoad();
    }

    /// <summary>
    /// Keeps each tab's short name, symbol and icon under the category name exactly as written.
    /// </summary>
    public class GH_ComponentServer
    {
        private readonly Dictionary<string, string> shortNames = new Dictionary<string, string>();
        private readonly Dictionary<string, char> symbols = new Dictionary<string, char>();
        private readonly Dictionary<string, Bitmap> icons = new Dictionary<string, Bitmap>();

        public void AddCategoryShortName(string name, string shortName) => shortNames[name] = shortName;
        public void AddCategorySymbolName(string name, char symbol) => symbols[name] = symbol;
        public void AddCategoryIcon(string name, Bitmap icon) => icons[name] = icon;

        public string GetCategoryShortName(string name) => shortNames.TryGetValue(name, out string shortName) ? shortName : null;
        public char GetCategorySymbolName(string name) => symbols.TryGetValue(name, out char symbol) ? symbol : '\0';
        public Bitmap GetCategoryIcon(string name) => icons.TryGetValue(name, out Bitmap icon) ? icon : null;
    }
}
