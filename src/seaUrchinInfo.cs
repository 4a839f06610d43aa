/*
 * Describes the plugin assembly to Grasshopper by its name and a fixed Id, leaving the icon,
 * description and author details empty.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;

namespace seaUrchin
{
    public class seaUrchinInfo : GH_AssemblyInfo
    {
        public override string Name => "seaUrchin";
        public override Bitmap Icon => null;
        public override string Description => "";
        public override Guid Id => new Guid("0642b40f-8960-460e-a6f7-49eb2781a5b3");
        public override string AuthorName => "";
        public override string AuthorContact => "";
    }
}
