/*
 * Wraps MessageBox.Show so every command shows warnings, errors, information and questions with
 * the same buttons and icons. The two question forms hand back the DialogResult for the caller to
 * test.
 */
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// 各コマンド共通のメッセージ表示(キャプションはアプリケーション名)
    /// </summary>
    public static class Message
    {
        /// <summary>
        /// 処理終了メッセージ
        /// </summary>
        public const string END_PROCESS = "処理が終了しました。";

        public static void ShowWarningMessage(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowErrorMessage(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowOKMessage(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Gives DialogResult.Yes or DialogResult.No, since this dialog has no cancel button.
        /// </summary>
        public static DialogResult ShowYesNoMessage(string caption, string text)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Gives OK or Cancel; closing the box with Esc or the title bar also counts as Cancel.
        /// </summary>
        public static DialogResult ShowOKCancelMessage(string caption, string text)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }
    }
}
