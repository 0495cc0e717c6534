/*
 * Command that opens the modeless design table edit window for the SolidWorks application it was
 * given, and passes that window's CommandFinished event on as its own, with itself as sender. Run
 * creates and shows the window and returns true at once without waiting for it to close; Dispose
 * unhooks the relay and drops the window reference.
 */
using System;

using SolidWorks.Interop.sldworks;
using BRIVIMEX.ES.SWAT.DesignTableEditSupport.Properties;

namespace BRIVIMEX.ES.SWAT.DesignTableEditSupport
{
    /// <summary>
    /// 設計表編集コマンド。部品の設計表を編集する画面を開き、画面が閉じたら CommandFinished を発生する。
    /// </summary>
    public class DesignTableEditSupport
    {
        /// <summary>
        /// アプリケーション名(メッセージのタイトル)
        /// </summary>
        public static readonly string APP_NAME = Resources.APP_NAME;

        SldWorks swApp = null;
        DesignTableEdit frmMain = null;

        public event CommandFinishedEventHandler CommandFinished;

        public DesignTableEditSupport(SldWorks _swApp)
        {
            this.swApp = _swApp;
        }

        public void Dispose()
        {
            if (frmMain != null)
            {
                // A new delegate to the same method and target compares equal to the one added in
                // Run, so this removal detaches it.
                frmMain.CommandFinished -= new CommandFinishedEventHandler(frm_CommandFinished);
                frmMain = null;
            }
        }

        private void frm_CommandFinished(object sender, EventArgs e)
        {
            // 画面のイベントをこのコマンドを送り手として発生し直す
            OnCommandFinished(e);
        }

        protected void OnCommandFinished(EventArgs e)
        {
            if (CommandFinished != null)
            {
                CommandFinished(this, e);
            }
        }

        /// <summary>
        /// 設計表編集画面を開く
        /// </summary>
        /// <returns>成功ならばtrue</returns>
        public bool Run()
        {
            frmMain = new DesignTableEdit(swApp);
            frmMain.CommandFinished += new CommandFinishedEventHandler(frm_CommandFinished);
            frmMain.Show();

            return true;
        }
    }
}
