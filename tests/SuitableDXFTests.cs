/*
 * Tests the SuitableDXF command, which writes the active drawing as a DXF file in its folder and
 * adds, on a layer named AdjustedCurve, sketch curves that the model edges do not already cover.
 * Convert picks a decimal-place entry in the dialog, runs the command and returns the single DXF
 * in the folder. Entities turns that file's ENTITIES section into short strings, so the tests
 * compare coordinates in millimetres.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.SuitableDXF;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class SuitableDXFTests
    {
        /// <summary>
        /// 1:2 のビューに、モデルエッジ(線3本、円弧、円)と、スケッチ(中心線、エッジと逆向きに重なる線、時計回りの円弧、円)
        /// </summary>
        private const string DRAWING = @"<Drawing><UserPreference Name='swUnitsLinearDecimalPlaces' Value='3'/><Sheet Scale='1:1'>
<View Name='View1' File='block.SLDPRT' Position='0.1234567 0.0765432' Scale='1:2' FocusLocked='true'>
  <Line Start='0 0 0' End='0.04 0 0'/><Line Start='0 0 0' End='0 0.02 0'/><Line Start='0 0.02 0' End='0.04 0.02 0'/>
  <Arc Center='0.04 0.01 0' Start='0.04 0 0' End='0.04 0.02 0'/><Circle Center='0.02 0.01 0' Radius='0.005'/>
  <Sketch><Line Start='-0.01 0.01' End='0.06 0.01' Style='3'/><Line Start='0.04 0' End='0 0'/>
    <Arc Center='0 0.01' Start='0 0.02' End='0 0' Direction='-1'/><Circle Center='0.02 0.01' Radius='0.008'/></Sketch>
</View></Sheet></Drawing>";

        /// <summary>
        /// ENTITIES の線・円弧・円を「種類 レイヤー 値...」で返す
        /// </summary>
        private static List<string> Entities(string path)
        {
            string[] l = File.ReadAllLines(path);
            List<List<string>> list = new List<List<string>>();
            // DXF stores pairs of group-code and value lines, so the loop steps two lines at a
            // time, starting just after the ENTITIES value.
            for (int i = Array.IndexOf(l, "ENTITIES") + 1; i + 1 < l.Length; i += 2)
            {
                // Group code 0 starts a new entity, and its value, the entity type, is kept first.
                if (l[i] == "  0")
                {
                    list.Add(new List<string>());
                }
                // Keeps the layer (8), start or centre (10, 20), end (11, 21), radius (40) and arc
                // angles (50, 51); Z values and other codes are dropped.
                if (new[] { "  0", "  8", " 10", " 20", " 11", " 21", " 40", " 50", " 51" }.Contains(l[i]))
                {
                    list.Last().Add(l[i + 1]);
                }
            }
            // Only lines, arcs and circles remain, so the counts cover drawn curves only.
            return list.Where(e => e[0] == "LINE" || e[0] == "ARC" || e[0] == "CIRCLE").Select(e => string.Join(" ", e)).ToList();
        }

        /// <summary>
        /// ダイアログで桁数を選んで変換し、出力された DXF を返す
        /// </summary>
        private static string Convert(TestHost h, int index)
        {
            Ui.On<SuitableDXFDialog>(f =>
            {
                // Index 2 is the third-decimal entry used by the first test.
                Ui.Get<ComboBox>(f, "cmbNumPos").SelectedIndex = index;
                Ui.Answer(DialogResult.OK);     // 処理終了
                Ui.Click(f, "btnChange");
            });
            Assert.True(h.App.RunCommand("SuitableDXF"));
            // Exactly one message, the end-of-process notice, must have been answered.
            Assert.Equal(new[] { Common.Message.END_PROCESS }, Ui.Messages);
            // Assert.Single both checks that one DXF was written and returns its path.
            return Assert.Single(Directory.GetFiles(h.Dir, "*.DXF"));
        }

        [Fact]
        public void RunAddsLackingCurvesAndRoundsDecimals()
        {
            TestHost.Run(h =>
            {
                h.Write("block.SLDDRW", DRAWING);
                // Both DXF preferences are set beforehand so that the end of the test can show the
                // command restores them.
                h.App.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion, 3);
                h.App.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption, 1);
                ModelDoc2 doc = h.Open("block.SLDDRW");
                string dxf = Convert(h, 2);     // 小数点第3位

                // The output name is the drawing name plus a 12-digit suffix.
                Assert.Matches(@"block_\d{12}\.DXF$", dxf);
                List<string> entities = Entities(dxf);
                // The sketch centreline runs from x −0.01 to 0.06 at y 0.01 in the 1:2 view placed
                // at 0.1234567, 0.0765432. Its start is therefore 0.1234567 − 0.005 = 0.1184567 m,
                // written as 118.457 mm. The clockwise sketch arc of radius 0.01 becomes a 5 mm
                // arc from 270° to 90°, and the 0.008 m circle becomes 4 mm.
                Assert.Equal(new[] { "LINE AdjustedCurve 118.457 81.543 153.457 81.543", "ARC AdjustedCurve 123.457 81.543 5 270 90", "CIRCLE AdjustedCurve 133.457 81.543 4" },
                    entities.Where(e => e.Contains("AdjustedCurve")));
                // The bottom model edge comes out on layer 0 with the same rounding. The reversed
                // sketch line over it is not added, which leaves 5 model curves plus 3 added ones.
                Assert.Contains("LINE 0 123.457 76.543 143.457 76.543", entities);
                Assert.Equal(8, entities.Count);
                // The drawing's own decimal places and the two DXF preferences are unchanged
                // afterwards.
                Assert.Equal(3, doc.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces));
                Assert.Equal(3, h.App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion));
                Assert.Equal(1, h.App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption));
            });
        }

        [Fact]
        public void RunOnUnsavedDrawingWarnsAndWritesNothing()
        {
            TestHost.Run(h =>
            {
                // Queues the dialog handler and runs the command once; f.Close ends the dialog
                // after the refusal so that RunCommand returns.
                Action run = () =>
                {
                    Ui.On<SuitableDXFDialog>(f =>
                    {
                        Ui.Answer(DialogResult.OK);
                        Ui.Click(f, "btnChange");
                        f.Close();
                    });
                    h.App.RunCommand("SuitableDXF");
                };
                h.App.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion, 3);
                h.App.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption, 1);
                // 一度も保存されていない図面
                h.App.NewDocument(h.Write("new.SLDDRW", DRAWING), 0, 0, 0);
                // A new document made from a template has no saved path, which gives the first
                // refusal.
                run();
                // 未保存の変更がある図面
                h.Write("block.SLDDRW", DRAWING);
                // Changing a document preference leaves the opened drawing with unsaved changes.
                h.Open("block.SLDDRW").SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swUnitsLinearDecimalPlaces, 2);
                run();
                // Both refusals report that the folder path could not be obtained.
                Assert.Equal(2, Ui.Messages.Count(m => m.StartsWith("フォルダのパスを取得出来ませんでした。")));
                Assert.Empty(Directory.GetFiles(h.Dir, "*.DXF"));
                // DXF の設定は変わらない
                Assert.Equal(3, h.App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfVersion));
                Assert.Equal(1, h.App.GetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfMultiSheetOption));
            });
        }

        [Fact]
        public void OutputAtFullScaleMultipliesBySheetScale()
        {
            TestHost.Run(h =>
            {
                // 1:2 のシート、DXF 出力の尺度 1:1: エクスポートも補う線も実寸(シートの2倍)
                h.Write("plate.SLDDRW", "<Drawing><Sheet Scale='1:2'><View Name='View1' Position='0.1 0.05'><Line Start='0 0 0' End='0.02 0 0'/>"
                    + "<Sketch><Line Start='0 0.01' End='0.02 0.01'/></Sketch></View></Sheet></Drawing>");
                // At full scale, sheet coordinates are doubled for the 1:2 sheet. The view at 0.1
                // m gives 200 mm, the 0.02 m edge ends at 240 mm, and the sketch line at y 0.06 m
                // gives 120 mm.
                h.App.SetUserPreferenceIntegerValue((int)swUserPreferenceIntegerValue_e.swDxfOutputNoScale, 1);
                h.Open("plate.SLDDRW");
                Assert.Equal(new[] { "LINE AdjustedCurve 200 120 240 120", "LINE 0 200 100 240 100" }, Entities(Convert(h, 7)));
            });
        }
    }
}
