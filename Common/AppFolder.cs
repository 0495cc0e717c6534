using System;
using System.IO;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// コマンドごとの環境設定フォルダ(ユーザーのアプリケーションデータ配下)
    /// </summary>
    public class AppFolder
    {
        /// <summary>
        /// 環境設定フォルダを持つコマンド(名前がフォルダ名)
        /// </summary>
        public enum SWATCommand
        {
            HoleColoring,
            RenameFiles
        }

        /// <summary>
        /// コマンドの環境設定フォルダを返す(無ければ作成する)。末尾に区切り文字は付かない。
        /// </summary>
        public string CreateCommandFolder(SWATCommand cmd)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVIMEX", "SWAT", cmd.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
