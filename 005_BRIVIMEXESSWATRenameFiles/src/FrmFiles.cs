/*
 * Lists the files that the active SolidWorks document references, lets the user type a new name
 * for each one, and then renames those files on disk while updating every assembly that points at
 * them. Rows live in the dsRF.TRFList table, and each row's ClmInfo bit flags drive both cell
 * colouring and editability. A run goes through these steps in order: duplicate checks, a check
 * that the list is still current, closing the affected documents, backing up the assemblies,
 * rewriting their references, and moving the part files through clsCopyMgr. If a step fails,
 * recovery runs and the errors are gathered into a single message. The fields bkup_apendix,
 * errMsgLast and errMsgRecv are shared across one run and are reset at its start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.IO;
using BRIVIMEX.ES.SWAT.RenameFiles.Properties;
using Message = BRIVIMEX.ES.SWAT.Common.Message;
namespace BRIVIMEX.ES.SWAT.RenameFiles
{
    /// <summary>
    /// 参照ファイル名変更フォーム 
    /// </summary>
    public partial class FrmFiles : Form
    {
        /// <summary>
        /// SolidWorks application passed in by the caller; every dependency query and document
        /// close goes through it.
        /// </summary>
        private SldWorks swApp;
        /// <summary>
        /// Active document captured once at construction. It is null when nothing is open, and that
        /// disables target selection and the load-time checks.
        /// </summary>
        private ModelDoc2 swDoc;
        /// <summary>
        /// Timestamp string (yyyyMMddHHmmss) set at the start of each run. It names the backup
        /// subfolder, so every backup of one run lands in the same folder.
        /// </summary>
        private String bkup_apendix;
        /// <summary>
        /// First exception message from the forward steps of a run (backup, reference change, file
        /// move). Later errors do not overwrite it.
        /// </summary>
        private string errMsgLast;
        /// <summary>
        /// First exception message from recovery. The final error dialog shows it only when
        /// recovery itself failed.
        /// </summary>
        private string errMsgRecv;

        /// <summary>
        /// Grid column indexes in the designer's column order. Column 3 is also used as a DataRow
        /// index in btnRun_Click, so the table's ClmNewFileName column must stay at position 3.
        /// </summary>
        private const int CLM_PARTS_NAME = 0;
        private const int CLM_FILE_PATH = 1;
        private const int CLM_FILE_NAME = 2;
        internal const int CLM_NEW_FILE_NAME = 3;
        private const int CLM_INFO = 4;

        /// <summary>
        /// Bit flags combined in ClmInfo. LINK means the file is missing, DUPE means a naming
        /// clash, ACCESS means access was denied, VAULT means the file is under the vault. LINK,
        /// ACCESS and VAULT block editing; DUPE only highlights the cell.
        /// </summary>
        private const int INF_LINK = 0x01;
        private const int INF_DUPE = 0x02;
        private const int INF_ACCESS = 0x04;
        private const int INF_VAULT = 0x08;

        /// <summary>
        /// 本フォームClass生成
        /// </summary>
        /// <param name="_swApp"></param>
        public FrmFiles(SldWorks _swApp)
        {
            InitializeComponent();
            this.swApp = _swApp;
            // Reads the document that is active at this moment; switching documents later does not
            // update swDoc.
            swDoc = (ModelDoc2)swApp.IActiveDoc2;
        }

        /// <summary>
        /// フォームロード時
        /// 環境初期化、対象ドキュメント設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFiles_Load(object sender, EventArgs e)
        {
            // The target button works only with an active document. The label starts on the
            // no-target text until LoadEnv or a target load replaces it.
            this.Text = Resources.APP_NAME;
            btnSetTarget.Enabled = (swDoc != null);
            lblTargetPath.Text = Resources.MSG_NOTARGET;

            // 環境設定読込
            RenameFiles.LoadEnv(this);

            // The caption and button states are set after LoadEnv, so they reflect whatever the
            // label and table hold once the environment is loaded.
            resetBtnCaption();

            SetBtnEnable();
        }

        /// <summary>
        /// フォームShow時
        /// 編集可否解析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmFiles_Shown(object sender, EventArgs e)
        {
            // Re-evaluates the flags of any rows already in the table before CheckLoad decides
            // whether to keep them. A false result closes the form, which still runs
            // FrmFiles_FormClosing.
            this.SetEditable();
            if (!this.CheckLoad())
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns false to abort opening the form. The checks run in order: the document must not
        /// be in the vault, it must have no unsaved changes, and existing rows for a different
        /// target are kept only if the user agrees to clear them. On success the target is reloaded
        /// through btnSetTarget_Click. With no active document it returns true and loads nothing.
        /// </summary>
        private Boolean CheckLoad()
        {
            bool bRet = true;
            if (swDoc != null)
            {
                if (Utility.IsInVault(swDoc.GetPathName()))
                {
                    bRet = false;
                    Message.ShowWarningMessage(Resources.APP_NAME, Resources.MSG_VAULT);
                }

                // The unsaved-change check runs only after the vault check passes, so at most one
                // warning is shown.
                if (bRet && swDoc.GetSaveFlag())
                {
                    bRet = false;
                    Message.ShowWarningMessage(Resources.APP_NAME, Resources.MSG_UPDATED);
                }

                if (bRet)
                {
                    // Rows present at this point for another file must be cleared before the
                    // current document can be loaded. Cancel aborts the form instead.
                    if (dsRF.TRFList.Rows.Count > 0 && !this.IsTarget())
                    {
                        if (Message.ShowOKCancelMessage(Resources.APP_NAME, Resources.MSG_DIFF) == System.Windows.Forms.DialogResult.OK)
                        {
                            this.ClearData();
                        }
                        else
                        {
                            bRet = false;
                        }
                    }
                    if (bRet)
                    {
                        // Called with null arguments; the handler does not use sender or e.
                        btnSetTarget_Click(null, null);
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// ターゲット連結下位ファイル情報取得
        /// </summary>
        private void GetExtRefAll()
        {
            // Fills the table from the top-level dependencies only, since the traverse flag is
            // false. The returned array alternates two entries per file.
            if (swDoc != null)
            {
                // ターゲットのファイル一覧取得
                string[] files = (string[])swApp.GetDocumentDependencies2(swDoc.GetPathName(), false, false, false);

                DsRF.TRFListRow row = null;
                int n = 0;
                if (files != null)
                {
                    foreach (string file in files)
                    {
                        // Even entries start a new row and go to ClmPartName. Each odd entry is
                        // split into folder and file name, and that completes and adds the row.
                        // For example, the pair ("a", C:\x\a.sldprt) gives a row with folder C:\x
                        // and file a.sldprt. A trailing unpaired entry leaves its row unadded.
                        if (n % 2 == 0)
                        {
                            row = dsRF.TRFList.NewTRFListRow();
                            row.ClmPartName = file;
                        }
                        else
                        {
                            row.ClmFilePath = Path.GetDirectoryName(file);
                            row.ClmFileName = Path.GetFileName(file);
                            dsRF.TRFList.AddTRFListRow(row);
                        }
                        n++;
                    }
                }
                // Flags the freshly added rows, so missing or vault files are blocked before the
                // grid shows them.
                SetEditable();
            }
        }

        /// <summary>
        /// Returns false as soon as one row's folder plus file name, compared case-insensitively,
        /// is no longer among the label target's current dependencies. Such a row means the grid no
        /// longer matches the files on disk.
        /// </summary>
        private bool CheckNowRef()
        {
            bool bRet = true;
            // ターゲットのファイル一覧取得
            List<string> nowfiles = ((string[])swApp.GetDocumentDependencies2(lblTargetPath.Text, false, false, false)).ToList();
            // スプレッドの内容が最新か確認
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                string path = Path.Combine(row.ClmFilePath, row.ClmFileName).ToUpper();
                if (nowfiles.FindIndex(delegate(string x) { return (x.ToUpper() == path); }) == -1)
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 編集可否解析
        /// </summary>
        private void SetEditable()
        {
            // Recomputes ClmInfo for every row. ACCESS and LINK are recalculated from scratch for
            // files outside the vault, while VAULT is only ever added here. Any blocking flag then
            // erases a typed new name.
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                int info = row.ClmInfo;
                if (!Utility.IsInVault(row.ClmFilePath))
                {
                    //  file can open test
                    string filename = Path.Combine(row.ClmFilePath, row.ClmFileName);
                    // Clears only the ACCESS bit (4) and keeps DUPE and the other bits. For
                    // example, info 6 becomes 2.
                    info &= ~(int.MaxValue & INF_ACCESS);
                    try
                    {
                        if (File.Exists(filename))
                        {
                            // The file exists, so the LINK bit (1) is cleared. A missing file sets
                            // it instead; for example, info 0 becomes 1.
                            info &= ~(int.MaxValue & INF_LINK);
                        }
                        else 
                        {
                            info |= (0x01 & INF_LINK);
                        }
                    }
                    catch (System.UnauthorizedAccessException )
                    {
                        info |= INF_ACCESS;
                    }
                }
                else
                {
                    // A vault path skips the file checks entirely and marks the row as VAULT.
                    info |= INF_VAULT;
                }
                row.BeginEdit();
                row.ClmInfo = info;
                // Tests the stored value after assignment; any blocking bit nulls the new name, so
                // a blocked row can never be renamed.
                if ((row.ClmInfo & (INF_LINK | INF_ACCESS | INF_VAULT)) != 0)
                {
                    row.ClmNewFileName = null;
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// Only changes the caption while the button is enabled. The two texts distinguish whether
        /// the label already holds the active document's path.
        /// </summary>
        private void resetBtnCaption()
        {
            if (btnSetTarget.Enabled)
            {
                btnSetTarget.Text = (IsTarget()) ? Resources.CapBtnSetTarget_2 : Resources.CapBtnSetTarget_1;
            }
        }

        /// <summary>
        /// アセンブリファイルバックアップ
        /// </summary>
        private bool BackupAsm(string asmPath, bool bRecover)
        {
            // Backup folder is <assembly folder>\backup\<timestamp>. The first backup of a run
            // creates it and saves the environment into it. Recovery never creates it.
            bool bRet = false;
            string dir = Path.Combine(Path.GetDirectoryName(asmPath), "backup", bkup_apendix);
            try
            {
                if (!bRecover && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                    RenameFiles.SaveEnv(this, dir);
                }
                // A forward backup copies without overwrite, so an assembly that is already in the
                // folder throws and fails the backup. Recovery overwrites the live assembly, but
                // only if its backup exists.
                string bkup = Path.Combine(dir, Path.GetFileName(asmPath));
                if (bRecover)
                {
                    // recovery
                    if (File.Exists(bkup))
                    {
                        File.Copy(bkup, asmPath, true);
                    }
                }
                else
                {
                    File.Copy(asmPath, bkup);
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                // Any exception makes the method return false. Only the first message of its kind
                // is kept.
                SetExceptMsg(ex, bRecover);
            }
            return bRet;
        }

        /// <summary>
        /// Stores the message in the recovery or the forward slot, and only while that slot is
        /// still empty. Both slots are reset to empty strings by btnRun_Click, which must run
        /// before this method.
        /// </summary>
        private void SetExceptMsg(Exception ex, bool bRecover)
        {
            if (ex != null)
            {
                if (bRecover)
                {
                    if (errMsgRecv.Length == 0)
                    {
                        errMsgRecv = ex.Message;
                    }
                }
                else
                {
                    if (errMsgLast.Length == 0)
                    {
                        errMsgLast = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// A forward backup stops at the first failing assembly. Recovery keeps going through all
        /// of them so it restores as many as possible, but it still reports false if any one
        /// failed.
        /// </summary>
        private bool BackupAsmAll(HashSet<string> asmPaths, bool bRecover)
        {
            bool bRet = true;
            foreach (string asm in asmPaths)
            {
                if (!BackupAsm(asm, bRecover))
                {
                    bRet = false;
                    if (!bRecover)
                    {
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Rewrites the assembly's references in two complete passes: first every original path to
        /// its tmpPath, then every tmpPath to its newPath. Suppose A is renamed to B's name and B
        /// to A's, and the tmpPaths differ from both. A single pass would first merge both
        /// references onto one name. The two passes keep them apart.
        /// </summary>
        private bool RenameAsm(string asmPath, List<clsCopyMgr> parts)
        {
            bool bRet = true;
            try
            {
                foreach (clsCopyMgr p in parts)
                {
                    // Stops at the first replacement that SolidWorks rejects. The second pass is
                    // skipped, leaving references on tmp paths, which the assembly restore in
                    // btnRun_Click undoes.
                    bRet = swApp.ReplaceReferencedDocument(asmPath, p.orgPath, p.tmpPath);
                    if (!bRet)
                    {
                        break;
                    }
                }
                if (bRet)
                {
                    foreach (clsCopyMgr p in parts)
                    {
                        bRet = swApp.ReplaceReferencedDocument(asmPath, p.tmpPath, p.newPath);
                        if (!bRet)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetExceptMsg(ex, false);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Keeps only the parts whose original path, compared case-insensitively, is among this
        /// assembly's direct dependencies.
        /// </summary>
        private List<clsCopyMgr> PickChgParts(string asmPath, List<clsCopyMgr> parts)
        {
            // アセンブリ直下の子ファイル（固有）のみ抽出
            string[] files = (string[])swApp.GetDocumentDependencies2(asmPath, false, false, false);
            List<clsCopyMgr> retRow = new List<clsCopyMgr>();
            // アセンブリのファイルリスト生成
            HashSet<string> hs = new HashSet<string>();
            foreach (string file in files)
            {
                hs.Add(file.ToUpper());
            }

            // アセンブリに子ファイルが存在する場合
            foreach (clsCopyMgr row in parts)
            {
                // A failed Add means the path was already in the set, so the part is a child.
                // Successful adds also put the path into the set, so a second part with the same
                // original path is returned as well.
                if ( !hs.Add(row.orgPath.ToUpper()))
                {
                    retRow.Add(row);
                }
            }
            return retRow;
        }

        /// <summary>
        /// Assemblies with no matching child are skipped and leave bRet true. The loop stops at the
        /// first assembly whose references could not be changed.
        /// </summary>
        private bool RenameAsmAll(HashSet<string> asmPaths, List<clsCopyMgr> parts)
        {
            bool bRet = true;
            foreach (string asm in asmPaths)
            {
                List<clsCopyMgr> rows = PickChgParts(asm, parts);
                if (rows.Count > 0)
                {
                    bRet = RenameAsm(asm, rows);
                }
                if (!bRet)
                {
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Moves the part files in four phases, and each phase runs over all parts before the next
        /// one starts: prepare the backup folder, copy to backup, delete the original, copy back
        /// from backup. The first failure records that part's exLast and skips the remaining
        /// phases.
        /// </summary>
        private bool RenameParts(List<clsCopyMgr> parts)
        {
            bool bRet = true;

            // フォルダ準備（同名がないか、書き込み可能かはチェック済み）
            foreach (clsCopyMgr p in parts)
            {
                bRet = p.CreateBackupFld();
                if (!bRet)
                {
                    SetExceptMsg(p.exLast, false);
                    break;
                }
            }
            if (bRet)
            {
                // 更新対象をバックアップ
                foreach (clsCopyMgr p in parts)
                {
                    bRet = p.CopyToBackup();
                    if (!bRet)
                    {
                        SetExceptMsg(p.exLast, false);
                        break;
                    }
                }
                if (bRet)
                {
                    // ファイル削除（書き込み可能かチェック済み）
                    foreach (clsCopyMgr p in parts)
                    {
                        bRet = p.DeleteOriginal();
                        if (!bRet)
                        {
                            SetExceptMsg(p.exLast, false);
                            break;
                        }
                    }
                    if (bRet)
                    {
                        // ファイルコピー（元フォルダに同名が存在するかチェック済み）
                        foreach (clsCopyMgr p in parts)
                        {
                            bRet = p.CopyFromBackup();
                            if (!bRet)
                            {
                                SetExceptMsg(p.exLast, false);
                                break;
                            }
                        }
                    }
                }
            }

            // After any failure, Recovery is called on every part, including those the failed
            // phase never reached. Each recovery failure offers its exRecv, but only the first one
            // is kept.
            if (!bRet)
            {
                // 障害回復
                foreach (clsCopyMgr p in parts)
                {
                    if (!p.Recovery())
                    {
                        SetExceptMsg(p.exRecv, true);
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Clears all DUPE bits, then runs the three checks in order. Each check shows its own
        /// error and stops the chain. Rebinding the grid afterwards makes it re-read the rows, so
        /// CellFormatting repaints the newly set or cleared DUPE highlights.
        /// </summary>
        private bool CheckOverlap()
        {
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                row.ClmInfo = row.ClmInfo & ~INF_DUPE;
            }

            bool bRet = CheckOverlapOnAsm();
            if (bRet)
            {
                bRet = CheckOverlapOnSubAsm();
                if (bRet)
                {
                    // CheckOverlapOnDisk returns -1 on a folder or file error and a positive count
                    // on clashes; only 0 passes.
                    bRet = (CheckOverlapOnDisk() == 0);
                }
            }
            dgvList.DataSource = null;  // 正式な書き方不明
            dgvList.DataSource = tRFListBindingSource;
            return bRet;
        }

        /// <summary>
        /// Checks the names in the list against each other. A row's effective name is its trimmed
        /// new name if set, otherwise its current name, compared case-insensitively. Only the later
        /// row of a clashing pair gets DUPE. For example, a renamed to B.SLDPRT and an unchanged
        /// b.sldprt further down flags the b.sldprt row.
        /// </summary>
        private bool CheckOverlapOnAsm()
        {
            bool bRet = true;
            HashSet<string> hs = new HashSet<string>();
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                string name;
                if (IsNewFile(row))
                {
                    name = row.ClmNewFileName.Trim();
                }
                else
                {
                    name = row.ClmFileName;
                }
                if (!hs.Add(name.ToUpper()))
                {
                    bRet = false;
                    row.ClmInfo |= INF_DUPE;
                }
            }
            if (!bRet)
            {
                Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_OVERLAP_ASM);
            }
            return bRet;
        }

        /// <summary>
        /// Also catches clashes with files that the listed assemblies pull in at any depth, because
        /// the traverse flag is true here. It builds the set of full paths, swaps each renamed
        /// row's current path for its new one, and then looks for repeated file names.
        /// </summary>
        private bool CheckOverlapOnSubAsm()
        {
            bool bRet = true;
            HashSet<string> hs = new HashSet<string>();
            // アセンブリ配下のファイル一覧生成（第2アセンブリ以下はアセンブリのみ）
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                string nowfile = row.ClmFileName;
                string nowpath = Path.Combine(row.ClmFilePath, nowfile);
                hs.Add(nowpath);

                switch (Path.GetExtension(nowfile).ToUpper())
                {
                    case ".SLDASM":
                    case ".ASM":
                        string[] files = (string[])swApp.GetDocumentDependencies2(nowpath, true, false, false);
                        if (files != null)
                        {
                            for (int n = 0; n < files.Length; n++)
                            {
                                // Odd entries are the paths; even entries are skipped.
                                if (n % 2 == 1)
                                {
                                    hs.Add(files[n]);
                                }
                            }
                        }
                        break;
                }
            }
            // ファイル名変更後のアセンブリ配下ファイルリストに再生成する
            List<string> lst = hs.ToList();
            int nn;
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                if (IsNewFile(row))
                {
                    string path_now = Path.Combine(row.ClmFilePath, row.ClmFileName).ToUpper();
                    nn = lst.FindIndex(delegate(string x) { return (x.ToUpper() == path_now); });
                    if (nn >= 0)
                    {
                        // Replaces the entry in place, so the later name check sees the
                        // post-rename file name at that position.
                        lst[nn] = Path.Combine(row.ClmFilePath, row.ClmNewFileName);
                    }
                }
            }
            hs.Clear();
            // ファイル名重複チェック
            foreach (string child in lst)
            {
                string nowName = Path.GetFileName(child).ToUpper();
                // On a repeated name, the first row in table order whose effective name matches is
                // flagged. For example, renaming a.sldprt to C.SLDPRT while a subassembly holds
                // another c.sldprt elsewhere flags the renamed row.
                if (!hs.Add(nowName))
                {
                    foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
                    {
                        string name;
                        if (IsNewFile(row))
                        {
                            name = row.ClmNewFileName.Trim();
                        }
                        else
                        {
                            name = row.ClmFileName;
                        }
                        if (nowName == name.ToUpper())
                        {
                            bRet = false;
                            row.ClmInfo |= INF_DUPE;
                            break;
                        }
                    }
                }
            }
            if (!bRet)
            {
                Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_OVERLAP_ASM);
            }
            return bRet;
        }

        /// <summary>
        /// ファイル命名重複チェック
        /// </summary>
        /// <returns></returns>
        private int CheckOverlapOnDisk()
        {
            // n is a scratch search index; nn counts the clashes found and is the return value.
            int n = 0, nn = 0;
            // フォルダ一覧生成
            HashSet<string> hsFolder = new HashSet<string>();
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                if (IsNewFile(row))
                {
                    hsFolder.Add(row.ClmFilePath);
                }
            }

            List<string> lstFiles = new List<string>();
            // フォルダの存在確認＆下位ファイル一覧生成
            foreach (string fld in hsFolder)
            {
                // The first folder that cannot be listed shows its error and returns -1 before the
                // files are checked.
                string errMsg = "";
                try
                {
                    string[] files = Directory.GetFiles(fld);
                    lstFiles.AddRange(files.ToList());
                }
                catch (DirectoryNotFoundException)
                {
                    errMsg = "\"" + fld + "\"" + Resources.MSG_NOOFLD;
                }
                catch (System.UnauthorizedAccessException)
                {
                    errMsg = "\"" + fld + "\"" + Resources.MSG_ACCESS;
                }
                catch
                {
                    errMsg = "\"" + fld + "\"" + Resources.MSG_ERR;
                }

                if (errMsg.Length > 0)
                {
                    Message.ShowErrorMessage(Resources.APP_NAME, errMsg);
                    return -1;
                }
            }
            string nowPath;
            // リネーム前のファイル存在確認
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                // Each renamed file must still be on disk, or the method fails with -1. Removing
                // it from the list means its old name is free for another row. For example,
                // swapping a.sldprt and b.sldprt passes, because both old names are removed before
                // the new ones are tested.
                if (IsNewFile(row))
                {
                    nowPath = row.ClmFilePath + Path.DirectorySeparatorChar + row.ClmFileName;
                    n = lstFiles.FindIndex(
                        delegate(string x) { return (x.ToUpper() == nowPath.ToUpper()); }
                    );

                    if (n >= 0)
                    {
                        // 存在する場合、次ステップで重複する新規名のファイルを移動するので、ファイルリストから抹殺する
                        lstFiles.RemoveAt(n);
                    }
                    else
                    {
                        string errMsg = "\"" + nowPath + "\"" + Resources.MSG_NOOFLD;
                        Message.ShowErrorMessage(Resources.APP_NAME, errMsg);
                        return -1;
                    }
                }
            }
            string newPath;
            // リネーム予定地にファイル存在確認（ファイルリストにあったら止める）
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                if (IsNewFile(row))
                {
                    // A new name that matches an existing file counts as a clash. Otherwise it is
                    // added to the list, so two rows that get the same new name in one folder
                    // clash on the second one.
                    newPath = row.ClmFilePath + Path.DirectorySeparatorChar + row.ClmNewFileName.Trim();
                    n = lstFiles.FindIndex(
                        delegate(string x) { return (x.ToUpper() == newPath.ToUpper()); }
                    );

                    if (n >= 0)
                    {
                        nn++;
                        row.ClmInfo |= INF_DUPE;
                    } else {
                        // 他の新規名チェックのためファイルリストに追加しておく
                        lstFiles.Add(newPath);
                    }
                }
            }
            if (nn > 0)
            {
                Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_OVERLAP);
            }
            return nn;
        }

        /// <summary>
        /// Collects the current full paths of the renamed rows. It then walks the dependency tree
        /// from the label's target and returns every assembly that directly references one of those
        /// paths, the target included if it does.
        /// </summary>
        private HashSet<string> GetChgAsms()
        {
            // 変更対象のリスト生成
            List<string> chgPaths = new List<string>();
            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                if (IsNewFile(row))
                {
                    chgPaths.Add(Path.Combine(row.ClmFilePath, row.ClmFileName));
                }
            }

            HashSet<string> asms = new HashSet<string>();
            GetChgAsmsSub(lblTargetPath.Text, chgPaths, ref asms);
            return asms;
        }

        /// <summary>
        /// 参照ファイル変更対象であり、子ファイルとして参照しているファイルを列挙する
        /// </summary>
        /// <param name="asmPath">対象アセンブリファイルパス</param>
        /// <param name="chgPaths">参照ファイル変更対象ファイルパス群</param>
        /// <param name="asms">抽出ファイルパス群</param>
        private void GetChgAsmsSub(string asmPath, List<string> chgPaths, ref HashSet<string> asms)
        {
            // 対象のファイルが存在するか
            if (File.Exists(asmPath))
            {
                // 対象アセンブリの直下ファイルを抽出
                string[] subFiles = (string[])swApp.GetDocumentDependencies2(asmPath, false, false, false);
                // A file with no dependency list ends this branch without being added.
                if (subFiles == null)
                {
                    return;
                }
                if (IsDupe(subFiles, chgPaths))
                {
                    asms.Add(asmPath);
                }
                // Recurses into every entry with an assembly extension. The result set removes
                // repeats when an assembly is reached along several paths, and entries that fail
                // File.Exists stop immediately.
                foreach (string p in subFiles)
                {
                    string asmName = Path.GetExtension(p).ToUpper();
                    if (asmName == ".SLDASM" || asmName == ".ASM")
                    {
                        GetChgAsmsSub(p, chgPaths, ref asms);
                    }
                }
            }
        }

        /// <summary>
        /// リスト中、1つでもリストBの要素がAに重複していたらtrue
        /// </summary>
        /// <param name="lstA"></param>
        /// <param name="lstB"></param>
        /// <returns>重複していたらTrue</returns>
        private bool IsDupe(string[] lstA, List<string> lstB)
        {
            // 重複ファイル作成
            HashSet<string> hs = new HashSet<string>();
            // Case-insensitive check: lstA fills the set, and any lstB item that fails to add is a
            // match. A repeated item inside lstB also counts, since it is added to the same set.
            foreach (string p in lstA)
            {
                hs.Add(p.ToUpper());
            }
            bool bRet = false;
            foreach (string name in lstB)
            {
                if (!(hs.Add(name.ToUpper())))
                {   // 指定された対象ファイルが参照している
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// ファイルパスが等しいか判定（大文字)
        /// </summary>
        /// <param name="path1"></param>
        /// <param name="path2"></param>
        /// <returns>等しい if true</returns>
        private bool compPath(string path1, string path2)
        {
            // Both paths are made absolute and upper-cased before comparing. Any exception from
            // Path.GetFullPath, for example on label text that is not a valid path, yields false.
            string fullpath1 = "";
            bool ret = false;
            try
            {
                fullpath1 = Path.GetFullPath(path1).ToUpper();
                string fullpath2 = Path.GetFullPath(path2).ToUpper();
                ret = (fullpath1 == fullpath2);
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// 対象かどうか見分ける
        /// </summary>
        /// <returns>ｔｒｕｅ　if　対象である</returns>
        private bool IsTarget()
        {
            // False with no active document; otherwise true when the label already names the
            // active document.
            bool ret = false;
            if (swDoc != null)
            {
                ret = compPath(lblTargetPath.Text, swDoc.GetPathName());
            }
            return ret;
        }

        /// <summary>
        /// True for null and for values whose text is empty. DBNull.Value prints as an empty
        /// string, so it counts as empty too; whitespace does not.
        /// </summary>
        private bool IsNullZero(object value)
        {
            bool ret = true;
            if (value != null && value.ToString().Length > 0)
            {
                ret = false;
            }
            return ret;
        }

        private bool IsNewFile(DsRF.TRFListRow row)
        {
            bool ret = false;
            // The new name is checked after trimming, so a name of only spaces is not treated as a
            // rename.
            if (!row.IsClmNewFileNameNull() && !IsNullZero(row.ClmNewFileName.Trim()))
            {
                ret = true;
            }
            return ret;
        }

        private void btnSetTarget_Click(object sender, EventArgs e)
        {
            // Switching to a different target asks before clearing; Cancel leaves the current list
            // untouched.
            if (!IsTarget())
            {
                if (!ClearConfirm())
                {
                    return;
                }
            }
            // Rows with a new name are copied out before the table is cleared, and after reloading
            // they are put back on rows whose folder and file name match exactly, with case, and
            // that SetEditable has not blocked.
            var tbl =
                   from row in dsRF.TRFList.AsEnumerable()
                   where (row.IsClmNewFileNameNull() == false)
                   select row;
            DataTable tblSv = null;
            // CopyToDataTable throws on an empty sequence, so the copy is made only when at least
            // one row qualifies.
            if (tbl.Count() > 0)
            {
                tblSv = tbl.CopyToDataTable();
            }
            dsRF.TRFList.Clear();
            this.GetExtRefAll();
            if (tblSv != null)
            {
                RestoreNewFileName(tblSv);
                tblSv.Clear();
            }
            // Selecting the first new-name cell puts the cursor where the user types. CellEnter
            // then opens the editor.
            if (dgvList.Rows.Count > 0)
            {
                dgvList.Rows[0].Cells[CLM_NEW_FILE_NAME].Selected = true;
            }
            // Needs swDoc to be non-null. The button is only enabled, and CheckLoad only calls
            // this, when an active document exists.
            lblTargetPath.Text = swDoc.GetPathName();
            resetBtnCaption();
            SetBtnEnable();
        }

        private void RestoreNewFileName(DataTable tblSv)
        {
            // For each reloaded row, the first saved row with the same folder and file name
            // supplies the new name. The inner scan restarts for every row.
            foreach (DsRF.TRFListRow rrr in dsRF.TRFList.Rows)
            {
                foreach (DataRow rr in tblSv.Rows)
                {
                    if ((rrr.ClmInfo & (INF_LINK | INF_ACCESS | INF_VAULT)) == 0 &&
                        rrr.ClmFilePath.Equals(rr["ClmFilePath"].ToString()) &&
                        rrr.ClmFileName.Equals(rr["ClmFileName"].ToString()))
                    {
                        rrr.ClmNewFileName = rr["ClmNewFileName"].ToString();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvList_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == CLM_NEW_FILE_NAME)
            {
                // Commits the pending edit first, so Value holds what the user just typed.
                dgvList.CommitEdit(DataGridViewDataErrorContexts.Commit);
                DataGridViewRow row = dgvList.Rows[e.RowIndex];
                if (!IsNullZero(row.Cells[CLM_NEW_FILE_NAME].Value))
                {
                    string orgfilename = row.Cells[CLM_FILE_NAME].Value.ToString();
                    string newfilename = row.Cells[CLM_NEW_FILE_NAME].Value.ToString().Trim();
                    try
                    {
                        // Keeps only the last path part and replaces a wrong or missing extension
                        // with the original one. For example, "sub\new.txt" with original a.SLDPRT
                        // becomes new.SLDPRT, and "new" also becomes new.SLDPRT. A blank base name
                        // such as ".sldprt" empties the cell.
                        newfilename = Path.GetFileName(newfilename);    // ファイル名整形、不適切部分除去
                        if (newfilename.Length > 0)
                        {
                            if (Path.GetFileNameWithoutExtension(newfilename).Trim().Length > 0)
                            {
                                string ext = Path.GetExtension(orgfilename);
                                if (Path.GetExtension(newfilename).ToUpper() != ext.ToUpper())
                                {
                                    newfilename = Path.GetFileNameWithoutExtension(newfilename) + ext;
                                }
                            }
                            else
                            {
                                newfilename = null;
                            }
                        }
                        // Writing the cell raises CellValueChanged, which clears the row's DUPE
                        // flag.
                        row.Cells[CLM_NEW_FILE_NAME].Value = newfilename;
                    }
                    catch (System.ArgumentException)
                    {
                        // Path.GetFileName raises ArgumentException for invalid path characters.
                        // The name is discarded after the message.
                        Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_INVALIDNAME);
                        row.Cells[CLM_NEW_FILE_NAME].Value = null;
                    }
                }
            }
        }

        private void btnSaveClose_Click(object sender, EventArgs e)
        {
            // Closing triggers FrmFiles_FormClosing, where the environment is saved.
            Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.ClearConfirm();
        }

        /// <summary>
        /// Returns true without asking when the table is empty; Cancel returns false and keeps the
        /// data.
        /// </summary>
        private bool ClearConfirm()
        {
            bool bRet = true;
            if (dsRF.TRFList.Rows.Count > 0)
            {
                if (DialogResult.OK == Message.ShowOKCancelMessage(Resources.APP_NAME, Resources.MSG_CLEAR))
                {
                    this.ClearData();
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        private void ClearData()
        {
            // Clears every table in the dataset. SetBtnEnable then disables the actions and resets
            // the label to the no-target text.
            dsRF.Clear();
            this.SetBtnEnable();
        }

        private void SetBtnEnable()
        {
            // Run, Clear and Check are usable only with rows in the table. An empty table also
            // resets the label, so IsTarget turns false.
            bool bEnable = (dsRF.TRFList.Rows.Count > 0);
            btnRun.Enabled = btnClear.Enabled = btnCheck.Enabled = bEnable;
            if (!bEnable)
            {
                lblTargetPath.Text = Resources.MSG_NOTARGET;
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // On failure the check methods have already shown their own errors, so only success is
            // reported here.
            if (CheckOverlap())
            {
                Message.ShowOKMessage(Resources.APP_NAME, Resources.MSG_CHK_OK);
            }
        }

        /// <summary>
        /// グリッド値変更　重複エラー特性を解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Editing a new name removes that row's DUPE highlight, because the earlier clash
            // result may no longer hold.
            if (e.RowIndex >= 0 && e.ColumnIndex == CLM_NEW_FILE_NAME)
            {
                DataGridViewRow row = dgvList.Rows[e.RowIndex];

                int info = int.Parse(row.Cells[CLM_INFO].Value.ToString());
                info = info & ~INF_DUPE;
                row.Cells[CLM_INFO].Value = info;
            }
        }

        /// <summary>
        /// リネーム実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // Run is disabled while working; SetBtnEnable at the end re-enables it if rows remain.
            bool bRet = false;
            btnRun.Enabled = false;
            errMsgLast = "";
            errMsgRecv = "";
            // A fresh timestamp per run keeps each run's backups in a separate folder.
            bkup_apendix = DateTime.Now.ToString("yyyyMMddHHmmss");

            List<clsCopyMgr> parts = new List<clsCopyMgr>();

            foreach (DsRF.TRFListRow row in dsRF.TRFList.Rows)
            {
                // Selects rows with a non-empty new name that differs from the current one,
                // comparing case-sensitively, so a.sldprt to A.sldprt counts as a change. The
                // DBNull test must come first because reading ClmNewFileName on a null value is
                // not allowed.
                if (!row[CLM_NEW_FILE_NAME].Equals(DBNull.Value) &&
                     row.ClmNewFileName.Length > 0 &&
                     row.ClmNewFileName != row.ClmFileName)
                {
                    parts.Add(new clsCopyMgr(row, bkup_apendix));
                }
            }

            if (parts.Count > 0)
            {
                bRet = CheckOverlap();
                if (bRet)
                {
                    // スプレッドの内容が最新か確認
                    bRet = CheckNowRef();
                    if (bRet)
                    {
                        // 参照ファイル変更が必要な
                        // アセンブリ一覧取得
                        HashSet<string> asms = GetChgAsms();
                        // Assemblies other than the target are listed for confirmation only when
                        // more than one assembly changes; Cancel stops the run silently.
                        if (asms.Count > 1)
                        {
                            // 下位ファイルを表示
                            string message = Resources.MSG_UPSUB;
                            foreach (string asm in asms)
                            {
                                if (asm.ToUpper() != lblTargetPath.Text.ToUpper())
                                {
                                    message += "\r\n・" + asm;
                                }
                            }
                            bRet = (DialogResult.OK == Message.ShowOKCancelMessage(Resources.APP_NAME, message));
                        }
                        if (bRet)
                        {
                            // The path is read before CheckAndCloseSW, which may close the target
                            // document.
                            string tgPath = string.Empty;
                            if (swDoc != null)
                            {
                                tgPath = swDoc.GetPathName();
                            }
                            bRet = CheckAndCloseSW();
                            if (bRet)
                            {
                                // リネーム前ファイル一式、及びリネーム後対象アセンブリファイルをバックアップ
                                bRet = BackupAsmAll(asms, false);
                                if (bRet)
                                {
                                    // 対象先アセンブリの参照パスを変更
                                    bRet = RenameAsmAll(asms, parts);
                                    if (bRet)
                                    {
                                        // コピー先(backup)で出力
                                        bRet = RenameParts(parts);
                                        if (bRet)
                                        {
                                            // Reopening and saving the target after the files are
                                            // moved updates it against the renamed files. The list
                                            // is then cleared and the environment saved.
                                            QuickReSave(tgPath);
                                            Message.ShowOKMessage(Resources.APP_NAME, Resources.MSG_RENAME);
                                            ClearData();
                                            RenameFiles.SaveEnv(this, null);
                                        }
                                    }
                                    // A failure in the reference change or the file move copies
                                    // every backed-up assembly back over the live one.
                                    if (!bRet)
                                    {
                                        // 障害回復
                                        BackupAsmAll(asms, true);
                                    }
                                }
                                // Appends the first forward error, then the first recovery error
                                // with a recovery notice when recovery also failed.
                                if (!bRet)
                                {
                                    string errMsg = Resources.MSG_RENAME_ERR;
                                    if (errMsgLast.Length > 0)
                                    {
                                        errMsg += "\r\n(" + errMsgLast + ")";
                                    }
                                    if (errMsgRecv.Length > 0)
                                    {
                                        errMsg += "\r\n" + Resources.MSG_RECOVER;
                                        errMsg += "\r\n(" + errMsgRecv + ")";
                                    }
                                    Message.ShowErrorMessage(Resources.APP_NAME, errMsg);
                                }
                            }
                        }
                    }
                    else
                    {
                        Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_REF_CHG);
                    }
                }
            }
            else
            {
                Message.ShowOKMessage(Resources.APP_NAME, Resources.MSG_NOITEM);
            }
            SetBtnEnable();
        }

        /// <summary>
        /// 参照を変更するドキュメント(対象と下位アセンブリ)がSolidWorksで開かれていれば閉じる
        /// (開いているドキュメントの参照は ReplaceReferencedDocument で変更できない)
        /// </summary>
        /// <returns>閉じて続行するならtrue</returns>
        private bool CheckAndCloseSW()
        {
            // Recomputes the affected assemblies and matches them case-insensitively against the
            // open documents.
            HashSet<string> asms = GetChgAsms();
            List<ModelDoc2> opened = new List<ModelDoc2>();
            foreach (ModelDoc2 doc in (object[])swApp.GetDocuments())
            {
                if (asms.Any(x => x.ToUpper() == doc.GetPathName().ToUpper()))
                {
                    opened.Add(doc);
                }
            }

            // 未保存の変更があれば中止
            if (opened.Any(x => x.GetSaveFlag()))
            {
                // Aborts before closing anything if any matching document has unsaved changes.
                Message.ShowErrorMessage(Resources.APP_NAME, Resources.MSG_REF_CHG2);
                return false;
            }

            // With nothing open, it returns true without asking. One open document gets the plain
            // run prompt, while several get a list of their paths.
            if (opened.Count > 0)
            {
                // 対象以外も開いていれば一覧を表示して確認
                string message = Resources.MSG_RUN;
                if (opened.Count > 1)
                {
                    message = Resources.MSG_MULT_OPENED;
                    foreach (ModelDoc2 doc in opened)
                    {
                        message += "\r\n・" + doc.GetPathName();
                    }
                }
                if (DialogResult.OK != Message.ShowOKCancelMessage(Resources.APP_NAME, message))
                {
                    return false;
                }
                foreach (ModelDoc2 doc in opened)
                {
                    // Documents are closed by title without saving; the unsaved check above
                    // ensures none have pending changes.
                    swApp.QuitDoc(doc.GetTitle());
                }
            }
            return true;
        }

        /// <summary>
        /// 対象ファイルを開き、即保存
        /// </summary>
        /// <param name="filePath"></param>
        private void QuickReSave(string filePath)
        {
            swDocumentTypes_e fileType = SwUtility.GetDocumentType(filePath);
            int docError = 0, docWarning = 0;

            // Opens the file with the document type derived from its path. It then rebuilds and
            // saves silently, and closes it by file name.
            ModelDoc2 tmpDoc = SwUtility.SldApp.OpenDoc6(filePath, (int)fileType, 193, string.Empty, ref docError, ref docWarning);
            tmpDoc.EditRebuild3();
            tmpDoc.Save3((int)swSaveAsOptions_e.swSaveAsOptions_Silent, ref docError, ref docWarning);
            SwUtility.SldApp.QuitDoc(Path.GetFileName(filePath));
        }

        private void dgvList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering the new-name cell starts editing at once, so typing needs no extra click.
            if (e.ColumnIndex == CLM_NEW_FILE_NAME)
            {
                dgvList.BeginEdit(false);
            }
        }

        /// <summary>
        /// Colours and locks rows from the ClmInfo flags. File-name cells: a vault row is painted
        /// entirely tomato, otherwise the file name is yellow for a missing or inaccessible file.
        /// New-name cells: yellow for a clash, and read-only whenever a blocking flag is set.
        /// </summary>
        private void dgvList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = dgvList.Rows[e.RowIndex];
                switch (e.ColumnIndex)
                {
                    case CLM_FILE_NAME:
                    case CLM_NEW_FILE_NAME:
                        int info = int.Parse(row.Cells[CLM_INFO].Value.ToString());
                        bool bLinkVault = ((info & (INF_LINK | INF_VAULT | INF_ACCESS)) != 0);
                        bool bDupe = ((info & INF_DUPE) != 0);
                        switch (e.ColumnIndex)
                        {
                            case CLM_FILE_NAME:
                                if ((info & INF_VAULT) == INF_VAULT)
                                {
                                    // The vault colour is applied to the whole row, which is why
                                    // the file-name cell colour is not set separately in this
                                    // branch.
                                    row.DefaultCellStyle.BackColor = Color.Tomato;
                                }
                                else
                                {
                                    // Resetting the row style to white clears a tomato colour left
                                    // over from an earlier state of the row.
                                    row.DefaultCellStyle.BackColor = Color.White;
                                    row.Cells[CLM_FILE_NAME].Style.BackColor = (bLinkVault ? Color.Yellow : Color.White);
                                }
                                break;
                            case CLM_NEW_FILE_NAME:
                                if ((info & INF_VAULT) != INF_VAULT)
                                {
                                    row.Cells[CLM_NEW_FILE_NAME].Style.BackColor = (bDupe ? Color.Yellow: Color.White);
                                }
                                // The lock is set on the cell itself at every paint, so a row
                                // becomes editable again once SetEditable clears its blocking
                                // flags.
                                row.Cells[CLM_NEW_FILE_NAME].ReadOnly = bLinkVault;
                                break;
                        }
                        break;
                }
            }
        }

        private void FrmFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 終了時に環境をファイルへ保存
            if (!RenameFiles.SaveEnv(this, null)
                && DialogResult.Cancel == Message.ShowOKCancelMessage(Resources.APP_NAME, Resources.MSG_SAVE_ERR))
            {
                // When the environment cannot be saved, answering Cancel keeps the form open; OK
                // closes it without saving.
                e.Cancel = true;
            }
        }
    }
}
