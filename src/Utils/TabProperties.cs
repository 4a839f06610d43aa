/*
 * Before the components load, gives the SeaUrchin tab a short name, a symbol and an icon through
 * Grasshopper's component server, then lets loading continue.
 */
using Grasshopper;
using Grasshopper.Kernel;

namespace seaUrchin.Utils
{
    public class TabProperties : GH_AssemblyPriority
    {
        public override GH_LoadingInstruction PriorityLoad()
        {
            var server = Grasshopper.Instances.ComponentServer;
            server.AddCategoryShortName("SeaUrchin", "SC");
            server.AddCategorySymbolName("SeaUrchin", 'S');
            server.AddCategoryIcon("SeaUrchin", Properties.Resources.urchin);

            return GH_LoadingInstruction.Continue;
        }
    }
}
