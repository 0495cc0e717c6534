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
            // Sorts the caller's list in place, nearest crossing to the picked line's start point
            // first, so insertion follows the line's direction.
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
            // Mouse events are released before the main form comes back and resumes listening for
            // selections.
            func_SetMouseEvent(false);

            mainForm.Show();
            // isComplete decides whether FrmMain reports success and may delete the helper line.
            mainForm.func_SuccessCallback(isComplete);
        }
    }
}
