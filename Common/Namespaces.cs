// 各コマンドが using する名前空間(現在は型を持たない)
namespace BRIVIMEX.ES.SWAT.Common.Logging
{
}

namespace BRIVIMEX.ES.SWAT.Common.SolidWorks.Command
{
}
