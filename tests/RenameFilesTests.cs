using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.RenameFiles;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class RenameFilesTests
    {
        private const string PART = "<Part><Configuration Name=\"Default\"/></Part>";

        /// <summary>
        /// 下位アセンブリと2つのフォルダの部品を持つアセンブリ
        /// </summary>
        private static void WriteAssembly(TestHost h)
        {
            h.Write("A/partA.SLDPRT", PART);
            h.Write("B/partB.SLDPRT", PART);
            h.Write("A/partC.SLDPRT", PART);
            h.Write("sub.SLDASM", "<Assembly><Component Name=\"partA-2\" File=\"A/partA.SLDPRT\"/><Component Name=\"partC-1\" File=\"A/partC.SLDPRT\"/></Assembly>");
            h.Write("top.SLDASM", "<Assembly><Component Name=\"sub-1\" File=\"sub.SLDASM\"/><Component Name=\"partA-1\" File=\"A/partA.SLDPRT\"/><Component Name=\"partB-1\" File=\"B/partB.SLDPRT\"/></Assembly>");
        }

        private static DataGridViewRow Row(FrmFiles f, string fileName)
        {
            return Ui.Get<DataGridView>(f, "dgvList").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == fileName);
        }

        [Fact]
        public void RunRenamesPartFilesAndRepointsAssemblies()
        {
            Ui.Run(() =>
            {
                using (TestHost h = new TestHost())
                {
                    WriteAssembly(h);
                    h.Open("top.SLDASM");
                    Ui.On<FrmFiles>(f =>
                    {
                        Assert.Equal(3, Ui.Get<DataGridView>(f, "dgvList").Rows.Count);
                        Row(f, "partA.SLDPRT").Cells[3].Value = "partA2.SLDPRT";
                        Ui.Answer(DialogResult.OK);     // 下位アセンブリも変更
                        Ui.Answer(DialogResult.OK);     // 対象を閉じて実行
                        Ui.Answer(DialogResult.OK);     // 完了
                        Ui.Click(f, "btnRun");
                        f.Close();
                    });
                    Assert.True(h.App.RunCommand("RenameFiles"));
                    Assert.True(File.Exists(Path.Combine(h.Dir, "A/partA2.SLDPRT")));
                    Assert.False(File.Exists(Path.Combine(h.Dir, "A/partA.SLDPRT")));
                }
            });
        }
    }
}
