/*
 * Opens a modal dialog for the DXF command and raises CommandFinished when that dialog closes.
 */
using System;
using System.Windows.Forms;

using SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.SuitableDXF
{
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// SuitableDXF コマンド(図面のシートを DXF に出力し、欠ける曲線を補う)
    /// </summary>
    public class SuitableDXF
    {
        /// <summary>
        /// アプリケーション名(メッセージのキャプション)
        /// </summary>
        public const string APP_NAME = "SuitableDXF";

        public event CommandFinishedEventHandler CommandFinished;

        SldWorks swApp;

        //コンストラクタ
        public SuitableDXF(SldWorks _swApp)
        {
            swApp = _swApp;
        }

        /// <summary>
        /// サブアプリケーション実行
        /// </summary>
        /// <returns>成功ならばtrue</returns>
        public bool Run()
        {
            SuitableDXFDialog dlg = new SuitableDXFDialog(swApp);
            dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);
            // ShowDialog blocks until the dialog closes, and FormClosed fires before it returns,
            // so CommandFinished is raised before Run returns true.
            dlg.ShowDialog();

            return true;
        }

        /// <summary>
        /// Detaching with an equal delegate removes this handler, so the dialog keeps no reference
        /// back to this command.
        /// </summary>
        void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((SuitableDXFDialog)sender).FormClosed -= new FormClosedEventHandler(dlg_FormClosed);
            if (CommandFinished != null)
            {
                CommandFinished(this, e);
            }
        }
    }
}
