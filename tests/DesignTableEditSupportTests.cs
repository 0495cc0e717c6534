/*
 * Runs the design-table editing command on a part built from MODEL and a design table made by
 * Table. Each test opens the part with WritePart and starts the command through Run, which answers
 * the question about model configurations missing from the table. It then works the
 * DesignTableEdit grid through dialog handlers queued with Ui.On before the click or double-click
 * that opens each dialog. Results are read from grid cells, header texts, cell colours and
 * Ui.Messages. Saving is checked by running the command again or by reading the saved XML.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIVIMEX.ES.SWAT.DesignTableEditSupport;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class DesignTableEditSupportTests
    {
        /// <summary>
        /// 3つのコンフィギュレーション(Small は Default から派生)、寸法、フィーチャー、プロパティを持つ部品
        /// </summary>
        private const string MODEL =
            "<Configuration Name=\"Default\"><Property Name=\"Weight\" Type=\"Number\" Value=\"10\"/></Configuration>" +
            "<Configuration Name=\"Large\"><Property Name=\"Weight\" Type=\"Number\" Value=\"20\"/></Configuration>" +
            "<Configuration Name=\"Small\" Parent=\"Default\"/>" +
            "<Dimension Name=\"D1@Sketch1\" Value=\"10\"><Configuration Name=\"Large\" Value=\"20\"/></Dimension><Dimension Name=\"A1@Sketch2\" Value=\"90\" Angular=\"true\"/>" +
            "<Feature Name=\"Cut1\" Type=\"Cut\"><Configuration Name=\"Large\" Suppressed=\"true\"/></Feature>";

        /// <summary>
        /// Row 1 is a title and row 2 holds the headers; the empty first cell of row 2 is the
        /// Family anchor at A2. Rows 3 to 5 are the configurations. $PARENT is the last header
        /// here, yet the grid shows it in column 1. Large's tolerance has no lower value, and
        /// Derived is a table-only configuration whose parent is Default. Small from MODEL is
        /// absent, which is why the question is asked on start.
        /// </summary>
        private static readonly string[] TABLE =
        {
            "Design Table for: block",
            "|D1@Sketch1|$STATE@Cut1|$TOLERANCE@D1@Sketch1|$COMMENT|$DESCRIPTION|$PRP@Weight|$PARENT",
            "Default|10|U|BILATERAL;0.1;-0.05|基本|標準品|10|",
            "Large|20|S|LIMIT;0.2|||20|",
            "Derived|15||||||Default"
        };

        /// <summary>
        /// 設計表のセル(行は | 区切り、空のセルは書かない)。名前 Family は familyCell(行, 列)。
        /// </summary>
        private static string Table(int familyRow, int familyColumn, string[] rows)
        {
            // The Family name records the anchor cell, and Cell elements use 1-based rows and
            // columns: TABLE's header line at index 1 puts D1@Sketch1 at Row 2, Column 2.
            StringBuilder sb = new StringBuilder("<DesignTable><Name Name=\"Family\" Row=\"" + familyRow + "\" Column=\"" + familyColumn + "\"/>");
            for (int r = 0; r < rows.Length; r++)
            {
                // Empty pieces, such as the leading one of a header line or the trailing ones
                // after "Large|20|S|LIMIT;0.2", produce no Cell, so blank cells are simply absent.
                string[] cells = rows[r].Split('|');
                for (int c = 0; c < cells.Length; c++)
                {
                    if (cells[c] != "")
                    {
                        sb.Append("<Cell Row=\"" + (r + 1) + "\" Column=\"" + (c + 1) + "\">" + cells[c] + "</Cell>");
                    }
                }
            }
            return sb.Append("</DesignTable>").ToString();
        }

        private static void WritePart(TestHost h, string content)
        {
            h.Write("block.SLDPRT", "<Part>" + MODEL + content + "</Part>");
            h.Open("block.SLDPRT");
        }

        /// <summary>
        /// コマンドを実行し、足りないコンフィグの追加の問い(MSG_019)に answer で答えて、開いた画面を返す
        /// </summary>
        private static DesignTableEdit Run(TestHost h, DialogResult answer)
        {
            // The answer is queued before RunCommand because the question comes while the command
            // starts; it also serves an error shown instead, as in
            // FamilyNotAtA2GivesAnErrorAndCloses.
            Ui.Answer(answer);
            Assert.True(h.App.RunCommand("DesignTableEditSupport"));
            return Ui.Form<DesignTableEdit>();
        }

        private static DataGridView Grid(DesignTableEdit f)
        {
            return Ui.Get<DataGridView>(f, "dgvDesignTable");
        }

        private static string Cell(DesignTableEdit f, int row, int column)
        {
            // Grid cells hold item objects such as AbstractItem, whose ToString gives the cell
            // text; a null Value throws here.
            return Grid(f).Rows[row].Cells[column].Value.ToString();
        }

        private static void DoubleClick(DesignTableEdit f, int row, int column)
        {
            // Ui.ClickCell takes the column before the row, the reverse of this helper.
            Ui.ClickCell(Grid(f), "OnCellDoubleClick", column, row);
        }

        /// <summary>
        /// 編集画面 T の入力欄 box に wrong を入れて OK(メッセージに答え、画面は開いたまま)、次に right を入れて OK
        /// </summary>
        private static void WrongThenRight<T>(string box, string wrong, string right) where T : Form
        {
            // The OK answer is queued for the error the wrong value raises. The Type<T> handler
            // for the right value is queued before btnOK is clicked, so the dialog that stays open
            // after the error is confirmed with the right value.
            Ui.On<T>(d =>
            {
                Ui.Get<TextBox>(d, box).Text = wrong;
                Ui.Answer(DialogResult.OK);
                Type<T>(box, right);
                Ui.Click(d, "btnOK");
            });
        }

        [Fact]
        public void OpenShowsTheTableWithParentsAndLockedCellsGreyed()
        {
            TestHost.Run(h =>
            {
                // Answering No leaves Small out, so only the three table rows appear.
                WritePart(h, Table(2, 1, TABLE));
                DesignTableEdit f = Run(h, DialogResult.No);
                DataGridView grid = Grid(f);
                // Column 0 is the unnamed configuration-name column, and $PARENT follows it even
                // though it is the last header in TABLE.
                Assert.Equal(new[] { "", "$PARENT", "D1@Sketch1", "$STATE@Cut1", "$TOLERANCE@D1@Sketch1", "$COMMENT", "$DESCRIPTION", "$PRP@Weight" },
                    grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "Default", "Large", "Derived" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal("BILATERAL;0.1;-0.05", Cell(f, 0, 4));
                // 下の値の無い公差は下の値を空のまま書く
                Assert.Equal("LIMIT;0.2;", Cell(f, 1, 4));
                // The parent column is visible because the table has a $PARENT header; otherwise
                // it stays hidden but keeps index 1.
                Assert.True(grid.Columns[1].Visible);
                // モデルのコンフィグの親は編集できず灰色、表だけのコンフィグの親は編集できる
                Assert.Equal(SystemColors.Control, grid.Rows[0].Cells[1].Style.BackColor);
                Assert.Equal("Default", Cell(f, 2, 1));
                Assert.True(((AbstractItem)grid.Rows[2].Cells[1].Value).IsEditable);
            });
        }

        [Fact]
        public void FamilyNotAtA2GivesAnErrorAndCloses()
        {
            TestHost.Run(h =>
            {
                // Family at row 2, column 2 (B2) is rejected. The OK queued by Run dismisses the
                // error, and WaitFor lets the form close and the command finish.
                WritePart(h, Table(2, 2, TABLE));
                Run(h, DialogResult.OK);
                Ui.WaitFor(() => Ui.Form<DesignTableEdit>() == null && h.RunningCommands.Count == 0);
                Assert.StartsWith("設計表の形式が正しくありません", Ui.Messages[0]);
            });
        }

        [Fact]
        public void YesAddsTheMissingModelConfigurationsWithLockedParents()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                // Yes appends Small after the table rows, with Default as its parent from MODEL's
                // Parent attribute. As a model configuration, its parent cell is locked and grey.
                DesignTableEdit f = Run(h, DialogResult.Yes);
                DataGridView grid = Grid(f);
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("Small", grid.Rows[3].Cells[0].Value);
                Assert.Equal("Default", Cell(f, 3, 1));
                Assert.False(((AbstractItem)grid.Rows[3].Cells[1].Value).IsEditable);
                Assert.Equal(SystemColors.Control, grid.Rows[3].Cells[1].Style.BackColor);
            });
        }

        [Fact]
        public void DoubleClickEditsCellsAndWrongValuesKeepTheDialogOpen()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                DesignTableEdit f = Run(h, DialogResult.No);

                // Selecting suppress turns the U in Default's $STATE@Cut1 cell into S.
                Ui.On<EditState>(d =>
                {
                    Ui.Get<RadioButton>(d, "rdoSupress").Checked = true;
                    Ui.Click(d, "btnOK");
                });
                DoubleClick(f, 0, 3);
                Assert.Equal("S", Cell(f, 0, 3));

                // 数値のプロパティに文字
                WrongThenRight<EditPrp>("txtPrp", "abc", "12");
                // Column 7 is $PRP@Weight. Weight is a Number property in MODEL, so "abc" is
                // refused and "12" accepted.
                DoubleClick(f, 1, 7);
                Assert.Equal("12", Cell(f, 1, 7));

                // 範囲外の下限値
                WrongThenRight<EditTolerance>("txtLower", "11", "0.02");
                // The lower value is entered without a sign and stored negated, so 0.02 replaces
                // -0.05 as -0.02.
                DoubleClick(f, 0, 4);
                Assert.Equal("BILATERAL;0.1;-0.02", Cell(f, 0, 4));
                // Skip(1) drops the missing-configuration question answered in Run, leaving the
                // two errors in the order the wrong values were entered.
                Assert.Equal(new[] { "数値を入力してください。", "数値の下限値の範囲は、0以上から10以下となります。" }, Ui.Messages.Skip(1));
            });
        }

        [Fact]
        public void BulkEditByConfigurationOpensEveryEditableCellOfTheRow()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                DesignTableEdit f = Run(h, DialogResult.No);
                List<string> opened = new List<string>();
                Ui.On<BulkEditConfigSelect>(d =>
                {
                    // Index 1 is the Large row; each editable cell of that row then opens its own
                    // editor in turn.
                    Ui.Get<ComboBox>(d, "cmbConfig").SelectedIndex = 1;
                    Ui.Click(d, "btnOK");
                });
                Ui.On<EditDimension>(d => { opened.Add(d.GetType().Name); d.Close(); });
                // Only the state editor confirms, after btnClear, so only Large's $STATE@Cut1
                // changes, to empty. The other editors close without OK and leave their cells as
                // they were.
                Ui.On<EditState>(d => { opened.Add(d.GetType().Name); Ui.Click(d, "btnClear"); Ui.Click(d, "btnOK"); });
                Ui.On<EditTolerance>(d => { opened.Add(d.GetType().Name); d.Close(); });
                Ui.On<EditComment>(d => { opened.Add(d.GetType().Name); d.Close(); });
                Ui.On<EditDescription>(d => { opened.Add(d.GetType().Name); d.Close(); });
                Ui.On<EditPrp>(d => { opened.Add(d.GetType().Name); d.Close(); });
                Ui.Click(f, "btnEditConfig");
                // Six editors open for the six item columns. The parent cell is not among them,
                // since Large is a model configuration with a locked parent.
                Assert.Equal(6, opened.Count);
                Assert.Equal("", Cell(f, 1, 3));
            });
        }

        [Fact]
        public void SaveWritesTheGridToTheDesignTableAndCancelWritesNothing()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                // Yes adds Small before saving, so the saved table holds all four configurations.
                DesignTableEdit f = Run(h, DialogResult.Yes);
                Ui.Click(f, "btnSave");
                Assert.Null(Ui.Form<DesignTableEdit>());

                // 全コンフィグが表にあるため問いは出ない
                Assert.True(h.App.RunCommand("DesignTableEditSupport"));
                f = Ui.Form<DesignTableEdit>();
                // Small is written after the existing rows, and both its parent Default and
                // Default's Japanese comment survive the round trip.
                Assert.Equal(new[] { "Default", "Large", "Derived", "Small" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                Assert.Equal("$PRP@Weight", Grid(f).Columns[7].HeaderText);
                Assert.Equal("Default", Cell(f, 3, 1));
                Assert.Equal("基本", Cell(f, 0, 5));

                ((AbstractItem)Grid(f).Rows[0].Cells[3].Value).Value = "S";
                Ui.Click(f, "btnCancel");
                Assert.True(h.App.RunCommand("DesignTableEditSupport"));
                Assert.Equal("U", Cell(Ui.Form<DesignTableEdit>(), 0, 3));
            });
        }

        [Fact]
        public void AnEmptyGridIsNotWritten()
        {
            TestHost.Run(h =>
            {
                WritePart(h, "");
                // With no design table, the grid starts without rows.
                DesignTableEdit f = Run(h, DialogResult.No);
                // The OK is queued for the refusal at Messages[1]; HasDesignTable then shows that
                // nothing was created.
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btnSave");
                Assert.Equal("設計表にコンフィグが無いため、書き込みません。", Ui.Messages[1]);
                Assert.False(h.App.IActiveDoc2.Extension.HasDesignTable());
            });
        }

        [Fact]
        public void ClosingThePartClosesTheEditorAndFinishesTheCommand()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                Run(h, DialogResult.No);
                Assert.Equal(1, h.RunningCommands.Count);
                h.App.QuitDoc("block.SLDPRT");
                Assert.Null(Ui.Form<DesignTableEdit>());
                Assert.Equal(0, h.RunningCommands.Count);
            });
        }

        [Fact]
        public void HeadersAreClassifiedInEitherLanguageAndUnknownOnesKeptAsText()
        {
            TestHost.Run(h =>
            {
                // Row 1 is empty, so the sheet has only the header row and one configuration row.
                // $状態 is the Japanese state keyword, $comment is lower case, Note has no $ prefix,
                // and $PRP has no property name.
                WritePart(h, Table(2, 1, new[] { "", "|$状態@Cut1|$comment|Note|$PRP|D1@Sketch1", "Default|S|c|n|p|10" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                DataGridView grid = Grid(f);
                // 英語では日本語の種別だけ英語にし、大文字小文字はそのまま
                Assert.Equal(new[] { "$STATE@Cut1", "$comment", "Note", "$PRP", "D1@Sketch1" }, grid.Columns.Cast<DataGridViewColumn>().Skip(2).Select(c => c.HeaderText));
                // Recognised headers get item value types, while Note and the bare $PRP stay plain
                // strings. Column 4, Note, is grey and read-only.
                Assert.Equal(new[] { typeof(ItemState), typeof(ItemComment), typeof(string), typeof(string), typeof(ItemDimension) },
                    grid.Columns.Cast<DataGridViewColumn>().Skip(2).Select(c => c.ValueType));
                Assert.Equal(SystemColors.Control, grid.Columns[4].DefaultCellStyle.BackColor);
            });
        }

        [Fact]
        public void AngleDimensionsShowInTheDocumentUnitAndAreWrittenInDegrees()
        {
            TestHost.Run(h =>
            {
                // 角度の単位はラジアン(swRADIANS = 3)
                WritePart(h, "<UserPreference Name=\"swUnitsAngular\" Value=\"3\"/>" + Table(2, 1, new[] { "", "|A1@Sketch2", "Default|90", "Large|45" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                // The grid shows 90 degrees as π/2 radians, compared to 10 decimal places.
                Assert.Equal(System.Math.PI / 2, double.Parse(Cell(f, 0, 2)), 10);
                Ui.Click(f, "btnSave");
                XElement table = TestHost.Save(h.App.IActiveDoc2).Element("DesignTable");
                // Column 2 below the header row holds the A1@Sketch2 values of Default and Large.
                // Rounding to 9 digits absorbs the radian round trip, so 90 and 45 come back as
                // degrees.
                double[] written = table.Elements("Cell").Where(c => (int)c.Attribute("Column") == 2 && (int)c.Attribute("Row") > 2).Select(c => System.Math.Round(double.Parse(c.Value), 9)).ToArray();
                Assert.Equal(new[] { 90.0, 45.0 }, written);
            });
        }

        private static string[] Rows(DesignTableEdit f)
        {
            return Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }

        private static string[] Headers(DesignTableEdit f)
        {
            // Only visible columns are listed, so a hidden parent column is left out here while
            // its index still counts for Cell.
            return Grid(f).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).ToArray();
        }

        /// <summary>
        /// 選択画面 T のコンボ combo で name を選び(チェック check を付けて)OK
        /// </summary>
        private static void Choose<T>(string combo, string name, string check = null) where T : Form
        {
            Ui.On<T>(d =>
            {
                ComboBox cmb = Ui.Get<ComboBox>(d, combo);
                // First throws when no item has that Name, so a missing entry fails the test at
                // once.
                cmb.SelectedItem = cmb.Items.Cast<ListItem>().First(i => i.Name == name);
                if (check != null)
                {
                    Ui.Get<CheckBox>(d, check).Checked = true;
                }
                Ui.Click(d, "btnOK");
            });
        }

        /// <summary>
        /// 項目の追加画面で種類 radio を選び、pick があれば button から選択画面を開いてモデルで pick を選択し、OK
        /// </summary>
        private static void AddItem(TestHost h, DesignTableEdit f, string radio, string button = null, params string[] pick)
        {
            // The selection form is taken directly, not through a handler, and it stays open when
            // its OK is refused; that is why callers close it after error cases.
            Ui.Click(f, "btnAddItem");
            AddItemSelect a = Ui.Form<AddItemSelect>();
            Ui.Get<RadioButton>(a, radio).Checked = true;
            if (button != null)
            {
                Ui.Click(a, button);
                foreach (string name in pick)
                {
                    ((SwDocument)h.App.ActiveDoc).UserSelect(name, false);
                }
            }
            Ui.Click(a, "btnOK");
        }

        /// <summary>
        /// 編集画面 T のテキスト box に text を入れて OK
        /// </summary>
        private static void Type<T>(string box, string text) where T : Form
        {
            Ui.On<T>(d =>
            {
                Ui.Get<TextBox>(d, box).Text = text;
                Ui.Click(d, "btnOK");
            });
        }

        [Fact]
        public void AddConfigAddsAModelConfigAndADerivedOneUpToFiftyRows()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                DesignTableEdit f = Run(h, DialogResult.No);
                // 設計表にないモデルのコンフィグ(Small)
                Ui.On<AddConfigSelect>(d => Ui.Click(d, "btnOK"));
                Ui.Click(f, "btnAddConfig");
                // 新しい派生コンフィグ: 設計表にある名前は大文字小文字によらず断られる
                Ui.On<AddConfigSelect>(d =>
                {
                    Ui.Get<RadioButton>(d, "rdoNewConfig").Checked = true;
                    Ui.Get<CheckBox>(d, "chkReference").Checked = true;
                    Ui.Get<ComboBox>(d, "cmbParent").SelectedItem = "Large";
                    // This OK is for the duplicate-name message: "large" clashes with Large
                    // despite the case. The dialog stays open, and the queued Type<T> handler then
                    // enters Large2.
                    Ui.Answer(DialogResult.OK);
                    Type<AddConfigSelect>("txtConfigName", "Large2");
                    Ui.Get<TextBox>(d, "txtConfigName").Text = "large";
                    Ui.Click(d, "btnOK");
                });
                Ui.Click(f, "btnAddConfig");
                Assert.Equal(new[] { "Default", "Large", "Derived", "Small", "Large2" }, Rows(f));
                // Small, a model configuration, gets a locked parent. Large2 is table-only, so its
                // parent Large stays editable.
                Assert.False(((AbstractItem)Grid(f).Rows[3].Cells[1].Value).IsEditable);
                Assert.Equal("Large", Cell(f, 4, 1));
                Assert.True(((AbstractItem)Grid(f).Rows[4].Cells[1].Value).IsEditable);
                Assert.Equal("同じ名前のコンフィグが既に設計表にあります。", Ui.Messages.Last());

                // 50行あれば追加できない
                DataTable dt = (DataTable)Grid(f).DataSource;
                while (dt.Rows.Count < 50)
                {
                    dt.Rows.Add("C" + dt.Rows.Count);
                }
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btnAddConfig");
                Assert.Equal("コンフィグは50行までです。", Ui.Messages.Last());
            });
        }

        [Fact]
        public void AddItemAddsAColumnOfEachTypeWithTheModelsValues()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, new[] { "", "|$COMMENT", "Default|c", "Large|" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                ModelDoc2 doc = h.App.IActiveDoc2;
                // The toggle is switched off first, so the later check shows that dimension
                // selection leaves it as it was.
                doc.SetUserPreferenceToggle((int)swUserPreferenceToggle_e.swDisplayFeatureDimensions, false);
                // 寸法を選ぶ時のフィーチャーの選択は無視される
                AddItem(h, f, "rdoDimension", "btnDimensionSelect", "Cut1", "D1@Sketch1");
                Assert.False(doc.GetUserPreferenceToggle((int)swUserPreferenceToggle_e.swDisplayFeatureDimensions));
                AddItem(h, f, "rdoTolerance", "btnToleranceSelect", "D1@Sketch1");
                AddItem(h, f, "rdoState", "btnStateSelect", "Cut1");
                // Colour, description, property and parent need no selection; the property column
                // takes Weight, the only property in MODEL.
                AddItem(h, f, "rdoColor");
                AddItem(h, f, "rdoDescription");
                AddItem(h, f, "rdoPrp");
                AddItem(h, f, "rdoParent");
                // Adding $PARENT makes the hidden column 1 visible, and the other new columns
                // follow $COMMENT in the order they were added.
                Assert.Equal(new[] { "", "$PARENT", "$COMMENT", "D1@Sketch1", "$TOLERANCE@D1@Sketch1", "$STATE@Cut1", "$COLOR", "$DESCRIPTION", "$PRP@Weight" }, Headers(f));
                // Columns 3 to 8 take the model's values. D1@Sketch1 is 10 and 20, and Cut1 is U
                // and S because MODEL suppresses it in Large. Weight is 10 and 20, while
                // tolerance, colour and description are empty.
                Assert.Equal(new[] { "10", "", "U", "", "", "10" }, Enumerable.Range(3, 6).Select(c => Cell(f, 0, c)));
                Assert.Equal(new[] { "20", "", "S", "", "", "20" }, Enumerable.Range(3, 6).Select(c => Cell(f, 1, c)));

                // 既にある項目、選択なしの OK
                Ui.Answer(DialogResult.OK);
                AddItem(h, f, "rdoComment");
                Ui.Answer(DialogResult.OK);
                AddItem(h, f, "rdoDimension");
                // $COMMENT already exists, and the last OK chose a dimension item without picking
                // any.
                Assert.Equal(new[] { "同じ項目が既に設計表にあります。", "寸法を選択してください。" }, Ui.Messages.Skip(1));
                Ui.Form<AddItemSelect>().Close();
                Assert.True(f.Visible);
            });
        }

        [Fact]
        public void DeleteRemovesRowsWithOrWithoutTheirDescendantsAndColumns()
        {
            TestHost.Run(h =>
            {
                // T1, T2 and T3 form a chain of parents. U2 is U1's child with comment c and
                // description d. Only Default is a model configuration.
                WritePart(h, Table(2, 1, new[] { "", "|$PARENT|$COMMENT|$DESCRIPTION", "Default", "T1", "T2|T1", "T3|T2", "U1", "U2|U1|c|d" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                // 親だけ消すと、子の親が空になる
                Choose<DeleteConfigSelect>("cmbConfig", "U1");
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btnDeleteConfig");
                // With U1 gone, row 4 is U2, and its parent cell is empty.
                Assert.Equal("", Cell(f, 4, 1));
                // 派生するものも消すと、孫まで消える
                Choose<DeleteConfigSelect>("cmbConfig", "T1", "chkDeleteReference");
                Ui.Answer(DialogResult.OK);
                Ui.Click(f, "btnDeleteConfig");
                // T2 and T3 go with T1 because chkDeleteReference follows descendants down more
                // than one level.
                Assert.Equal(new[] { "Default", "U2" }, Rows(f));
                Assert.Equal(new[] { "次のコンフィグの親を解除しました。\n   「U2」", "次の参照するコンフィグも削除しました。\n   「T2」\n   「T3」" },
                    Ui.Messages.Skip(1).Select(m => m.Replace("\r\n", "\n")));

                // モデルのコンフィグの行があれば親の列は消せない
                Choose<DeleteConfigSelect>("cmbConfig", "Default");
                // Deleting Default, with no message expected, leaves only the table-only U2, which
                // lets $PARENT be removed below.
                Ui.Click(f, "btnDeleteConfig");
                Choose<DeleteItemSelect>("cmbConfig", "$COMMENT");
                Ui.Click(f, "btnDeleteItem");
                Choose<DeleteItemSelect>("cmbConfig", "$PARENT");
                Ui.Click(f, "btnDeleteItem");
                // $PARENT is hidden rather than dropped, so column 1 still exists and description
                // d is read at index 2.
                Assert.Equal(new[] { "", "$DESCRIPTION" }, Headers(f));
                Assert.Equal("d", Cell(f, 0, 2));
            });
        }

        [Fact]
        public void DoubleClickEditsColourCommentDescriptionPartNumberDimensionAndParent()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, new[] { "", "|$PARENT|D1@Sketch1|$COLOR|$COMMENT|$DESCRIPTION|$PARTNUMBER", "Default||10|255|c|d|$d", "T1|Default|12||||x" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                Ui.On<EditParent>(d =>
                {
                    // The list offers an empty choice and the model configurations, not T1 itself.
                    Assert.Equal(new[] { "", "Default", "Large", "Small" }, Ui.Get<ComboBox>(d, "cmbParent").Items.Cast<string>());
                    Ui.Get<ComboBox>(d, "cmbParent").SelectedItem = "Large";
                    Ui.Click(d, "btnOK");
                });
                DoubleClick(f, 1, 1);
                WrongThenRight<EditDimension>("txtDimension", "abc", "12.5");
                DoubleClick(f, 0, 2);
                Ui.On<EditColor>(d =>
                {
                    Assert.Equal("255", Ui.Get<TextBox>(d, "txtColor").Text);
                    ColorDialog cd = Ui.Get<ColorDialog>(d, "colorDialog1");
                    Ui.On<Form>(c =>
                    {
                        // The stored 255 opens the dialog at red. Green (0,255,0) is written back
                        // as 65280, that is 255 × 256 in the R + G×256 + B×65536 layout.
                        Assert.Equal(Color.Red.ToArgb(), cd.Color.ToArgb());
                        cd.Color = Color.FromArgb(0, 255, 0);
                        Ui.Click(cd, "okButton");
                    });
                    Ui.Click(d, "btnSelect");
                    Ui.Click(d, "btnOK");
                });
                DoubleClick(f, 0, 3);
                Type<EditComment>("txtComment", "コメント");
                DoubleClick(f, 0, 4);
                Type<EditDescription>("txtComment", "注記");
                DoubleClick(f, 0, 5);
                Ui.On<EditPartNumber>(d =>
                {
                    // Default's $d shows as the document option, and choosing the configuration
                    // option stores $C.
                    Assert.True(Ui.Get<RadioButton>(d, "rdoDocument").Checked);
                    Ui.Get<RadioButton>(d, "rdoConfig").Checked = true;
                    Ui.Click(d, "btnOK");
                });
                DoubleClick(f, 0, 6);
                Type<EditPartNumber>("txtPartNumber", "P-1");
                DoubleClick(f, 1, 6);
                Assert.Equal(new[] { "12.5", "65280", "コメント", "注記", "$C" }, Enumerable.Range(2, 5).Select(c => Cell(f, 0, c)));
                Assert.Equal("Large", Cell(f, 1, 1));
                Assert.Equal("P-1", Cell(f, 1, 6));
            });
        }

        [Fact]
        public void BulkEditByItemEditsEachCellOrSetsOneValueForAll()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, TABLE));
                DesignTableEdit f = Run(h, DialogResult.No);
                // Without chkSetAllConfig, one editor opens per row, so the three queued handlers
                // write a, b and c into rows 0 to 2 of column 5.
                Choose<BulkEditItemSelect>("cmbConfig", "$COMMENT");
                Type<EditComment>("txtComment", "a");
                Type<EditComment>("txtComment", "b");
                Type<EditComment>("txtComment", "c");
                Ui.Click(f, "btnEditItem");
                Assert.Equal(new[] { "a", "b", "c" }, Enumerable.Range(0, 3).Select(r => Cell(f, r, 5)));

                // With chkSetAllConfig, a single editor sets every row.
                Choose<BulkEditItemSelect>("cmbConfig", "$COMMENT", "chkSetAllConfig");
                Type<EditComment>("txtComment", "all");
                Ui.Click(f, "btnEditItem");
                Assert.Equal(new[] { "all", "all", "all" }, Enumerable.Range(0, 3).Select(r => Cell(f, r, 5)));
            });
        }

        [Fact]
        public void SaveWritesTheAddedRowsColumnsAndValues()
        {
            TestHost.Run(h =>
            {
                WritePart(h, Table(2, 1, new[] { "", "|D1@Sketch1", "Default|10" }));
                DesignTableEdit f = Run(h, DialogResult.No);
                Ui.On<AddConfigSelect>(d =>
                {
                    Ui.Get<RadioButton>(d, "rdoNewConfig").Checked = true;
                    Ui.Get<TextBox>(d, "txtConfigName").Text = "New1";
                    Ui.Click(d, "btnOK");
                });
                Ui.Click(f, "btnAddConfig");
                // The state column picks Cut1. Default gets U from the model, and the table-only
                // New1 stays empty.
                AddItem(h, f, "rdoState", "btnStateSelect", "Cut1");
                Type<EditDimension>("txtDimension", "30");
                DoubleClick(f, 1, 2);
                Ui.Click(f, "btnSave");

                // No is answered again because Large and Small are still missing. $PARENT was
                // never added, so Headers omits the hidden parent column.
                f = Run(h, DialogResult.No);
                Assert.Equal(new[] { "Default", "New1" }, Rows(f));
                Assert.Equal(new[] { "", "D1@Sketch1", "$STATE@Cut1" }, Headers(f));
                Assert.Equal(new[] { "10", "U", "30", "" }, new[] { Cell(f, 0, 2), Cell(f, 0, 3), Cell(f, 1, 2), Cell(f, 1, 3) });
            });
        }
    }
}
