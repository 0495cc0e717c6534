/*
 * Shows the file-list dialog for a SolidWorks session and raises CommandFinished when that dialog
 * closes. It also keeps the dialog's state between runs in the RenameFiles command folder that
 * AppFolder provides. The target assembly path goes into an INI file, and the form's dsRF dataset
 * goes into an XML file. SaveEnv and LoadEnv are static and work directly on the form's
 * lblTargetPath, dsRF and dgvList, so they rely on those members being present.
 */
using System;
using System.Windows.Forms;
using System.IO;

using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.RenameFiles.Properties;
using SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.RenameFiles
{
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);

    public class RenameFiles
    {
        /// <summary>
        /// Raised from frm_FormClosed, with the form's FormClosedEventArgs passed on as e.
        /// </summary>
        public event CommandFinishedEventHandler CommandFinished;

        /// <summary>
        /// SolidWorks application that Run hands to each FrmFiles it creates.
        /// </summary>
        SldWorks swApp;

        //初期設定ファイル
        const string APP_INI_NAME = "RenameFiles.ini";

        /// <summary>
        /// SaveEnv, LoadEnv and LoadTarget all read or write the target path under this section and
        /// key, so renaming them leaves existing INI files unread.
        /// </summary>
        const string SEC_TARGET = "TARGET";//ターゲット
        const string KEY_ASMFILE = "AsmFile";

        //環境パス名
        const string APP_XML_NAME = "RenameFiles.xml";

        //コンストラクタ
        public RenameFiles(
            SolidWorks.Interop.sldworks.SldWorks _swApp)
        {
            swApp = _swApp;
        }

        /// <summary>
        /// サブアプリケーション実行
        /// </summary>
        /// <returns>成功ならばtrue</returns>
        public bool Run()
        {
            FrmFiles frm;

            // ShowDialog blocks until the form closes, so FormClosed and CommandFinished fire
            // before Dispose. Run returns true whatever happened in the dialog.
            frm = new FrmFiles(swApp);
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            frm.ShowDialog();
            frm.Dispose();

            return true;
        }

        void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FrmFiles frm = (FrmFiles)sender;

            // A new delegate built on the same method and target is equal to the one added in Run,
            // so this removes that subscription.
            frm.FormClosed -= new FormClosedEventHandler(frm_FormClosed);
            this.CommandFinished(this, e);
        }

        static string GetEnvFld()
        {
            AppFolder af;

            af = new AppFolder();
            return af.CreateCommandFolder(AppFolder.SWATCommand.RenameFiles);
        }

        #region 環境ファイル
        /// <summary>
        /// 終了処理　ファイルへ保存
        /// </summary>
        internal static bool SaveEnv(FrmFiles frm, string path)
        {
            // A null path falls back to the default command folder. If the label still shows the
            // MSG_NOTARGET text, both files are deleted so the next LoadEnv finds no target.
            // Otherwise the INI is written first, then the XML. If writing the XML fails, the INI
            // is removed again so no target is stored without its list. Any failure returns false.
            bool bSucc = false;
            
            if (path == null)
            {
                path = GetEnvFld();
            }
            string pathIni = Path.Combine(path, APP_INI_NAME);
            string pathXML = Path.Combine(path, APP_XML_NAME);
            try
            {
                if( frm.lblTargetPath.Text == Resources.MSG_NOTARGET)
                {
                    File.Delete(pathIni);
                    File.Delete(pathXML);
                    bSucc = true;
                }
                else
                {
                    Utility.SetIniFileString(SEC_TARGET, KEY_ASMFILE, frm.lblTargetPath.Text, pathIni);

                    try
                    {
                        frm.dsRF.WriteXml(pathXML);
                        bSucc = true;
                    }
                    catch
                    {
                        try
                        {
                            File.Delete(pathIni);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            return bSucc;
        }

        /// <summary>
        /// 起動　ファイルから環境情報読み出し
        /// </summary>
        internal static bool LoadEnv(FrmFiles frm)
        {
            // Success needs a stored target path and a dataset load that does not throw. A missing
            // XML file still counts as success, with an empty dataset. The INI text "Error" is
            // treated as no stored target.
            bool bSucc = false;

            //iniファイルパス
            string path = GetEnvFld();
            string iniPath = Path.Combine(path, APP_INI_NAME);

            try
            {
                string asmpath = Utility.GetIniFileString(SEC_TARGET, KEY_ASMFILE, iniPath);
                if (asmpath != "Error")
                {
                    frm.lblTargetPath.Text = asmpath;

                    //前回動作時のデータをロード
                    string xmlPath = path + @"\RenameFiles.xml";
                    try
                    {
                        // Cleared first so rows read from the XML replace the current ones instead
                        // of being appended to them.
                        frm.dsRF.Clear();
                        if (File.Exists(xmlPath))
                        {
                            frm.dsRF.ReadXml(xmlPath);
                        }
                        bSucc = true;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            // Runs whether or not loading succeeded, and only marks the fourth cell of the first
            // row.
            if (frm.dgvList.Rows.Count > 0)
            {
                frm.dgvList.Rows[0].Cells[3].Selected = true;        //あくまでも選択マークだけをを付けるため表示が変化することがない
            }
            return bSucc;
        }

        /// <summary>
        /// ターゲットアセンブリ定義データ読み出し
        /// </summary>
        string LoadTarget()
        {
            // Returns an empty string when no target is stored or the INI read throws.
            string asmPath = "";

            //iniファイルパス
            string path = GetEnvFld();
            string iniPath = Path.Combine(path, APP_INI_NAME);

            try
            {
                asmPath = Utility.GetIniFileString(SEC_TARGET, KEY_ASMFILE, iniPath);
                if (asmPath == "Error")
                {
                    asmPath = "";
                }
            }
            catch
            {
            }
            return asmPath;
        }
        #endregion
    }
}
