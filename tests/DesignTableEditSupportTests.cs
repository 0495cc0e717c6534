using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIVIMEX.ES.SWAT.DesignTableEditSupport;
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
            "<Dimension Name=\"D1@Sketch1\" Value=\"10\"/><Dimension Name=\"A1@Sketch2\" Value=\"90\" Angular=\"true\"/>" +
            "<Feature Name=\"Cut1\" Type=\"Cut\"/>";

        private static readonly string[] TABLE =
        {
            "Design Table for: block",
            "|D1@Sketch1|$STATE@Cut1|$TOLERANCE@D1@Sketch1|$COMMENT|$DESCRIPTION|$PRP@Weight|$PARENT",
            "Default|10|U|BILATERAL;0.1;-0.05|基本|標準品|10|",
            "Large|20|S||||20|",
            "Derived|15||||||Default"
        };

        /// <summary>
        /// 設計表のセル(行は | 区切り、空のセルは書かない)。名前 Family は familyCell(行, 列)。
        /// </summary>
        private static string Table(int familyRow, int familyColumn, string[] rows)
        {
            StringBuilder sb = new StringBuilder("<DesignTable><Name Name=\"Family\" Row=\"" + familyRow + "\" Column=\"" + familyColumn + "\"/>");
            for (int r = 0; r < rows.Length; r++)
            {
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
            return Grid(f).Rows[row].Cells[column].Value.ToString();
        }

        private static void DoubleClick(DesignTableEdit f, int row, int column)
        {
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid(f), new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        /// <summary>
        /// 編集画面 T の入力欄 box に wrong を入れて OK(メッセージに答え、画面は開いたまま)、次に right を入れて OK
        /// </summary>
        private static void WrongThenRight<T>(string box, string wrong, string right) where T : Form
        {
            Ui.On<T>(d =>
            {
                Ui.Get<TextBox>(d, box).Text = wrong;
                Ui.Answer(DialogResult.OK);
                Ui.On<T>(d2 =>
                {
                    Ui.Get<TextBox>(d2, box).Text = right;
                    Ui.Click(d2, "btnOK");
                });
                Ui.Click(d, "btnOK");
            });
        }

        private static int RunningCommands(TestHost h)
        {
            return Ui.Get<List<object>>(h.AddIn, "runningCommands").Count;
        }

        [Fact]
        public void OpenShowsTheTableWithParentsAndLockedCellsGreyed()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    DesignTableEdit f = Run(h, DialogResult.No);
                    DataGridView grid = Grid(f);
                    Assert.Equal(new[] { "", "$PARENT", "D1@Sketch1", "$STATE@Cut1", "$TOLERANCE@D1@Sketch1", "$COMMENT", "$DESCRIPTION", "$PRP@Weight" },
                        grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                    Assert.Equal(new[] { "Default", "Large", "Derived" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    Assert.Equal("BILATERAL;0.1;-0.05", Cell(f, 0, 4));
                    Assert.True(grid.Columns[1].Visible);
                    // モデルのコンフィグの親は編集できず灰色、表だけのコンフィグの親は編集できる
                    Assert.Equal(SystemColors.Control, grid.Rows[0].Cells[1].Style.BackColor);
                    Assert.Equal("Default", Cell(f, 2, 1));
                    Assert.True(((AbstractItem)grid.Rows[2].Cells[1].Value).IsEditable);
                }
            });
        }

        [Fact]
        public void FamilyNotAtA2GivesAnErrorAndCloses()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 2, TABLE));
                    Run(h, DialogResult.OK);
                    Ui.WaitFor(() => Ui.Form<DesignTableEdit>() == null && RunningCommands(h) == 0);
                    Assert.StartsWith("設計表の形式が正しくありません", Ui.Messages[0]);
                }
            });
        }

        [Fact]
        public void YesAddsTheMissingModelConfigurationsWithLockedParents()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    DesignTableEdit f = Run(h, DialogResult.Yes);
                    DataGridView grid = Grid(f);
                    Assert.Equal(4, grid.Rows.Count);
                    Assert.Equal("Small", grid.Rows[3].Cells[0].Value);
                    Assert.Equal("Default", Cell(f, 3, 1));
                    Assert.False(((AbstractItem)grid.Rows[3].Cells[1].Value).IsEditable);
                    Assert.Equal(SystemColors.Control, grid.Rows[3].Cells[1].Style.BackColor);
                }
            });
        }

        [Fact]
        public void DoubleClickEditsCellsAndWrongValuesKeepTheDialogOpen()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    DesignTableEdit f = Run(h, DialogResult.No);

                    Ui.On<EditState>(d =>
                    {
                        Ui.Get<RadioButton>(d, "rdoSupress").Checked = true;
                        Ui.Click(d, "btnOK");
                    });
                    DoubleClick(f, 0, 3);
                    Assert.Equal("S", Cell(f, 0, 3));

                    // 数値のプロパティに文字
                    WrongThenRight<EditPrp>("txtPrp", "abc", "12");
                    DoubleClick(f, 1, 7);
                    Assert.Equal("12", Cell(f, 1, 7));

                    // 範囲外の下限値
                    WrongThenRight<EditTolerance>("txtLower", "11", "0.02");
                    DoubleClick(f, 0, 4);
                    Assert.Equal("BILATERAL;0.1;-0.02", Cell(f, 0, 4));
                    Assert.Equal(new[] { "数値を入力してください。", "数値の下限値の範囲は、0以上から10以下となります。" }, Ui.Messages.Skip(1));
                }
            });
        }

        [Fact]
        public void BulkEditByConfigurationOpensEveryEditableCellOfTheRow()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    DesignTableEdit f = Run(h, DialogResult.No);
                    List<string> opened = new List<string>();
                    Ui.On<BulkEditConfigSelect>(d =>
                    {
                        Ui.Get<ComboBox>(d, "cmbConfig").SelectedIndex = 1;
                        Ui.Click(d, "btnOK");
                    });
                    Ui.On<EditDimension>(d => { opened.Add(d.GetType().Name); d.Close(); });
                    Ui.On<EditState>(d => { opened.Add(d.GetType().Name); Ui.Click(d, "btnClear"); Ui.Click(d, "btnOK"); });
                    Ui.On<EditTolerance>(d => { opened.Add(d.GetType().Name); d.Close(); });
                    Ui.On<EditComment>(d => { opened.Add(d.GetType().Name); d.Close(); });
                    Ui.On<EditDescription>(d => { opened.Add(d.GetType().Name); d.Close(); });
                    Ui.On<EditPrp>(d => { opened.Add(d.GetType().Name); d.Close(); });
                    Ui.Click(f, "btnEditConfig");
                    Assert.Equal(6, opened.Count);
                    Assert.Equal("", Cell(f, 1, 3));
                }
            });
        }

        [Fact]
        public void SaveWritesTheGridToTheDesignTableAndCancelWritesNothing()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    DesignTableEdit f = Run(h, DialogResult.Yes);
                    Ui.Click(f, "btnSave");
                    Assert.Null(Ui.Form<DesignTableEdit>());

                    // 全コンフィグが表にあるため問いは出ない
                    Assert.True(h.App.RunCommand("DesignTableEditSupport"));
                    f = Ui.Form<DesignTableEdit>();
                    Assert.Equal(new[] { "Default", "Large", "Derived", "Small" }, Grid(f).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    Assert.Equal("$PRP@Weight", Grid(f).Columns[7].HeaderText);
                    Assert.Equal("Default", Cell(f, 3, 1));
                    Assert.Equal("基本", Cell(f, 0, 5));

                    ((AbstractItem)Grid(f).Rows[0].Cells[3].Value).Value = "S";
                    Ui.Click(f, "btnCancel");
                    Assert.True(h.App.RunCommand("DesignTableEditSupport"));
                    Assert.Equal("U", Cell(Ui.Form<DesignTableEdit>(), 0, 3));
                }
            });
        }

        [Fact]
        public void AnEmptyGridIsNotWritten()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, "");
                    DesignTableEdit f = Run(h, DialogResult.No);
                    Ui.Answer(DialogResult.OK);
                    Ui.Click(f, "btnSave");
                    Assert.Equal("設計表にコンフィグが無いため、書き込みません。", Ui.Messages[1]);
                    Assert.False(h.App.IActiveDoc2.Extension.HasDesignTable());
                }
            });
        }

        [Fact]
        public void ClosingThePartClosesTheEditorAndFinishesTheCommand()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, TABLE));
                    Run(h, DialogResult.No);
                    Assert.Equal(1, RunningCommands(h));
                    h.App.QuitDoc("block.SLDPRT");
                    Assert.Null(Ui.Form<DesignTableEdit>());
                    Assert.Equal(0, RunningCommands(h));
                }
            });
        }

        [Fact]
        public void HeadersAreClassifiedInEitherLanguageAndUnknownOnesKeptAsText()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WritePart(h, Table(2, 1, new[] { "", "|$状態@Cut1|$comment|Note|$PRP|D1@Sketch1", "Default|S|c|n|p|10" }));
                    DesignTableEdit f = Run(h, DialogResult.No);
                    DataGridView grid = Grid(f);
                    // 英語では日本語の種別だけ英語にし、大文字小文字はそのまま
                    Assert.Equal(new[] { "$STATE@Cut1", "$comment", "Note", "$PRP", "D1@Sketch1" }, grid.Columns.Cast<DataGridViewColumn>().Skip(2).Select(c => c.HeaderText));
                    Assert.Equal(new[] { typeof(ItemState), typeof(ItemComment), typeof(string), typeof(string), typeof(ItemDimension) },
                        grid.Columns.Cast<DataGridViewColumn>().Skip(2).Select(c => c.ValueType));
                    Assert.Equal(SystemColors.Control, grid.Columns[4].DefaultCellStyle.BackColor);
                }
            });
        }

        [Fact]
        public void AngleDimensionsShowInTheDocumentUnitAndAreWrittenInDegrees()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    // 角度の単位はラジアン(swRADIANS = 3)
                    WritePart(h, "<UserPreference Name=\"swUnitsAngular\" Value=\"3\"/>" + Table(2, 1, new[] { "", "|A1@Sketch2", "Default|90", "Large|45" }));
                    DesignTableEdit f = Run(h, DialogResult.No);
                    Assert.Equal(System.Math.PI / 2, double.Parse(Cell(f, 0, 2)), 10);
                    Ui.Click(f, "btnSave");
                    int err = 0, warn = 0;
                    h.App.IActiveDoc2.Save3(1, ref err, ref warn);
                    XElement table = XDocument.Load(Path.Combine(h.Dir, "block.SLDPRT")).Root.Element("DesignTable");
                    double[] written = table.Elements("Cell").Where(c => (int)c.Attribute("Column") == 2 && (int)c.Attribute("Row") > 2).Select(c => System.Math.Round(double.Parse(c.Value), 9)).ToArray();
                    Assert.Equal(new[] { 90.0, 45.0 }, written);
                }
            });
        }
    }
}
