using System.Windows.Forms;
using global::SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// PropertyManagerページに載せることのできるフォームの基底。
    /// 通常のウィンドウとして表示する場合 PropertyPage は null。
    /// </summary>
    public class PropertyPageForm : Form
    {
        public PropertyManagerPage2 PropertyPage { get; set; }
    }
}
