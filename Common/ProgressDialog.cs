/*
 * Shows progress while the UI thread is busy in a loop. Show displays the dialog without blocking,
 * and each func_SetCount call then repaints it at once, because no message loop runs in between.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// 進捗表示ダイアログ(UIスレッドのループ中に表示する)
    /// </summary>
    public class ProgressDialog : Form
    {
        private ProgressBar progressBar;
        private Label lblMessage;

        public ProgressDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.lblMessage = new Label();
            this.SuspendLayout();
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Size = new Size(360, 20);
            this.progressBar.Location = new Point(12, 32);
            this.progressBar.Size = new Size(360, 23);
            this.ClientSize = new Size(384, 67);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 進捗を設定し、その場で再描画する
        /// </summary>
        public void func_SetCount(int max, int current, string message)
        {
            // Maximum is set before Value so a current up to the new max is accepted; a current
            // above max or below 0 throws.
            progressBar.Maximum = max;
            progressBar.Value = current;
            lblMessage.Text = message;
            this.Refresh();
        }

        /// <summary>
        /// モードレスで表示する
        /// </summary>
        public void Show(IWin32Window owner, string text)
        {
            this.Text = text;
            this.Show(owner);
            this.Refresh();
        }
    }
}
