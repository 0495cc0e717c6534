/*
 * Tests drive the assembly-verification tool inside a simulated host. WriteAssembly writes the
 * part and assembly files, and RunTool opens top.SLDASM and runs the VirtualAssyVerify command
 * before handing the finished form to each test body. The helpers read the form's private fields
 * by name through Ui.Get and press its buttons through Ui.Click. Answers to message boxes are
 * queued with Ui.Answer before the click that shows them, and the texts shown are read back from
 * Ui.Messages. The last two tests call Cls_AssyVerifyData and Cls_AssyVerifyDataFile directly,
 * without the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.VirtualAssyVerify;
using SolidWorks.Interop.sldworks;
using Xunit;
using CompData = BRIVIMEX.ES.SWAT.VirtualAssyVerify.Cls_AssyVerifyData.Cls_CompData;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class VirtualAssyVerifyTests
    {
        /// <summary>
        /// Minimal part document with one Default configuration, written out for every part file.
        /// </summary>
        private const string PART = "<Part><Configuration Name=\"Default\"/></Part>";

        /// <summary>
        /// 構成部品の並び(ツリー順): 0 sub-1, 1 sub-1/partA-2, 2 sub-1/partC-1, 3 partA-1, 4 partB-1(元から非表示)。
        /// 抑制された partC-2 は一覧に入らない。subComponents は sub.SLDASM の末尾に加える構成部品(inner.SLDASM を参照できる)。
        /// </summary>
        private static void WriteAssembly(TestHost h, string subAttributes, string subComponents)
        {
            h.Write("A/partA.SLDPRT", PART);
            h.Write("B/partB.SLDPRT", PART);
            h.Write("A/partC.SLDPRT", PART);
            // inner.SLDASM becomes part of the tree only when a test passes an inner-1 component
            // through subComponents; its partB-2 then sits one level below inner-1.
            h.Write("inner.SLDASM", "<Assembly><Component Name=\"partB-2\" File=\"B/partB.SLDPRT\"/></Assembly>");
            h.Write("sub.SLDASM", "<Assembly><Configuration Name=\"Default\"/><Configuration Name=\"Alt\"/>" +
                "<Component Name=\"partA-2\" File=\"A/partA.SLDPRT\"/><Component Name=\"partC-1\" File=\"A/partC.SLDPRT\"/>" + subComponents + "</Assembly>");
            // subAttributes is spliced inside sub-1's element, so a caller can add attributes such
            // as Lightweight="true". Suppressed partC-2 is absent from the component list, while
            // hidden partB-1 is listed.
            h.Write("top.SLDASM", "<Assembly><Feature Name=\"Origin\" Type=\"OriginProfileFeature\"/>" +
                "<Component Name=\"sub-1\" File=\"sub.SLDASM\" Configuration=\"Alt\" " + subAttributes + "/>" +
                "<Component Name=\"partA-1\" File=\"A/partA.SLDPRT\"/><Component Name=\"partB-1\" File=\"B/partB.SLDPRT\" Hidden=\"true\"/>" +
                "<Component Name=\"partC-2\" File=\"A/partC.SLDPRT\" Suppressed=\"true\"/></Assembly>");
        }

        /// <summary>
        /// アセンブリを開いてコマンドを実行し、構成部品一覧ができてから body を実行する。最後に開いていれば終了する。
        /// </summary>
        private static void RunTool(Action<TestHost, FrmAssyVerify> body, string subAttributes = "", string subComponents = "")
        {
            TestHost.Run(h =>
            {
                WriteAssembly(h, subAttributes, subComponents);
                h.Open("top.SLDASM");
                Assert.True(h.App.RunCommand("VirtualAssyVerify"));
                // Polls until the form exists and its private initCompDisp flag is set, so body
                // never sees a half-built component list.
                Ui.WaitFor(() => Ui.Form<FrmAssyVerify>() != null && Ui.Get<bool>(Ui.Form<FrmAssyVerify>(), "initCompDisp"));
                FrmAssyVerify f = Ui.Form<FrmAssyVerify>();
                body(h, f);
                // A body may close the form itself, as the close test does, so End runs only while
                // the form is still open.
                if (Ui.Form<FrmAssyVerify>() != null)
                {
                    End(f);
                }
            });
        }

        private static List<CompData> Comps(FrmAssyVerify f)
        {
            // This is the tool's live list, so writing procNo into its items changes the tool's
            // own state, which AddSteps relies on.
            return Ui.Get<Cls_AssyVerifyData>(f, "datas").allCompList;
        }

        private static DataGridView Grid(FrmAssyVerify f)
        {
            return Ui.Get<DataGridView>(f, "dgv_ProcList");
        }

        /// <summary>
        /// 手順を count 個追加し、構成部品に手順番号を付ける
        /// </summary>
        private static void AddSteps(FrmAssyVerify f, int count, params int[] procNos)
        {
            // Each btn_Add click appends one step row. Then procNos[i] goes to component i in list
            // order, and -1 means unregistered. For example, (3, 1, 1, 2, 3, -1) gives sub-1 and
            // partA-2 step 1, partC-1 step 2, partA-1 step 3, and partB-1 none.
            for (int i = 0; i < count; i++)
            {
                Ui.Click(f, "btn_Add");
            }
            for (int i = 0; i < procNos.Length; i++)
            {
                Comps(f)[i].procNo = procNos[i];
            }
        }

        private static int[] ProcNos(FrmAssyVerify f)
        {
            return Comps(f).Select(c => c.procNo).ToArray();
        }

        /// <summary>
        /// 構成部品(一覧の順)が非表示か
        /// </summary>
        private static bool[] Hidden(FrmAssyVerify f)
        {
            // Reads the current visibility from the model component itself, not from the list's
            // hidden field.
            return Comps(f).Select(c => c.comp.IsHidden(false)).ToArray();
        }

        private static void Select(FrmAssyVerify f, int row)
        {
            // Making a cell in the row current selects that row for btn_Insert, btn_Delete, btn_Up
            // and btn_Down.
            Grid(f).CurrentCell = Grid(f).Rows[row].Cells[0];
        }

        /// <summary>
        /// ボタンで開くファイルダイアログにパスを入れて決定し、続くメッセージに answers で答える
        /// </summary>
        private static void AnswerFile(FrmAssyVerify f, string button, string path, params DialogResult[] answers)
        {
            // Mono のファイルダイアログは前回のフォルダが消えているとデスクトップで開くため、無ければ作る
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.DoNotVerify));
            // The handler reaches the owning FileDialog through the dialog form's non-public owner
            // field. It types path into the private file-name box and presses the open/save button
            // by reflection. It is registered before the button click that shows the dialog.
            Ui.On<Form>(d =>
            {
                FileDialog dialog = (FileDialog)d.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            });
            // Answers are queued in the order their messages appear after the file is chosen, for
            // example the overwrite confirmation on open.
            foreach (DialogResult answer in answers)
            {
                Ui.Answer(answer);
            }
            Ui.Click(f, button);
        }

        private static void End(FrmAssyVerify f)
        {
            // OK is queued first so the confirmation raised by btn_End is accepted; the close test
            // queues Cancel instead to keep the form open.
            Ui.Answer(DialogResult.OK);
            Ui.Click(f, "btn_End");
        }

        [Fact]
        public void OpenResolvesLightweightAndListsComponentsInTreeOrder()
        {
            // Queued before RunTool because the lightweight message appears while the command
            // starts, before body runs.
            Ui.Answer(DialogResult.OK);     // 軽量化の解除
            RunTool((h, f) =>
            {
                Assert.Contains("軽量化", Ui.Messages[0]);
                Assert.Equal(0, ((AssemblyDoc)h.App.ActiveDoc).GetLightWeightComponentCount());
                // Children are listed depth-first right after their parent: inner-1 and its
                // partB-2 follow sub-1's own parts. List names carry the top/ prefix, while Name2
                // is the model's path without it.
                Assert.Equal(new[] { "top/sub-1", "top/sub-1/partA-2", "top/sub-1/partC-1", "top/sub-1/inner-1", "top/sub-1/inner-1/partB-2", "top/partA-1", "top/partB-1" },
                    Comps(f).Select(c => c.name));
                // Level counts depth below top: 1 for top's children, 3 for partB-2 inside
                // inner-1.
                Assert.Equal(new[] { 1, 2, 2, 2, 3, 1, 1 }, Comps(f).Select(c => c.level));
                Assert.Equal("sub-1/partC-1", Comps(f)[2].comp.Name2);
                Assert.Equal(new[] { false, false, false, false, false, false, true }, Comps(f).Select(c => c.hidden));
            }, "Lightweight=\"true\"", "<Component Name=\"inner-1\" File=\"inner.SLDASM\" Lightweight=\"true\"/>");
        }

        [Fact]
        public void AFailureInsideASubassemblyEmptiesTheWholeList()
        {
            // sub.SLDASM の構成部品のファイルが無い(2段目で読めない): 一部だけの一覧にしない
            RunTool((h, f) => Assert.Empty(Comps(f)), "", "<Component Name=\"gone-1\" File=\"gone.SLDPRT\"/>");
        }

        [Fact]
        public void StepsAreInsertedDeletedAndMovedWithTheirComponents()
        {
            RunTool((h, f) =>
            {
                // Steps 1 to 3 give procNos {1,1,2,3,-1}. Inserting at row 1 keeps the names but
                // renumbers the rows 1 to 4, so components on steps 2 and 3 move to 3 and 4.
                AddSteps(f, 3, 1, 1, 2, 3, -1);
                Select(f, 1);
                Ui.Click(f, "btn_Insert");
                Assert.Equal(new[] { "手順1", "手順2", "手順2", "手順3" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal(new[] { 1, 2, 3, 4 }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
                Assert.Equal(new[] { 1, 1, 3, 4, -1 }, ProcNos(f));

                // Row 2 is now step 3. Deleting it unregisters its component (partC-1 goes to -1)
                // and shifts step 4 down to 3; the confirmation names the step by its name.
                Select(f, 2);
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btn_Delete");
                Assert.Equal("手順「手順2」を削除します。よろしいですか？", Ui.Messages[0]);
                Assert.Equal(3, Grid(f).RowCount);
                Assert.Equal(new[] { 1, 1, -1, 3, -1 }, ProcNos(f));

                // Moving row 0 down swaps steps 1 and 2. This renumbers the step-1 components to
                // 2, and btn_Up swaps them back.
                Select(f, 0);
                Ui.Click(f, "btn_Down");
                Assert.Equal("手順2", Grid(f).Rows[0].Cells[2].Value);
                Assert.Equal(new[] { 2, 2, -1, 3, -1 }, ProcNos(f));
                Ui.Click(f, "btn_Up");
                Assert.Equal("手順1", Grid(f).Rows[0].Cells[2].Value);
                Assert.Equal(new[] { 1, 1, -1, 3, -1 }, ProcNos(f));
            });
        }

        [Fact]
        public void StepContentsAreSetFromTheTreeAndFromPicksInTheModel()
        {
            RunTool((h, f) =>
            {
                AddSteps(f, 2);
                // Clicking column 3 of row 0 opens the settings form for step 1 and hides the main
                // form; with no component registered, every component is hidden.
                Ui.ClickCell(Grid(f), "OnCellContentClick", 3, 0);
                FrmProcSetting s = Ui.Form<FrmProcSetting>();
                Assert.False(f.Visible);
                Assert.True(Hidden(f).All(x => x));     // 未登録の構成部品は非表示
                AdvancedDataGridView.TreeGridView tree = Ui.Get<AdvancedDataGridView.TreeGridView>(s, "tgv_CompTree");
                Assert.Equal(4, tree.RowCount);          // top, sub-1, partA-1, partB-1(sub-1 は閉じている)

                // Column 2 only previews partA-1 by showing it, and column 1 checks it for the
                // step.
                Ui.ClickCell(tree, "OnCellClick", 2, 2);    // partA-1 のプレビュー
                Assert.False(Comps(f)[3].comp.IsHidden(false));
                Ui.ClickCell(tree, "OnCellClick", 1, 2);    // partA-1 をチェック
                Assert.True((bool)tree.Rows[2].Cells[1].Value);

                // btn_DispSelect reverses the display, hiding checked parts and showing the rest.
                // A pick in the model then hides the picked part, and btn_Comp returns to the
                // settings form.
                Ui.Click(s, "btn_DispSelect");
                Assert.True(Comps(f)[3].comp.IsHidden(false));     // チェックした部品は隠れ、他が見える
                Assert.False(Comps(f)[2].comp.IsHidden(false));
                ((SwDocument)h.App.ActiveDoc).UserSelect("sub-1/partC-1", false);
                Assert.True(Comps(f)[2].comp.IsHidden(false));
                Ui.Click(Ui.Form<FrmSelectPart>(), "btn_Comp");
                Assert.True(s.Visible);
                Ui.Click(s, "btn_OK");
                Assert.True(f.Visible);
                // After OK, step 1 holds partA-1 and the picked partC-1. sub-1 also gets step 1
                // although only its child was picked, while partA-2 stays unregistered.
                Assert.Equal(new[] { 1, -1, 1, 1, -1 }, ProcNos(f));

                // In step 2's settings, parts registered to an earlier step show checked but
                // read-only.
                Ui.ClickCell(Grid(f), "OnCellContentClick", 3, 1);
                tree = Ui.Get<AdvancedDataGridView.TreeGridView>(Ui.Form<FrmProcSetting>(), "tgv_CompTree");
                Assert.True(tree.Rows[2].ReadOnly);      // 前の手順の部品は変更不可
                Assert.True((bool)tree.Rows[2].Cells[1].Value);
                Ui.Click(Ui.Form<FrmProcSetting>(), "btn_Cancel");
            });
        }

        [Fact]
        public void ExecuteShowsStepsUpToTheRowAndClearRestores()
        {
            RunTool((h, f) =>
            {
                AddSteps(f, 2, 1, 1, 2, 2, -1);
                // Executing row 0 shows the components of steps up to 1 and hides those of later
                // or no steps, and marks the executed row Olive. Clear shows everything except
                // partB-1, which was hidden from the start.
                Ui.ClickCell(Grid(f), "OnCellContentClick", 1, 0);
                Assert.Equal(new[] { false, false, true, true, true }, Hidden(f));
                Assert.Equal(new[] { System.Drawing.Color.Olive, System.Drawing.Color.White }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor));
                Ui.Click(f, "btn_ExecClear");
                Assert.Equal(new[] { false, false, false, false, true }, Hidden(f));
                Assert.Equal(System.Drawing.Color.White, Grid(f).Rows[0].DefaultCellStyle.BackColor);
            });
        }

        [Fact]
        public void StepsAreSavedAndOpenedOnlyForTheSameAssembly()
        {
            RunTool((h, f) =>
            {
                // The saved file carries the step names, the component steps, the output folder
                // and the format index.
                AddSteps(f, 2, 1, 1, 2, 2, -1);
                Grid(f).Rows[1].Cells[2].Value = "仕上げ";
                Ui.Get<TextBox>(f, "txt_OutPass").Text = h.Dir;
                Ui.Get<ComboBox>(f, "cmb_Format").SelectedIndex = 2;
                string file = Path.Combine(h.Dir, "steps.csv");
                AnswerFile(f, "btn_Save", file);

                // The state is changed before opening (an extra step, component 0 unregistered,
                // format 0) so the asserts prove each value came back from the file.
                Ui.Click(f, "btn_Add");
                Comps(f)[0].procNo = -1;
                Ui.Get<ComboBox>(f, "cmb_Format").SelectedIndex = 0;
                AnswerFile(f, "btn_Open", file, DialogResult.OK);     // 上書きの確認
                Assert.Equal(new[] { "手順1", "仕上げ" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal(new[] { 1, 1, 2, 2, -1 }, ProcNos(f));
                Assert.Equal(h.Dir, Ui.Get<TextBox>(f, "txt_OutPass").Text);
                Assert.Equal(2, Ui.Get<ComboBox>(f, "cmb_Format").SelectedIndex);

                Encoding sjis = Encoding.GetEncoding("shift_jis");
                string other = Path.Combine(h.Dir, "other.csv");
                // The copy is written in shift_jis, the encoding used to read the saved file. Only
                // the partB-1 name is changed, so opening it is refused as a different assembly.
                File.WriteAllText(other, File.ReadAllText(file, sjis).Replace("partB-1", "partX-1"), sjis);
                AnswerFile(f, "btn_Open", other, DialogResult.OK, DialogResult.OK);
                Assert.Contains("一致しない", Ui.Messages[2]);
            });
        }

        [Fact]
        public void ImagesOfTheViewAndOfEachStepAreWritten()
        {
            RunTool((h, f) =>
            {
                AddSteps(f, 2, 1, 1, 2, 2, -1);
                // Without an output folder, btn_OutOne only reports that a folder must be given.
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btn_OutOne");
                Assert.Contains("出力先フォルダを指定", Ui.Messages[0]);

                string dir = Path.Combine(h.Dir, "out");
                Directory.CreateDirectory(dir);
                Ui.Get<TextBox>(f, "txt_OutPass").Text = dir;
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btn_OutOne");
                Assert.Contains("完了", Ui.Messages[1]);
                // One PNG is written, square at 600, the smaller side of the 800x600 view, and the
                // view's frame width is still 800 afterwards.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(Directory.GetFiles(dir, "*.png").Single()))
                {
                    Assert.Equal(600, img.Width);       // 正方形(800x600 の小さい方)で出力
                    Assert.Equal(600, img.Height);
                }
                Assert.Equal(800, ((ModelView)((ModelDoc2)h.App.ActiveDoc).ActiveView).FrameWidth);

                Ui.Answer(DialogResult.OK);
                // btn_OutAuto writes into one new subfolder, one image per step, named
                // number_name.png. The images differ because each step shows different parts, and
                // afterwards the display returns to its starting state.
                Ui.Click(f, "btn_OutAuto");
                string[] images = Directory.GetFiles(Directory.GetDirectories(dir).Single()).OrderBy(p => p).ToArray();
                Assert.Equal(new[] { "1_手順1.png", "2_手順2.png" }, images.Select(Path.GetFileName));
                Assert.NotEqual(File.ReadAllBytes(images[0]), File.ReadAllBytes(images[1]));
                Assert.Equal(new[] { false, false, false, false, true }, Hidden(f));    // 出力後は元の表示

                // ファイル名にできない手順名: 書き出せなかったことを伝える
                Grid(f).Rows[1].Cells[2].Value = "a/b";
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btn_OutAuto");
                Assert.StartsWith("画像を出力できませんでした", Ui.Messages[3]);
            });
        }

        [Fact]
        public void CloseAsksThenRestoresTheDisplayAndFinishes()
        {
            RunTool((h, f) =>
            {
                AddSteps(f, 1, 1);
                // Executing a step first means that closing has to restore the display: only
                // partB-1 stays hidden, and no command is left running.
                Ui.ClickCell(Grid(f), "OnCellContentClick", 1, 0);
                Ui.Answer(DialogResult.Cancel);
                Ui.Click(f, "btn_End");
                Assert.True(f.Visible);
                End(f);
                Assert.Null(Ui.Form<FrmAssyVerify>());
                // f is still held after closing, so its data can be read even though the form is
                // gone.
                Assert.Equal(new[] { false, false, false, false, true }, Comps(f).Select(c => c.comp.IsHidden(false)));
                Assert.Empty(h.RunningCommands);
            });
        }

        [Fact]
        public void AssemblyStepFollowsItsEarliestChildOnDeleteAndSwap()
        {
            // Built without a host, with starting steps t/s 1, t/s/a 2, t/s/b 3 and t/c 1.
            // Deleting step 1 unregisters t/c and shifts a and b down to 1 and 2, and t/s stays at
            // 1.
            Cls_AssyVerifyData d = new Cls_AssyVerifyData(null);
            d.allCompList.AddRange(new[] { new CompData(1, "t/s", 1, null), new CompData(2, "t/s/a", 2, null), new CompData(2, "t/s/b", 3, null), new CompData(1, "t/c", 1, null) });
            d.func_ProcNo_Delete(1);
            Assert.Equal(new[] { 1, 1, 2, -1 }, d.allCompList.Select(c => c.procNo));  // 下位の最初の手順の1つ前へ、子が無ければ未登録
            // Swapping steps 1 and 2 moves a to 2 and b to 1. t/s would go to 2, later than its
            // child b, so it takes b's step 1 instead.
            d.func_ProcNo_Change(1, 2);
            Assert.Equal(new[] { 1, 2, 1, -1 }, d.allCompList.Select(c => c.procNo));   // 子より後になったアセンブリは子の手順へ
        }

        [Fact]
        public void StepFileKeepsCommasInNamesAndFailsWithoutASectionOrWithABadComponentLine()
        {
            string path = Path.GetTempFileName();
            List<CompData> comps = null;
            // Writes the text in shift_jis and loads it with fresh ref arguments. It returns the
            // loader's result and keeps the loaded components in comps for checks.
            Func<string, bool> load = text =>
            {
                File.WriteAllText(path, text, Encoding.GetEncoding("shift_jis"));
                List<string> names = new List<string>();
                comps = new List<CompData>();
                string outPath = "";
                int format = 0;
                return new Cls_AssyVerifyDataFile().func_LoadFile(path, ref names, ref comps, ref outPath, ref format);
            };
            // A valid file has step-name, component and image-output sections; each component line
            // has three comma-separated fields.
            string ok = "[手順名]\r\n手順1\r\n[構成部品]\r\n1,top/a-1,1\r\n[画像出力]\r\n出力先=C:\\out\r\n形式=1\r\n";
            Assert.True(load(ok));
            // A comma inside a name still yields one component with the full name, so the loader
            // does not simply split on every comma.
            Assert.True(load(ok.Replace("top/a-1", "top/a,b-1")));         // 名前のコンマ
            Assert.Equal("top/a,b-1", comps.Single().name);
            Assert.False(load(ok.Replace("[画像出力]", "")));            // 見出しが無い
            Assert.False(load(ok.Replace("1,top/a-1,1", "1,top/a-1")));  // 項目の数が違う
            // The temporary file is deleted only when every assertion above passes.
            File.Delete(path);
        }
    }
}
