// Stand-in for DevExpress.Utils, DevExpress.DataAccess and DevExpress.Drawing (not served by any
// registry): only the types and members that src/ uses.
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False }

    public enum GroupElementLocation { AfterText }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    /// <summary>Assemblies whose types layouts may name; the stand-in's layouts name none, it only records them.</summary>
    public static class DeserializationSettings
    {
        static readonly HashSet<Assembly> trustedAssemblies = new HashSet<Assembly>();

        public static void RegisterTrustedAssembly(Assembly assembly)
        {
            trustedAssemblies.Add(assembly);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage { }
}

namespace DevExpress.DataAccess
{
    public enum DocumentLoadingBehavior { LoadAsIs }
}

namespace DevExpress.Drawing.Printing
{
    /// <summary>Paper sizes, numbered as System.Drawing.Printing.PaperKind.</summary>
    public enum DXPaperKind { A4 = 9 }
}
