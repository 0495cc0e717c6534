/*
 * Starts the dimension command by opening the main form without blocking, and passes that form's
 * end-of-command notification on to its own subscribers. Run must be called before Dispose,
 * because Run is what hooks the form's CommandFinished and Dispose only unhooks it.
 */
using System;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swcommands;
using SolidWorks.Interop.swconst;


namespace BRIVIMEX.ES.SWAT.DimensionInsert
{
    public class DimensionInsert
    {
        private SldWorks swApp;
        private FrmMain frmMain;


        public event CommandFinishedEventHandler CommandFinished;


        public DimensionInsert(SldWorks _swApp)
        {
            swApp = _swApp;
        }


        public void Dispose()
        {
            if (frmMain != null)
            {
                frmMain.CommandFinished -= rm_CommandFinished;
                frmMain = null;
            }
        }

        private void rm_CommandFinished(object sender, EventArgs e)
        {
            OnCommandFinished(e);
        }

        protected void OnCommandFinished(EventArgs e)
        {
            if (CommandFinished != null)
            {
                CommandFinished(this, e);
            }
        }

        public bool Run()
        {
            // A new form is built on every call, and its constructor reads the active document and
            // the current selection filters.
            frmMain = new FrmMain(swApp);
            frmMain.CommandFinished += new CommandFinishedEventHandler(rm_CommandFinished);
            frmMain.Show();
            return true;
        }
    }
}
