/*
 * Starts the hole-coloring command as a modeless form and raises CommandFinished once that form
 * closes. It also persists the form's state in a per-command folder: an INI file holds the auto
 * and rebuild flags and the window size, and an XML file holds the whole dsHole data set with its
 * type and filter tables. LoadEnv runs when the form loads and SaveEnv when it closes, so both
 * must keep using the same file names, sections and keys.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.Common.Logging;
using BRIVIMEX.ES.SWAT.Common.SolidWorks.Command;
using BRIVIMEX.ES.SWAT.HoleColoring.Properties;
using SolidWorks.Interop.sldworks;
using System.Drawing;
using System.IO.IsolatedStorage;


namespace BRIVIMEX.ES.SWAT.HoleColoring
{
    public delegate void CommandFinishedEventHandler(object sender, EventArgs e);

    public class HoleColoring
    {
        private readonly SldWorks swApp;
        private FrmHoleMain frmMain;

        public event CommandFinishedEventHandler CommandFinished;

        public HoleColoring(SldWorks _swApp)
        {
            swApp = _swApp;
        }

        /// <summary>
        /// サブアプリケーション実行(部品の編集中も自動色付けが働くようにモードレスで表示する)
        /// </summary>
        /// <returns>成功ならばtrue</returns>
        public bool Run()
        {
            // Show returns at once, so Run reports success before any coloring is done; completion
            // is signaled only through CommandFinished.
            frmMain = new FrmHoleMain(swApp);
            frmMain.FormClosed += frm_FormClosed;
            frmMain.Show();
            return true;
        }

        /// <summary>
        /// Detaches itself before raising CommandFinished, and passes the form's close arguments on
        /// as the event data.
        /// </summary>
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((FrmHoleMain)sender).FormClosed -= frm_FormClosed;
            CommandFinished(this, (EventArgs)e);
        }

        #region 環境保存


        //環境Iniファイル名・キー設定
        const string APP_INI_NAME = "HoleColoring.ini";
        const string APP_XML_NAME = "HoleColoring.xml";

        const string SEC_AUTO = "AUTO";
        const string KEY_AUTO = "AUTO";
        const string KEY_REBUILD = "REBUILD";

        const string SEC_SIZE = "SIZE";
        const string KEY_WIDTH = "WIDTH";
        const string KEY_HEIGHT = "HEIGHT";


        // 環境設定フォルダ取得
        private static string GetEnvFld()
        {
            // The folder is created on demand through AppFolder, and its path is the base for both
            // settings files.
            var folder = new AppFolder();
            var strRet = folder.CreateCommandFolder(AppFolder.SWATCommand.HoleColoring);

            return strRet;
        }

        //環境保存
        internal static bool SaveEnv(FrmHoleMain frm)
        {
            bool bRet = false;

            // Outside the try, so a failure to get the folder propagates instead of returning
            // false.
            var strFld = GetEnvFld();
            try
            {
                string strFile = strFld + @"\" + APP_INI_NAME;
                string strVal;

                //自動
                strVal = frm.cbAuto.Checked ? "1" : "0";
                // Flags are stored as 1 or 0; LoadEnv treats any value other than 0 as checked.
                Common.Utility.SetIniFileString(SEC_AUTO, KEY_AUTO, strVal, strFile);
                strVal = frm.cbRebuild.Checked ? "1" : "0";
                Common.Utility.SetIniFileString(SEC_AUTO, KEY_REBUILD, strVal, strFile);

                //サイズ
                strVal = frm.Size.Width.ToString();
                Common.Utility.SetIniFileString(SEC_SIZE, KEY_WIDTH, strVal, strFile);
                strVal = frm.Size.Height.ToString();
                Common.Utility.SetIniFileString(SEC_SIZE, KEY_HEIGHT, strVal, strFile);

                strFile = strFld + @"\" + APP_XML_NAME;
                // WriteXml writes every table of dsHole, so types and filters are saved together
                // in one file.
                frm.dsHole.WriteXml(strFile);

                bRet = true;
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }

        //環境ロード
        internal static bool LoadEnv(FrmHoleMain frm)
        {
            bool bRet = false;

            string strFld = GetEnvFld();

            try
            {
                var strFile = strFld + @"\" + APP_INI_NAME;
                string strVal;   //文字
                // Without an INI file the designer defaults stay: auto on, rebuild off, designer
                // size.
                if (System.IO.File.Exists(strFile))
                {
                    //自動
                    strVal = Common.Utility.GetIniFileString(SEC_AUTO, KEY_AUTO, strFile);
                    // A read that yields Error is treated as a missing key and leaves the check
                    // box unchanged.
                    if (strVal != "Error")  frm.cbAuto.Checked = strVal != "0";
                    strVal = Common.Utility.GetIniFileString(SEC_AUTO, KEY_REBUILD, strFile);
                    if (strVal != "Error")  frm.cbRebuild.Checked = strVal != "0";
                    //ウインドウサイズ
                    Size sz = new Size();
                    // The size is applied only when both width and height parse; for example,
                    // WIDTH=400 with a missing HEIGHT leaves the form size unchanged, and a
                    // non-numeric value is swallowed by the inner catch.
                    try
                    { 
                        strVal = Common.Utility.GetIniFileString(SEC_SIZE, KEY_WIDTH, strFile);
                        if (strVal!="Error") {
                            sz.Width = Int32.Parse(strVal);
                            strVal = Common.Utility.GetIniFileString(SEC_SIZE, KEY_HEIGHT, strFile);
                            if (strVal!="Error") {
                                sz.Height = Int32.Parse(strVal);
                                frm.Size = sz;
                            }
                        }
                    }
                    catch { }
                }

                strFile = strFld + @"\" + APP_XML_NAME;
                // Cleared first because ReadXml adds to existing rows rather than replacing them.
                frm.dsHole.Clear();
                bool bCreate = false;
                if (System.IO.File.Exists(strFile))
                {
                    try
                    {
                        // DTD processing is prohibited and no resolver is set, so no DTD or
                        // external reference in the file is processed.
                        var settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null };
                        using (var reader = System.Xml.XmlReader.Create(strFile, settings))
                        {
                            frm.dsHole.ReadXml(reader);
                        }
                        // Type rows 1 and 2 get the current localized names, so a file saved under
                        // another UI language shows names in the present one; other ids keep their
                        // stored names.
                        foreach (DsHole.TTYPERow row in frm.dsHole.TTYPE.Rows)
                        {
                            switch (row.id)
                            {
                                case 1:
                                    row.Name = Resources.TYPE_1;
                                    break;
                                case 2:
                                    row.Name = Resources.TYPE_2;
                                    break;
                            }
                            row.EndEdit();
                        }
                        bCreate = true;
                    }
                    catch { }
                }
                // Reached when the XML file is missing or failed to load. Partly read data is
                // cleared, and only the two hole types are seeded, with ids 1 and 2 matching the
                // counterbore and simple kinds and no filter rows.
                if (!bCreate) {
                    frm.dsHole.Clear();
                    {
                        var row = frm.dsHole.TTYPE.NewTTYPERow();
                        row.id = 1;
                        row.Name = Resources.TYPE_1;
                        frm.dsHole.TTYPE.Rows.Add(row);
                    }
                    {
                        var row = frm.dsHole.TTYPE.NewTTYPERow();
                        row.id = 2;
                        row.Name = Resources.TYPE_2;
                        frm.dsHole.TTYPE.Rows.Add(row);
                    }
                }
                // True even when defaults were seeded; only an exception outside the inner
                // handlers returns false.
                bRet = true;
            }
            catch
            {
            }
            return bRet;
        }
        #endregion

    }
}
