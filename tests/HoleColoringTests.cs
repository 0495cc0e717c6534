/*
 * Runs the hole-colouring command on a part with hole wizard features. Rules in the DsHole TFILTER
 * table pair a hole type and diameter and counterbore ranges with a colour. They are edited in
 * FrmHoleColoring, opened from btnSetting, or written beforehand to HoleColoring.xml, which
 * FrmHoleMain loads on start. btnRun colours each matching hole with the first matching rule in
 * the active configuration, btnDel removes colour from matching holes, and cbAuto colours holes
 * added later. Colours are read back through Rgb.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.HoleColoring;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class HoleColoringTests
    {
        /// <summary>
        /// 穴ウィザードの穴(寸法はメートル): 止りのカウンターボア M5、貫通のカウンターボア M8、単純穴 6.6、
        /// 既に緑の単純穴 10、穴でないフィーチャー
        /// </summary>
        private const string PART = @"<Part><Configuration Name=""Default""/><Configuration Name=""Alt""/>
  <Feature Name=""Boss-Extrude1"" Type=""Extrusion""/>
  <Feature Name=""CBORE-M5"" Type=""HoleWzd""><HoleWizard Type=""10"" Standard2=""9"" HoleDiameter=""0.0055"" CounterBoreDiameter=""0.0095"" CounterBoreDepth=""0.0054""/></Feature>
  <Feature Name=""CBORE-M8"" Type=""HoleWzd""><HoleWizard Type=""14"" Standard2=""9"" HoleDiameter=""0.1"" ThruHoleDiameter=""0.009"" CounterBoreDiameter=""0.014"" CounterBoreDepth=""0.0086""/></Feature>
  <Feature Name=""DRILL-6.6"" Type=""HoleWzd""><HoleWizard Type=""25"" Standard2=""9"" ThruHoleDiameter=""0.0066""/></Feature>
  <Feature Name=""DRILL-10"" Type=""HoleWzd""><HoleWizard Type=""22"" Standard2=""9"" HoleDiameter=""0.01""/><Appearance Configuration=""Default"" Values=""0 1 0 1 1 0.5 0.4 0 0""/></Feature>
</Part>";

        /// <summary>
        /// The colour read from a feature that has no appearance of its own.
        /// </summary>
        private static readonly double[] NONE = { -1, -1, -1 };

        /// <summary>
        /// ルール(id, Type_id, Type_Name, Dia_s, Dia_e, BoreDia_s, BoreDia_e, BoreDepth_s, BoreDepth_e, Color)
        /// </summary>
        private static object[] Rule(int type, double? dia_s, double? dia_e, string color, double? boreDia_s = null, double? boreDia_e = null)
        {
            // Arguments follow the TFILTER column order. id is left null for the table to fill,
            // and the counterbore depth limits are always null.
            return new object[] { null, type, "", dia_s, dia_e, boreDia_s, boreDia_e, null, null, color };
        }

        /// <summary>
        /// 前回保存したルールとして HoleColoring.xml を書く
        /// </summary>
        private static void SaveRules(params object[][] rules)
        {
            DsHole ds = new DsHole();
            // Types 1 and 2 are the ones the rules use: 1 covers counterbores and 2 simple holes,
            // as MatchRuleMeasuresEachKindOfHoleByItsOwnSizes shows.
            ds.TTYPE.Rows.Add(1, "");
            ds.TTYPE.Rows.Add(2, "");
            foreach (object[] r in rules)
            {
                ds.TFILTER.Rows.Add(r);
            }
            ds.WriteXml(Path.Combine(new AppFolder().CreateCommandFolder(AppFolder.SWATCommand.HoleColoring), "HoleColoring.xml"));
        }

        /// <summary>
        /// アクティブなコンフィギュレーションでのフィーチャーの色(赤, 緑, 青)
        /// </summary>
        private static double[] Rgb(ModelDoc2 part, string feature)
        {
            // The first three material values are red, green and blue, each from 0 to 1.
            return ((double[])((IFeature)((PartDoc)part).FeatureByName(feature)).GetMaterialPropertyValues2(1, null)).Take(3).ToArray();
        }

        private static FrmHoleMain Start(TestHost h)
        {
            Assert.True(h.App.RunCommand("HoleColoring"));
            return Ui.Form<FrmHoleMain>();
        }

        [Fact]
        public void SettingAddsUpdatesMovesAndDeletesRules()
        {
            TestHost.Run(h =>
            {
                h.Write("p.SLDPRT", PART);
                h.Open("p.SLDPRT");
                FrmHoleMain f = Start(h);
                Ui.On<FrmHoleColoring>(d =>
                {
                    DataGridView grid = Ui.Get<DataGridView>(d, "dgvFilter");
                    Ui.Get<ComboBox>(d, "cmbType").SelectedValue = 1;
                    // The diameter bounds are entered reversed, 6 then 5; the rule left at the end
                    // shows they are stored as 5 to 6.
                    Ui.Get<NumericUpDown>(d, "numDia_s").Value = 6;
                    Ui.Get<NumericUpDown>(d, "numDia_e").Value = 5;
                    Ui.Get<NumericUpDown>(d, "numBoreDia_e").Value = 10;
                    Ui.Click(d, "btnAdd");
                    Ui.Answer(DialogResult.OK);     // 同じルールの追加は重複
                    Ui.Click(d, "btnAdd");
                    Ui.Get<ComboBox>(d, "cmbType").SelectedValue = 2;
                    // A type 2 rule with the same sizes is not a duplicate. Update sets its upper
                    // diameter to 8, and Up moves it to row 0.
                    Ui.Click(d, "btnAdd");
                    Ui.Get<NumericUpDown>(d, "numDia_e").Value = 8;
                    Ui.Click(d, "btnUpdate");
                    Ui.Click(d, "btnUp");
                    Assert.Equal(new object[] { 2, 8.0 }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[4].Value });
                    Ui.Click(d, "btnDown");
                    Ui.Get<NumericUpDown>(d, "numDia_e").Value = 9;
                    Ui.Click(d, "btnAdd");
                    // 末尾の行を削除すると前の行、選んだ先頭の行を削除すると次の行が選択され、編集欄とボタンが従う
                    Ui.Click(d, "btnDel");
                    // After the last row, the rule with 9, is deleted, row 1 is selected: the type
                    // 2 rule with 8. As the last row it can move up but not down.
                    Assert.Equal(new object[] { 1, 8m, true, false }, new object[] { grid.SelectedRows[0].Index,
                        Ui.Get<NumericUpDown>(d, "numDia_e").Value, Ui.Get<Button>(d, "btnUp").Enabled, Ui.Get<Button>(d, "btnDown").Enabled });
                    Ui.Click(d, "btnUp");
                    // Up puts the type 2 rule first, and deleting row 0 leaves only the type 1
                    // rule. Its values fill the editor, and both move buttons are off.
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    Ui.Click(d, "btnDel");
                    Assert.Equal(new object[] { 0, 1, 6m, false, false }, new object[] { grid.SelectedRows[0].Index, Ui.Get<ComboBox>(d, "cmbType").SelectedValue,
                        Ui.Get<NumericUpDown>(d, "numDia_e").Value, Ui.Get<Button>(d, "btnUp").Enabled, Ui.Get<Button>(d, "btnDown").Enabled });
                    d.Close();
                });
                Ui.Click(f, "btnSetting");
                // The single message is the refused duplicate add. The remaining rule keeps bore
                // upper 10, zero for untouched limits and the default colour #FF0000.
                Assert.Equal("名称の重複があります。", Ui.Messages.Single());
                DsHole.TFILTERRow rule = Ui.Get<DsHole>(f, "dsHole").TFILTER.Single();
                Assert.Equal(new object[] { 3, 1, 5.0, 6.0, 0.0, 10.0, 0.0, 0.0, "#FF0000" },
                    new object[] { rule.id, rule.Type_id, rule.Dia_s, rule.Dia_e, rule.BoreDia_s, rule.BoreDia_e, rule.BoreDepth_s, rule.BoreDepth_e, rule.Color });
                Assert.True(Ui.Get<Button>(f, "btnRun").Enabled);
            });
        }

        [Fact]
        public void RunColoursEachMatchedHoleWithTheFirstMatchingRule()
        {
            TestHost.Run(h =>
            {
                h.Write("p.SLDPRT", PART);
                ModelDoc2 part = h.Open("p.SLDPRT");
                // Rules in order: type 1 from 5 to 6 in red, any type 1 in blue, type 2 from 7 to
                // 6 in yellow with reversed bounds.
                SaveRules(Rule(1, 5, 6, "#FF0000"), Rule(1, null, null, "#0000FF"), Rule(2, 7, 6, "#FFFF00"));
                Ui.Click(Start(h), "btnRun");
                // CBORE-M5's 5.5 mm hole fits the first rule, so it becomes red.
                Assert.Equal(new[] { 1, 0, 0, 1, 1, 0.5, 0.4, 0, 0 }, (double[])((IFeature)((PartDoc)part).FeatureByName("CBORE-M5")).GetMaterialPropertyValues2(1, null));
                // CBORE-M8's 9 mm through diameter misses 5 to 6, so the next matching rule, blue,
                // applies.
                Assert.Equal(new double[] { 0, 0, 1 }, Rgb(part, "CBORE-M8"));
                // DRILL-6.6 falls in 6 to 7, so the reversed bounds still match.
                Assert.Equal(new double[] { 1, 1, 0 }, Rgb(part, "DRILL-6.6"));
                // DRILL-10 at 10 mm matches no rule and keeps its green.
                Assert.Equal(new double[] { 0, 1, 0 }, Rgb(part, "DRILL-10"));
                Assert.Equal(NONE, Rgb(part, "Boss-Extrude1"));
                Assert.True(part.GetSaveFlag());
                // Only the active configuration is coloured, so Alt shows no colour.
                part.ShowConfiguration2("Alt");
                Assert.Equal(NONE, Rgb(part, "CBORE-M5"));
            });
        }

        [Fact]
        public void DelRemovesTheColourOfMatchedHolesOnly()
        {
            TestHost.Run(h =>
            {
                // CBORE-M5 starts red in Default so that its removal can be seen.
                h.Write("p.SLDPRT", PART.Replace("<HoleWizard Type=\"10\"", "<Appearance Configuration=\"Default\" Values=\"1 0 0 1 1 0.5 0.4 0 0\"/><HoleWizard Type=\"10\""));
                ModelDoc2 part = h.Open("p.SLDPRT");
                SaveRules(Rule(1, null, null, "#0000FF"));
                Ui.Click(Start(h), "btnDel");
                Assert.Equal(NONE, Rgb(part, "CBORE-M5"));
                // DRILL-10 is type 2, outside the type 1 rule, so its green stays.
                Assert.Equal(new double[] { 0, 1, 0 }, Rgb(part, "DRILL-10"));
            });
        }

        [Fact]
        public void AutoColoursHolesAddedToTheActivePart()
        {
            TestHost.Run(h =>
            {
                const string HOLE = "<Feature Name=\"H\" Type=\"HoleWzd\"><HoleWizard Type=\"22\" Standard2=\"9\" HoleDiameter=\"0.005\"/></Feature>";
                h.Write("p.SLDPRT", PART);
                h.Write("q.SLDPRT", PART);
                SwPart p = (SwPart)h.Open("p.SLDPRT");
                // Every type 2 hole matches, and H is a 5 mm drill of that type.
                SaveRules(Rule(2, null, null, "#FF0000"));
                FrmHoleMain f = Start(h);
                // q is opened after the command starts, and a hole added to it while it is active
                // is still coloured.
                SwPart q = (SwPart)h.Open("q.SLDPRT");
                q.UserAddFeature(HOLE);
                Assert.Equal(new double[] { 1, 0, 0 }, Rgb(q, "H"));
                // Once q is closed, p is active again, and its new hole is coloured too.
                h.App.QuitDoc("q.SLDPRT");
                p.UserAddFeature(HOLE);
                Assert.Equal(new double[] { 1, 0, 0 }, Rgb(p, "H"));
                Ui.Get<CheckBox>(f, "cbAuto").Checked = false;
                p.UserAddFeature(HOLE.Replace("\"H\"", "\"H2\""));
                Assert.Equal(NONE, Rgb(p, "H2"));
            });
        }

        [Fact]
        public void CloseAndRunAgainRestoresRulesChecksAndSize()
        {
            TestHost.Run(h =>
            {
                h.Write("p.SLDPRT", PART);
                h.Open("p.SLDPRT");
                FrmHoleMain f = Start(h);
                // The rule is added straight to the form's data set, without the settings dialog.
                Ui.Get<DsHole>(f, "dsHole").TFILTER.Rows.Add(Rule(2, 1, 2, "#00FF00"));
                Ui.Get<CheckBox>(f, "cbAuto").Checked = false;
                Ui.Get<CheckBox>(f, "cbRebuild").Checked = true;
                f.Size = new System.Drawing.Size(260, 300);
                // The rules, check boxes and size set before btnClose come back on the next Start.
                Ui.Click(f, "btnClose");
                f = Start(h);
                Assert.Equal("#00FF00", Ui.Get<DsHole>(f, "dsHole").TFILTER.Single().Color);
                Assert.False(Ui.Get<CheckBox>(f, "cbAuto").Checked);
                Assert.True(Ui.Get<CheckBox>(f, "cbRebuild").Checked);
                Assert.Equal(new System.Drawing.Size(260, 300), f.Size);
            });
        }

        [Fact]
        public void MatchRuleMeasuresEachKindOfHoleByItsOwnSizes()
        {
            // Matching needs no window, so the host is used directly rather than through
            // TestHost.Run.
            using (TestHost h = new TestHost())
            {
                h.Write("p.SLDPRT", PART.Replace("</Part>", "<Feature Name=\"STD-1\" Type=\"HoleWzd\"><HoleWizard Type=\"22\" Standard2=\"1\" HoleDiameter=\"0.0055\"/></Feature>" +
                    "<Feature Name=\"DRILL-5.1\" Type=\"HoleWzd\"><HoleWizard Type=\"22\" Standard2=\"9\" HoleDiameter=\"0.0051\"/></Feature></Part>"));
                PartDoc part = (PartDoc)h.Open("p.SLDPRT");
                // Each rule is added to a fresh DsHole, and the row returned by Add is passed to
                // IsMatch for the named feature.
                System.Func<string, object[], bool> match = (name, rule) =>
                    new clsHoleTypeInfo((Feature)part.FeatureByName(name)).IsMatch((DsHole.TFILTERRow)new DsHole().TFILTER.Rows.Add(rule));
                Assert.True(match("CBORE-M8", Rule(1, 8, 10, "#000000")));                  // 貫通の穴径は ThruHoleDiameter
                Assert.True(match("DRILL-5.1", Rule(2, 4, 5.1, "#000000")));               // 範囲の端(5.100)を含む
                Assert.False(match("CBORE-M5", Rule(1, null, null, "#000000", 10, 12)));    // 座ぐり径が範囲外
                Assert.True(match("DRILL-6.6", Rule(2, 6, 7, "#000000", 10, 12)));         // 単純穴は座ぐりを見ない
                Assert.False(match("CBORE-M5", Rule(2, null, null, "#000000")));           // 種類が違う
                Assert.False(match("STD-1", Rule(2, null, null, "#000000")));               // 規格(Standard2)が 9 以外は対象外
                Assert.False(match("Boss-Extrude1", Rule(2, null, null, "#000000")));      // 穴でない
            }
        }

        [Fact]
        public void UpdateToADuplicateRuleIsRefused()
        {
            TestHost.Run(h =>
            {
                h.Write("p.SLDPRT", PART);
                h.Open("p.SLDPRT");
                // Two type 2 rules, 1 to 2 and 3 to 4, are loaded; Update acts on the first.
                SaveRules(Rule(2, 1, 2, "#FF0000"), Rule(2, 3, 4, "#0000FF"));
                FrmHoleMain f = Start(h);
                Ui.On<FrmHoleColoring>(d =>
                {
                    Ui.Get<NumericUpDown>(d, "numDia_s").Value = 3;
                    Ui.Get<NumericUpDown>(d, "numDia_e").Value = 4;
                    Ui.Answer(DialogResult.OK);
                    Ui.Click(d, "btnUpdate");   // 先頭のルールを2番目と同じにする
                    d.Close();
                });
                Ui.Click(f, "btnSetting");
                Assert.Equal("名称の重複があります。", Ui.Messages.Single());
                // The refused update leaves rule 1 at its old upper bound of 2.
                Assert.Equal(2.0, Ui.Get<DsHole>(f, "dsHole").TFILTER.FindByid(1).Dia_e);
            });
        }
    }
}
