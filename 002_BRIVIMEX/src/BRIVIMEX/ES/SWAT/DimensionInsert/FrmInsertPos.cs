/*
 * Waits for one click in the active drawing view and adds a dimension at that point between each
 * neighbouring pair of crossing edges handed over by FrmMain. The mouse hook is attached when the
 * form is shown and removed when it closes. Closing always shows FrmMain again and reports through
 * func_SuccessCallback whether dimensions were placed, so ending with the button reports false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.DimensionInsert
{
    public partial class FrmInsertPos : Form
    {
        private FrmMain mainForm;
        private ModelDoc2 swModel;
        private List<double> dimPos = new List<double>();
        private List<FrmMain.Cls_CrossInfo> insTarget;
        private Mouse swMouse;
        private bool isComplete = false;


        public FrmInsertPos(FrmMain parent, DrawingDoc drawDoc, List<FrmMain.Cls_CrossInfo> targets)
        {
            InitializeComponent();

            mainForm = parent;
            swModel = (ModelDoc2)drawDoc;

            insTarget = targets;
            // Sorts the caller's list in place by distance from the reference line's start, so
            // neighbours in the list are neighbours along the line. For example, distances 0.03,
            // 0.01 and 0.02 become 0.01, 0.02 and 0.03.
            insTarget.Sort((a, b) =>
            {
                return a.distance.CompareTo(b.distance);
            });
        }


        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmInsertPos_Shown(object sender, EventArgs e)
        {
            ModelView sketchView = (ModelView)swModel.ActiveView;
            swMouse = sketchView.GetMouse();
            func_SetMouseEvent(true);
        }

        private void FrmInsertPos_FormClosed(object sender, FormClosedEventArgs e)
        {
            func_SetMouseEvent(false);

            mainForm.Show();
            mainForm.func_SuccessCallback(isComplete);
        }

        /// <summary>
        /// ビューでのクリック(マウスの選択通知)の受信を切り替える
        /// </summary>
        private void func_SetMouseEvent(bool set)
        {
            // Removing the handler first means a repeated call with true leaves a single
            // subscription, and false leaves none.
            swMouse.MouseSelectNotify -= new DMouseEvents_MouseSelectNotifyEventHandler(swMouse_MouseSelectNotify);
            if (set)
            {
                swMouse.MouseSelectNotify += new DMouseEvents_MouseSelectNotifyEventHandler(swMouse_MouseSelectNotify);
            }
        }

        /// <summary>
        /// クリックした位置に、交差したエッジの隣り合う2本ずつの間の寸法を挿入して閉じる
        /// </summary>
        private int swMouse_MouseSelectNotify(int ix, int iy, double x, double y, double z)
        {
            // Only the first click's coordinates are used, and the form closes right after that
            // click.
            dimPos.AddRange(new double[] { x, y, z });
            // n edges give n − 1 dimensions. Each is made by selecting edge i alone, appending
            // edge i+1 and calling AddDimension2 at the click point.
            for (int i = 0; i + 1 < insTarget.Count; i++)
            {
                ((Entity)insTarget[i].clossEdg).Select4(false, null);
                ((Entity)insTarget[i + 1].clossEdg).Select4(true, null);
                swModel.AddDimension2(dimPos[0], dimPos[1], dimPos[2]);
            }
            swModel.ClearSelection2(true);

            isComplete = true;
            // Closing runs FrmInsertPos_FormClosed, which detaches the mouse hook and reports
            // isComplete = true to FrmMain.
            this.Close();
            return 0;
        }
    }
}
