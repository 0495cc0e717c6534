/*
 * Runs the dimension-insert command on a drawing view. Selecting a sketch line makes the command
 * find the straight model edges that the line crosses at right angles in the view. A click then
 * places linear dimensions between neighbouring crossed edges. Start waits until the selection
 * filter is reduced to 10, and Pick selects a line and waits for the position form. Results are
 * read from the XML the TestHost saves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BRIVIMEX.ES.SWAT.DimensionInsert;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class DimensionInsertTests
    {
        /// <summary>
        /// 正面の 1:2 のビュー: 縦のエッジ x=0.04, 0, 0.01(この順)と下の横のエッジ。
        /// スケッチ: 3本と交わる右から左への線 Line1, Line2、1本だけと交わる Short、交わらない None、円弧 Arc1
        /// </summary>
        private const string DRAWING = @"<Drawing><Sheet><View Name='View1' File='block.SLDPRT' Position='0.12 0.08' Scale='1:2'>
  <Line Start='0.04 0 0' End='0.04 0.02 0'/><Line Start='0 0 0' End='0 0.02 0'/><Line Start='0.01 0 0' End='0.01 0.02 0'/><Line Start='0 0 0' End='0.04 0 0'/>
  <Sketch><Line Name='Line1' Start='0.05 0.01' End='-0.01 0.01'/><Line Name='Line2' Start='0.05 0.015' End='-0.01 0.015'/>
    <Line Name='Short' Start='0.005 0.01' End='0.02 0.01'/><Line Name='None' Start='0.015 0.01' End='0.03 0.01'/><Arc Name='Arc1' Center='0 0.01' Start='0 0.02' End='0 0'/></Sketch>
</View></Sheet></Drawing>";

        /// <summary>
        /// コマンドを実行し、選択を待ち始める(選択フィルターがスケッチ要素だけになる)まで待つ
        /// </summary>
        private static SwDocument Start(TestHost h, string xml)
        {
            h.Write("block.SLDDRW", xml);
            SwDocument doc = (SwDocument)h.Open("block.SLDDRW");
            Assert.True(h.App.RunCommand("DimensionInsert"));
            // Comparing the whole array also shows that the user's own filters are no longer
            // active.
            Ui.WaitFor(() => h.App.GetSelectionFilters() is int[] f && f.SequenceEqual(new[] { 10 }));
            return doc;
        }

        /// <summary>
        /// 補助線を選択し、寸法の位置を決めるフォームが出るまで待つ
        /// </summary>
        private static FrmInsertPos Pick(SwDocument doc, string line)
        {
            doc.UserSelect(line, false);
            // The placing click needs the form's swMouse handler as well, so waiting for the form
            // alone is not enough.
            Ui.WaitFor(() => Ui.Form<FrmInsertPos>() != null && Ui.Get<Mouse>(Ui.Form<FrmInsertPos>(), "swMouse") != null);
            return Ui.Form<FrmInsertPos>();
        }

        /// <summary>
        /// 保存した図面のビューの寸法「値 位置」と、スケッチ要素の名前
        /// </summary>
        private static List<string> Dimensions(XElement drawing)
        {
            // Values are rounded to 9 digits and printed with the invariant culture, so floating
            // error and locale do not change the strings.
            return drawing.Descendants("Dimension").Select(d => Math.Round((double)d.Attribute("Value"), 9).ToString(CultureInfo.InvariantCulture) + " " + d.Attribute("Position").Value).ToList();
        }

        private static List<string> SketchNames(XElement drawing)
        {
            return drawing.Descendants("Sketch").Elements().Select(e => (string)e.Attribute("Name")).ToList();
        }

        [Fact]
        public void ClickInsertsDimensionsBetweenCrossedEdgesInLineOrder()
        {
            TestHost.Run(h =>
            {
                SwDocument doc = Start(h, DRAWING);
                Pick(doc, "Line1");
                Ui.Answer(DialogResult.OK);     // 追加完了
                // Line1 runs from x 0.05 to -0.01 and crosses the vertical edges at 0.04, 0.01 and
                // 0. Neighbouring pairs give 0.03 and 0.01, both placed at the click point 0.2
                // 0.1. The bottom edge is parallel to the line and not counted.
                doc.UserClick(0.2, 0.1);
                Assert.Equal(new[] { "寸法補助線の追加が完了しました。" }, Ui.Messages);
                // 線の始点に近い順(x=0.04, 0.01, 0)の隣り合う2本ずつ
                Assert.Equal(new[] { "0.03 0.2 0.1", "0.01 0.2 0.1" }, Dimensions(TestHost.Save(doc)));
                Assert.DoesNotContain("Line1", SketchNames(TestHost.Save(doc)));

                // 「削除する」を外すと補助線は残る
                Ui.Get<CheckBox>(Ui.Form<FrmMain>(), "chbDelete").Checked = false;
                Pick(doc, "Line2");
                Ui.Answer(DialogResult.OK);
                doc.UserClick(0.15, 0.12);
                XElement saved = TestHost.Save(doc);
                Assert.Equal(4, Dimensions(saved).Count);
                Assert.Contains("Line2", SketchNames(saved));
            });
        }

        [Fact]
        public void LinesCrossingFewerThanTwoEdgesAndOtherSelectionsAreRefused()
        {
            TestHost.Run(h =>
            {
                SwDocument doc = Start(h, DRAWING);
                // Short crosses only the edge at x 0.01, None crosses none, and Arc1 is not a
                // line. Each refusal adds one message in this order, and no position form opens.
                foreach (string name in new[] { "Short", "None", "Arc1" })
                {
                    Ui.Answer(DialogResult.OK);
                    doc.UserSelect(name, false);
                }
                Assert.Equal(new[] { "中心線が短すぎるため、寸法補助線を追加することが出来ません。\n",
                    "寸法補助線の位置を決定するために削除された中心線が見つかりませんでした。", "削除した寸法補助線は一つのみです。" }, Ui.Messages);
                Assert.Null(Ui.Form<FrmInsertPos>());
                Assert.Empty(Dimensions(TestHost.Save(doc)));
            });
        }

        [Fact]
        public void EndRestoresUserFiltersAndFinishesCommand()
        {
            TestHost.Run(h =>
            {
                // The user's filters 1 and 2 are set before the command starts, so their
                // restoration can be checked at the end.
                h.App.SetSelectionFilters(new[] { 1, 2 }, true);
                SwDocument doc = Start(h, DRAWING);
                // 位置を決めずに終了: 寸法は入らず、補助線も残り、また選択を待つ
                Ui.Click(Pick(doc, "Line1"), "btnEnd");
                Assert.True(Ui.Form<FrmMain>().Visible);
                Assert.Equal(new[] { 10 }, h.App.GetSelectionFilters());

                // Ending the main form restores the user's filters and finishes the command.
                Ui.Click(Ui.Form<FrmMain>(), "btnEnd");
                Assert.Null(Ui.Form<FrmMain>());
                Assert.Equal(new[] { 1, 2 }, h.App.GetSelectionFilters());
                Assert.Empty(h.RunningCommands);
                XElement saved = TestHost.Save(doc);
                Assert.Empty(Dimensions(saved));
                Assert.Contains("Line1", SketchNames(saved));
            });
        }

        [Fact]
        public void OnlyStraightEdgesPerpendicularInTheViewAndCrossedCount()
        {
            TestHost.Run(h =>
            {
                // 上面のビュー(モデルの z がビューの -y): z 方向のエッジ x=0 だけが線に垂直で交わる。
                // 斜めの線、線と交わる円弧、線の端より先の z 方向のエッジは数えない(1本だけなので短すぎる)
                SwDocument doc = Start(h, @"<Drawing><Sheet><View Name='Top' Position='0.1 0.1' Orientation='1 0 0 0 0 -1 0 1 0'>
  <Line Start='0 0 0' End='0 0 -0.02'/><Line Start='0.01 0 0' End='0.02 0 -0.02'/><Line Start='0.08 0 0' End='0.08 0 -0.02'/>
  <Arc Center='0.045 0 -0.01' Start='0.045 0 0' End='0.045 0 -0.02' Normal='0 1 0'/>
  <Sketch><Line Name='Line1' Start='-0.01 0.01' End='0.06 0.01'/></Sketch></View></Sheet></Drawing>");
                Ui.Answer(DialogResult.OK);
                doc.UserSelect("Line1", false);
                Assert.Equal(new[] { "中心線が短すぎるため、寸法補助線を追加することが出来ません。\n" }, Ui.Messages);
            });
        }
    }
}
