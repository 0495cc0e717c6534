/*
 * Opens the main FrmAssyVerify form for a SOLIDWORKS session and relays that form's
 * CommandFinished event to its own subscribers, passing itself as the sender. Run creates and
 * shows a new form on each call and always returns true, while Dispose detaches the relay from the
 * last form created.
 */
using System;
using System.Windows.Forms;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace BRIVIMEX.ES.SWAT.VirtualAssyVerify {
    public class VirtualAssyVerify {
        SldWorks swApp = null;
        FrmAssyVerify frmMain = null;

        public event CommandFinishedEventHandler CommandFinished;

        public VirtualAssyVerify(SldWorks _swApp) {
            this.swApp = _swApp;
        }
        public void Dispose() {
            if (frmMain != null) {
                frmMain.CommandFinished -= new CommandFinishedEventHandler(rm_CommandFinished);
                frmMain = null;
            }
        }
        private void rm_CommandFinished(object sender, EventArgs e) {
            OnCommandFinished(e);
        }
        protected void OnCommandFinished(EventArgs e) {
            if (CommandFinished != null) {
                CommandFinished(this, e);
            }
        }
        public bool Run() {
            frmMain = new FrmAssyVerify(swApp);
            frmMain.CommandFinished += new CommandFinishedEventHandler(rm_CommandFinished);
            frmMain.Show();

            return true;
        }
    }
}
