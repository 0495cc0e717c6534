/*
 * SolidWorks add-in that builds one command group with a menu and toolbar entry for each tool. The
 * callback and enable names are passed as strings and resolved on this object, which is registered
 * through SetAddinCallbackInfo2, so they must match the public method names below. Each Run method
 * creates a tool, keeps it in runningCommands and starts it, and the tool's CommandFinished event
 * removes it again.
 */
using System;
using System.Collections.Generic;
using BRIVIMEX.ES.SWAT.Common;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swpublished;

namespace BRIVIMEX.ES.SWAT.AddIn
{
    /// <summary>
    /// SolidWorksが読み込むアドイン。ツールごとにコマンドを登録し、選択されたツールを起動する。
    /// </summary>
    public class SWATAddIn : SwAddin
    {
        /// <summary>
        /// Same ID is used to create the command group and to remove it on disconnect.
        /// </summary>
        private const int MAIN_CMD_GROUP_ID = 1;

        private SldWorks swApp;
        private int addinCookie;
        private CommandManager cmdMgr;

        /// <summary>
        /// 実行中のコマンド(CommandFinished まで保持する)
        /// </summary>
        private readonly List<object> runningCommands = new List<object>();

        public bool ConnectToSW(object ThisSW, int Cookie)
        {
            swApp = (SldWorks)ThisSW;
            addinCookie = Cookie;
            // Shared static application reference for other code; it is cleared again in
            // DisconnectFromSW.
            SwUtility.SldApp = swApp;
            // Makes this instance the target of the string callbacks named in AddCommandItem2.
            swApp.SetAddinCallbackInfo2(0, this, addinCookie);

            // コマンド登録(名前、コールバック、有効判定)
            int err = 0;
            // Each item appears in both the menu and the toolbar.
            int option = (int)(swCommandItemType_e.swMenuItem | swCommandItemType_e.swToolbarItem);
            cmdMgr = swApp.GetCommandManager(addinCookie);
            CommandGroup cmdGroup = cmdMgr.CreateCommandGroup2(MAIN_CMD_GROUP_ID, "SWAT", "SWAT", "", -1, true, ref err);
            // Arguments after the tooltip are the image index, callback name, enable-method name,
            // user ID and menu/toolbar option; image index and user ID are kept equal for each
            // item.
            cmdGroup.AddCommandItem2("DesignTableEditSupport", -1, "設計表の編集", "DesignTableEditSupport", 0, "RunDesignTableEditSupport", "EnablePart", 0, option);
            cmdGroup.AddCommandItem2("DimensionInsert", -1, "補助線と交差するエッジ間の寸法挿入", "DimensionInsert", 1, "RunDimensionInsert", "EnableDrawing", 1, option);
            cmdGroup.AddCommandItem2("HoleColoring", -1, "穴の色付け", "HoleColoring", 3, "RunHoleColoring", "EnablePart", 3, option);
            cmdGroup.AddCommandItem2("VirtualAssyVerify", -1, "組立手順ごとの表示と画像出力", "VirtualAssyVerify", 2, "RunVirtualAssyVerify", "EnableAssembly", 2, option);
            cmdGroup.AddCommandItem2("RenameFiles", -1, "部品ファイル名の変更", "RenameFiles", 4, "RunRenameFiles", "EnableAssembly", 4, option);
            cmdGroup.AddCommandItem2("SuitableDXF", -1, "DXF出力(欠ける曲線を補う)", "SuitableDXF", 5, "RunSuitableDXF", "EnableDrawing", 5, option);
            cmdGroup.HasMenu = true;
            cmdGroup.HasToolbar = true;
            cmdGroup.Activate();
            return true;
        }

        public bool DisconnectFromSW()
        {
            // Removes the group created in ConnectToSW, taking all its menu and toolbar items with
            // it.
            cmdMgr.RemoveCommandGroup(MAIN_CMD_GROUP_ID);
            SwUtility.SldApp = null;
            swApp = null;
            return true;
        }

        #region コマンド
        public void RunDesignTableEditSupport()
        {
            DesignTableEditSupport.DesignTableEditSupport cmd = new DesignTableEditSupport.DesignTableEditSupport(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            // Added before Run because a command can finish inside Run: SuitableDXF raises
            // CommandFinished before its Run returns, so adding afterwards would leave the command
            // in the list.
            runningCommands.Add(cmd);
            cmd.Run();
        }

        public void RunDimensionInsert()
        {
            DimensionInsert.DimensionInsert cmd = new DimensionInsert.DimensionInsert(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            runningCommands.Add(cmd);
            cmd.Run();
        }

        public void RunHoleColoring()
        {
            HoleColoring.HoleColoring cmd = new HoleColoring.HoleColoring(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            runningCommands.Add(cmd);
            cmd.Run();
        }

        public void RunVirtualAssyVerify()
        {
            VirtualAssyVerify.VirtualAssyVerify cmd = new VirtualAssyVerify.VirtualAssyVerify(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            runningCommands.Add(cmd);
            cmd.Run();
        }

        public void RunRenameFiles()
        {
            RenameFiles.RenameFiles cmd = new RenameFiles.RenameFiles(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            runningCommands.Add(cmd);
            cmd.Run();
        }

        public void RunSuitableDXF()
        {
            SuitableDXF.SuitableDXF cmd = new SuitableDXF.SuitableDXF(swApp);
            cmd.CommandFinished += cmd_CommandFinished;
            runningCommands.Add(cmd);
            cmd.Run();
        }

        private void cmd_CommandFinished(object sender, EventArgs e)
        {
            // Removes by reference; a sender that is not in the list leaves it unchanged.
            runningCommands.Remove(sender);
        }
        #endregion

        #region 有効判定(フォームが扱うドキュメントの種類の時だけ有効)
        public int EnablePart()
        {
            return IsActive(swDocumentTypes_e.swDocPART);
        }

        public int EnableAssembly()
        {
            return IsActive(swDocumentTypes_e.swDocASSEMBLY);
        }

        public int EnableDrawing()
        {
            return IsActive(swDocumentTypes_e.swDocDRAWING);
        }

        private int IsActive(swDocumentTypes_e type)
        {
            // Returns 1 when a document is active and of the given type, otherwise 0; with a
            // drawing open, EnableDrawing gives 1 and EnablePart gives 0.
            return (swApp.IActiveDoc2 != null && swApp.IActiveDoc2.GetType() == (int)type) ? 1 : 0;
        }
        #endregion
    }
}
