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

        private static readonly double[] NONE = { -1, -1, -1 };

        /// <summary>
        /// ルール(id, Type_id, Type_Name, Dia_s, Dia_e, BoreDia_s, BoreDia_e, BoreDepth_s, BoreDepth_e, Color)
        /// </summary>
        private static object[] Rule(int type, double? dia_s, double? dia_e, string color, double? boreDia_s = null, double? boreDia_e = null)
        {
            return new object[] { null, type, "", dia_s, dia_e, boreDia_s, boreDia_e, null, null, color };
        }

        /// <summary>
        /// 前回保存したルールとして HoleColoring.xml を書く
        /// </summary>
        private static void SaveRules(params object[][] rules)
        {
            DsHole ds = new DsHole();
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
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    h.Write("p.SLDPRT", PART);
                    h.Open("p.SLDPRT");
                    FrmHoleMain f = Start(h);
                    Ui.On<FrmHoleColoring>(d =>
                    {
                        DataGridView grid = Ui.Get<DataGridView>(d, "dgvFilter");
                        Ui.Get<ComboBox>(d, "cmbType").SelectedValue = 1;
                        Ui.Get<NumericUpDown>(d, "numDia_s").Value = 6;
                        Ui.Get<NumericUpDown>(d, "numDia_e").Value = 5;
                        Ui.Get<NumericUpDown>(d, "numBoreDia_e").Value = 10;
                        Ui.Click(d, "btnAdd");
                        Ui.Answer(DialogResult.OK);     // 同じルールの追加は重複
                        Ui.Click(d, "btnAdd");
                        Ui.Get<ComboBox>(d, "cmbType").SelectedValue = 2;
                        Ui.Click(d, "btnAdd");
                        Ui.Get<NumericUpDown>(d, "numDia_e").Value = 8;
                        Ui.Click(d, "btnUpdate");
                        Ui.Click(d, "btnUp");
                        Assert.Equal(new object[] { 2, 8.0 }, new[] { grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[4].Value });
                        Ui.Click(d, "btnDown");
                        Ui.Click(d, "btnDel");
                        d.Close();
                    });
                    Ui.Click(f, "btnSetting");
                    Assert.Equal("名称の重複があります。", Ui.Messages.Single());
                    DsHole.TFILTERRow rule = Ui.Get<DsHole>(f, "dsHole").TFILTER.Single();
                    Assert.Equal(new object[] { 1, 1, 5.0, 6.0, 0.0, 10.0, 0.0, 0.0, "#FF0000" },
                        new object[] { rule.id, rule.Type_id, rule.Dia_s, rule.Dia_e, rule.BoreDia_s, rule.BoreDia_e, rule.BoreDepth_s, rule.BoreDepth_e, rule.Color });
                    Assert.True(Ui.Get<Button>(f, "btnRun").Enabled);
                }
            });
        }
    }
}
