/*
 * Gives each command its own settings folder under the user's roaming application data, creating
 * the folder when it is first asked for.
 */
using System;
using System.IO;

namespace BRIVIMEX.ES.SWAT.Common
{
    /// <summary>
    /// コマンドごとの環境設定フォルダ(ユーザーのアプリケーションデータ配下)
    /// </summary>
    public class AppFolder
    {
        public enum SWATCommand
        {
            DesignTableEditSupport,
            DimensionInsert,
            VirtualAssyVerify,
            HoleColoring,
            RenameFiles,
            SuitableDXF
        }

        /// <summary>
        /// コマンドの環境設定フォルダを返す(無ければ作成する)。末尾に区切り文字は付かない。
        /// </summary>
        public string CreateCommandFolder(SWATCommand cmd)
        {
            // The enum member name becomes the last folder, so renaming a member moves that
            // command's settings; CreateDirectory leaves an existing folder as it is.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BRIVIMEX", "SWAT", cmd.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
