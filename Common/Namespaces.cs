// 各コマンドが using する名前空間(型を持たない名前空間は他のアセンブリから見えないため、空の型を置く)
namespace BRIVIMEX.ES.SWAT.Common.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace BRIVIMEX.ES.SWAT.Common.SolidWorks.Command
{
    /// <summary>
    /// Both markers can share one name because each sits in its own namespace.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
