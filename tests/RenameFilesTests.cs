/*
 * Runs the RenameFiles command end to end through its FrmFiles form, on parts and assemblies
 * written as small XML files in a temporary folder. Each test writes the files and opens an
 * assembly. It then queues a form handler and message-box answers with Ui and calls RunCommand,
 * which uses them in order while the command runs. Afterwards the test checks the recorded message
 * texts, the files on disk and the dependencies each assembly reports. In the grid, column 2 holds
 * each listed file name and column 3 the new name.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.RenameFiles;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class RenameFilesTests
    {
        /// <summary>
        /// A part with one configuration named Default; the unsaved-change tests rename that
        /// configuration to leave a document dirty.
        /// </summary>
        private const string PART = "<Part><Configuration Name=\"Default\"/></Part>";

        /// <summary>
        /// 下位アセンブリと2つのフォルダの部品を持つアセンブリ(partA は下位アセンブリでも使う)
        /// </summary>
        private static void WriteAssembly(TestHost h)
        {
            // top.SLDASM lists sub.SLDASM, partA and partB, and sub.SLDASM lists partA again plus
            // partC, so renaming partA touches both assemblies. B/other.SLDPRT exists only so that
            // a new name for partB can collide with it.
            h.Write("A/partA.SLDPRT", PART);
            h.Write("A/partC.SLDPRT", PART);
            h.Write("B/partB.SLDPRT", PART);
            h.Write("B/other.SLDPRT", PART);
            h.Write("sub.SLDASM", "<Assembly><Component Name=\"partA-2\" File=\"A/partA.SLDPRT\"/><Component Name=\"partC-1\" File=\"A/partC.SLDPRT\"/></Assembly>");
            h.Write("top.SLDASM", "<Assembly><Component Name=\"sub-1\" File=\"sub.SLDASM\"/><Component Name=\"partA-1\" File=\"A/partA.SLDPRT\"/><Component Name=\"partB-1\" File=\"B/partB.SLDPRT\"/></Assembly>");
        }

        /// <summary>
        /// Fetches the form's dgvList field by reflection.
        /// </summary>
        private static DataGridView Grid(FrmFiles f)
        {
            return Ui.Get<DataGridView>(f, "dgvList");
        }

        /// <summary>
        /// 新しいファイル名のセルに入力してセルを離れる
        /// </summary>
        private static DataGridViewRow Enter(FrmFiles f, string fileName, string newName)
        {
            DataGridView grid = Grid(f);
            // Finds the row by its original file name in column 2; First throws if that name is
            // not listed.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == fileName);
            // Making the new-name cell current is expected to start editing it; without an
            // EditingControl the next line throws.
            grid.CurrentCell = row.Cells[3];
            grid.EditingControl.Text = newName;
            // Moving back to column 2 ends the edit and runs the form's leave handling, which may
            // rewrite or clear the value, so callers read Cells[3] from the returned row.
            grid.CurrentCell = row.Cells[2];
            return row;
        }

        /// <summary>
        /// Returns the dependency paths reported for the saved file, which the asserts compare with
        /// absolute paths under h.Dir.
        /// </summary>
        private static string[] Dependencies(TestHost h, string name)
        {
            return (string[])h.App.GetDocumentDependencies2(Path.Combine(h.Dir, name), false, false, false);
        }

        [Fact]
        public void RunRenamesPartFilesAndRepointsAssemblies()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    // Only the direct children of top are listed, in file order; partC appears
                    // only inside sub.SLDASM.
                    Assert.Equal(new[] { "sub.SLDASM", "partA.SLDPRT", "partB.SLDPRT" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                    Enter(f, "partA.SLDPRT", "partA2");
                    // B/other.SLDPRT already exists, so the first check reports a collision.
                    Enter(f, "partB.SLDPRT", "other");
                    // Answers are queued before the Click that raises them: the message box blocks
                    // inside the click, and only the timer-driven queue can close it.
                    Ui.Answer(DialogResult.OK);     // 既にあるファイル名
                    Ui.Click(f, "btnCheck");
                    // Clearing the name leaves partB unrenamed, and the second check then finds no
                    // problem.
                    Enter(f, "partB.SLDPRT", "");
                    Ui.Answer(DialogResult.OK);     // チェック OK
                    Ui.Click(f, "btnCheck");
                    Ui.Answer(DialogResult.OK);     // 下位アセンブリも変更
                    Ui.Answer(DialogResult.OK);     // 対象を閉じて実行
                    Ui.Answer(DialogResult.OK);     // 完了
                    Ui.Click(f, "btnRun");
                    f.Close();
                });
                // The checks below rely on RunCommand returning only after the queued handler has
                // run and closed the form.
                Assert.True(h.App.RunCommand("RenameFiles"));
                // Messages holds the answered texts in order: the collision, then the clean check;
                // the third names the sub-assembly by its full path.
                Assert.Equal(new[] { "新しいファイル名と同じ名前のファイルが既に存在します。", "問題は見つかりませんでした。" }, Ui.Messages.Take(2));
                Assert.StartsWith("次の下位アセンブリの参照も変更します。", Ui.Messages[2]);
                Assert.Contains(Path.Combine(h.Dir, "sub.SLDASM"), Ui.Messages[2]);

                string renamed = Path.Combine(h.Dir, "A", "partA2.SLDPRT");
                Assert.True(File.Exists(renamed));
                Assert.False(File.Exists(Path.Combine(h.Dir, "A", "partA.SLDPRT")));
                Assert.Contains(renamed, Dependencies(h, "top.SLDASM"));
                Assert.Contains(renamed, Dependencies(h, "sub.SLDASM"));
                // The old part is copied into backup_ren beside it, while the rewritten
                // sub-assembly goes under a backup folder at the root; each copy is searched for
                // at any depth.
                Assert.Single(Directory.GetFiles(Path.Combine(h.Dir, "A", "backup_ren"), "partA.SLDPRT", SearchOption.AllDirectories));
                Assert.Single(Directory.GetFiles(Path.Combine(h.Dir, "backup"), "sub.SLDASM", SearchOption.AllDirectories));
                // Run closes the open target, and nothing is reopened afterwards.
                Assert.Empty(h.App.GetDocuments() as object[]);
            });
        }

        [Fact]
        public void RunRestoresTheAssembliesWhenOneCannotBeRewritten()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    // No check is run here, so Run goes straight to the sub-assembly notice, the
                    // close confirmation and the failure, which is therefore Messages[2].
                    Enter(f, "partA.SLDPRT", "partA2");
                    Ui.Answer(DialogResult.OK);     // 下位アセンブリも変更
                    Ui.Answer(DialogResult.OK);     // 対象を閉じて実行
                    Ui.Answer(DialogResult.OK);     // 失敗
                    // 下位アセンブリは別のプログラムが読み取りで開いている(書き込めない)
                    using (File.Open(Path.Combine(h.Dir, "sub.SLDASM"), FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The handle opened with FileShare.Read keeps sub.SLDASM from being opened
                        // for writing until the using block ends, which is after Run returns.
                        Ui.Click(f, "btnRun");
                    }
                    f.Close();
                });
                h.App.RunCommand("RenameFiles");
                Assert.StartsWith("ファイル名の変更に失敗しました。", Ui.Messages[2]);
                // After the failure the part keeps its old name and top.SLDASM still points at it.
                Assert.True(File.Exists(Path.Combine(h.Dir, "A", "partA.SLDPRT")));
                Assert.Contains(Path.Combine(h.Dir, "A", "partA.SLDPRT"), Dependencies(h, "top.SLDASM"));
            });
        }

        [Fact]
        public void NewNameTakesTheOriginalExtensionAndAnInvalidNameIsCleared()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    // A typed extension is replaced by the original one: partA2.txt becomes
                    // partA2.SLDPRT.
                    Assert.Equal("partA2.SLDPRT", Enter(f, "partA.SLDPRT", "partA2.txt").Cells[3].Value);
                    // An extension that differs only in case is kept as typed.
                    Assert.Equal("PARTB2.sldprt", Enter(f, "partB.SLDPRT", "PARTB2.sldprt").Cells[3].Value);
                    // This answers the invalid-character message raised by the NUL name below, the
                    // only message in this test.
                    Ui.Answer(DialogResult.OK);
                    // Linux のファイル名で使えない文字(NUL)はテキストボックスに入らないため、セルに入れてセルを離れた時の処理を呼ぶ
                    DataGridViewRow row = Grid(f).Rows[2];
                    // Setting Value bypasses the editing control; the private handler is then
                    // invoked with column 3, row 2, as leaving that cell would.
                    row.Cells[3].Value = "b\0c";
                    typeof(FrmFiles).GetMethod("dgvList_CellLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(f, new object[] { Grid(f), new DataGridViewCellEventArgs(3, 2) });
                    // FormattedValue is compared so that an empty string and a null value both
                    // read as "".
                    Assert.Equal("", row.Cells[3].FormattedValue);
                    f.Close();
                });
                h.App.RunCommand("RenameFiles");
                Assert.Equal("ファイル名に使用できない文字が含まれています。", Ui.Messages.Single());
            });
        }

        [Fact]
        public void SaveAndCloseKeepsTheListForTheNextRunAndClearEmptiesIt()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    // Save and close stores the list in the per-test settings folder, so the next
                    // RunCommand reopens it.
                    Enter(f, "partB.SLDPRT", "partB2");
                    Ui.Click(f, "btnSaveClose");
                });
                h.App.RunCommand("RenameFiles");
                Ui.On<FrmFiles>(f =>
                {
                    // The restored form shows the saved target, the name typed for partB in row 2,
                    // and the set-target button relabelled as reload.
                    Assert.Equal(Path.Combine(h.Dir, "top.SLDASM"), Ui.Get<Label>(f, "lblTargetPath").Text);
                    Assert.Equal("partB2.SLDPRT", Grid(f).Rows[2].Cells[3].Value);
                    Assert.Equal("再読込", Ui.Get<Button>(f, "btnSetTarget").Text);
                    // 再読込で、ファイルが無くなった行には入力した名前を戻さない
                    File.Delete(Path.Combine(h.Dir, "B", "partB.SLDPRT"));
                    Ui.Click(f, "btnSetTarget");
                    Assert.Equal("", Grid(f).Rows[2].Cells[3].FormattedValue);
                    // Answers the clear confirmation, which is the only message in this test.
                    Ui.Answer(DialogResult.OK);
                    Ui.Click(f, "btnClear");
                    Assert.Equal(0, Grid(f).Rows.Count);
                    Assert.Equal("(対象が設定されていません)", Ui.Get<Label>(f, "lblTargetPath").Text);
                    Ui.Click(f, "btnSaveClose");
                });
                h.App.RunCommand("RenameFiles");
                Assert.Equal("一覧をクリアします。よろしいですか？", Ui.Messages.Single());
                // The settings path follows XDG_CONFIG_HOME, which TestHost points at Dir/config;
                // saving an empty list leaves no file there.
                Assert.Empty(Directory.GetFiles(Path.Combine(h.Dir, "config", "BRIVIMEX", "SWAT", "RenameFiles")));
            });
        }

        [Fact]
        public void UnsavedDocumentOrListOfAnotherDocumentIsRefused()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                h.Write("top2.SLDASM", "<Assembly><Component Name=\"partC-1\" File=\"A/partC.SLDPRT\"/></Assembly>");
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    Enter(f, "partB.SLDPRT", "partB2");
                    Ui.Click(f, "btnSaveClose");
                });
                h.App.RunCommand("RenameFiles");

                // 別のドキュメントの一覧: 破棄しなければ閉じる、破棄すればそのドキュメントを読む
                h.Open("top2.SLDASM");
                // Cancel keeps the stored list for top.SLDASM and opens no form, so the same
                // question comes again on the next run.
                Ui.Answer(DialogResult.Cancel);
                h.App.RunCommand("RenameFiles");
                // OK discards the list, and the form then lists the only component of top2.
                Ui.Answer(DialogResult.OK);
                Ui.On<FrmFiles>(f =>
                {
                    Assert.Equal("partC.SLDPRT", Grid(f).Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
                    f.Close();
                });
                h.App.RunCommand("RenameFiles");

                // 未保存の変更があれば閉じる
                ((Configuration)h.App.IActiveDoc2.GetConfigurationByName("Default")).Name = "Changed";
                // With the active document dirty, the command refuses before any form appears,
                // which the null check of Ui.Form confirms.
                Ui.Answer(DialogResult.OK);
                h.App.RunCommand("RenameFiles");
                // There are exactly three messages: the question about the other document's list
                // twice, then the unsaved-change refusal.
                Assert.Equal(new[] { "保存されている一覧は、アクティブなドキュメントのものではありません。\n一覧を破棄しますか？", "保存されている一覧は、アクティブなドキュメントのものではありません。\n一覧を破棄しますか？", "アクティブなドキュメントに保存されていない変更があります。保存してから実行してください。" }, Ui.Messages);
                Assert.Null(Ui.Form<FrmFiles>());
            });
        }

        [Fact]
        public void RunStopsWhenAnOpenReferencingDocumentIsUnsavedOrTheUserDeclines()
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h);
                // sub.SLDASM is opened first, so it is one of the open documents whose references
                // Run must change.
                ModelDoc2 sub = h.Open("sub.SLDASM");
                h.Open("top.SLDASM");
                Ui.On<FrmFiles>(f =>
                {
                    Enter(f, "partA.SLDPRT", "partA2");
                    ((Configuration)sub.GetConfigurationByName("Default")).Name = "Changed";
                    Ui.Answer(DialogResult.OK);     // 下位アセンブリも変更
                    Ui.Answer(DialogResult.OK);     // 未保存
                    // The renamed configuration leaves sub dirty, so this first Run stops after
                    // the sub-assembly notice.
                    Ui.Click(f, "btnRun");
                    // After sub is saved, the second Run lists both open documents on bullet
                    // lines, and Cancel stops it.
                    TestHost.Save(sub);
                    Ui.Answer(DialogResult.OK);     // 下位アセンブリも変更
                    Ui.Answer(DialogResult.Cancel); // 開いている2つを閉じるか
                    Ui.Click(f, "btnRun");
                    f.Close();
                });
                h.App.RunCommand("RenameFiles");
                Assert.Equal("参照を変更するドキュメントに保存されていない変更があります。保存してから実行してください。", Ui.Messages[1]);
                Assert.StartsWith("参照を変更する次のドキュメントが開かれています。閉じて実行しますか？\r\n・", Ui.Messages[3]);
                // Neither run renamed the part, and both documents stay open.
                Assert.True(File.Exists(Path.Combine(h.Dir, "A", "partA.SLDPRT")));
                Assert.Equal(2, ((object[])h.App.GetDocuments()).Length);
            });
        }
    }
}
