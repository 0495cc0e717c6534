/*
 * Renames one list row's file by copying it into a backup folder, deleting the original, and
 * copying the backup to the new name. The phase field records the last completed step so that
 * Recovery can undo as much as was done. Callers run CreateBackupFld, CopyToBackup, DeleteOriginal
 * and CopyFromBackup in that order. CopyToBackup and DeleteOriginal do nothing and return false
 * unless the previous step finished. Only the first rename-step exception is kept, in exLast, and
 * the first recovery exception, in exRecv.
 */
using System;
using System.IO;

namespace BRIVIMEX.ES.SWAT.RenameFiles
{
    class clsCopyMgr
    {
        /// <summary>
        /// Each value means that step has completed, in the order INI, MKFLD, BKUP, DEL, REN.
        /// </summary>
        public enum enPhase
        {
            INI
            , MKFLD
            , BKUP
            , DEL
            , REN
        };

        DsRF.TRFListRow row;
        public string orgPath;
        public string bkupFld;
        public string bkupPath;
        public string newPath;
        public string tmpPath;
        public enPhase phase;

        public Exception exLast;
        public Exception exRecv;

        /// <summary>
        /// Example: ClmFilePath C:\w, ClmFileName a.sldprt, ClmNewFileName b.sldprt and datefld d1
        /// give bkupPath C:\w\backup_ren\d1\a.sldprt and newPath C:\w\b.sldprt.
        /// </summary>
        public clsCopyMgr( DsRF.TRFListRow _row, string datefld)
        {
            exLast = null;
            exRecv = null;

            row = _row;
            orgPath = Path.Combine(row.ClmFilePath, row.ClmFileName);
            bkupFld = Path.Combine(row.ClmFilePath, "backup_ren", datefld);
            bkupPath = Path.Combine(bkupFld, row.ClmFileName);
            newPath = System.IO.Path.Combine(row.ClmFilePath, row.ClmNewFileName);
            phase = enPhase.INI;

            // Built from a random file name without its extension, followed by "-_-_" and the
            // original file's extension, placed inside the backup folder.
            tmpPath = Path.Combine(bkupFld, Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + "-_-_" + Path.GetExtension(orgPath));
        }

        public bool CreateBackupFld()
        {
            bool bSucc = false;
            try
            {
                if (!Directory.Exists(bkupFld))
                {
                    Directory.CreateDirectory(bkupFld);
                }

                bSucc = true;
                phase = enPhase.MKFLD;
            }
            catch (Exception ex)
            {
                SetExcept(ex, false);
            }
            return bSucc;
        }

        /// <summary>
        /// Later exceptions of the same kind are ignored, so the first cause is reported.
        /// </summary>
        void SetExcept(Exception ex, bool bRecover)
        {
            if (bRecover)
            {
                if (exRecv == null)
                {
                    exRecv = ex;
                }
            }
            else
            {
                if (exLast == null)
                {
                    exLast = ex;
                }
            }
        }

        public bool CopyToBackup()
        {
            bool bSucc = false;
            if (phase == enPhase.MKFLD)
            {

                try
                {
                    // File.Copy without overwrite throws if the backup file already exists, and
                    // phase then stays at MKFLD.
                    File.Copy(orgPath, bkupPath);
                    phase = enPhase.BKUP;

                    bSucc = true;
                }
                catch (Exception ex)
                {
                    SetExcept(ex, false);
                }
            }
            return bSucc;
        }

        public bool DeleteOriginal()
        {
            bool bSucc = false;
            if (phase == enPhase.BKUP)
            {
                try
                {
                    // Only reached once the backup copy exists, so the original can be restored
                    // from it.
                    File.Delete(orgPath);
                    bSucc = true;
                    phase = enPhase.DEL;
                }
                catch(Exception ex)
                {
                    SetExcept(ex, false);
                }
            }
            return bSucc;
        }

        public bool CopyFromBackup()
        {
            bool bSucc = false;
            try
            {
                // Copies from the backup because the original is already deleted. This copy runs
                // whatever the phase is, and it throws without changing phase if newPath already
                // exists.
                File.Copy(bkupPath, newPath);
                bSucc = true;
                phase = enPhase.REN;
            }
            catch (Exception ex)
            {
                SetExcept(ex, false);
            }
            return bSucc;
        }

        /// <summary>
        /// Unwinds step by step within one call: at REN it deletes the new file and drops to DEL,
        /// then at DEL it restores the original from the backup and drops to BKUP. At INI or MKFLD
        /// there is nothing to undo, and it returns true. The backup copy is left in place.
        /// </summary>
        public bool Recovery()
        {
            bool bSucc = false;
            try
            {
                //ネームを基に作成したファイルの削除
                if (phase == enPhase.REN)
                {
                    File.Delete(newPath);
                    phase = enPhase.DEL;
                }
                //バックアップから復旧
                if (phase == enPhase.DEL)
                {
                    File.Copy(bkupPath, orgPath);
                    phase = enPhase.BKUP;
                }

                bSucc = true;
            }
            catch (Exception ex)
            {
                SetExcept(ex, true);
            }
            return bSucc;
        }
    }
}
