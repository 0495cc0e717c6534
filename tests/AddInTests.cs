/*
 * Checks that the add-in registers exactly the six commands in KINDS, that each refuses to run
 * with no document open or with a document of another kind active, and that disconnecting removes
 * every command.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class AddInTests
    {
        /// <summary>
        /// コマンドと、そのフォームが扱うドキュメント
        /// </summary>
        private static readonly Dictionary<string, string> KINDS = new Dictionary<string, string>
        {
            { "DesignTableEditSupport", "p.SLDPRT" },
            { "DimensionInsert", "d.SLDDRW" },
            { "VirtualAssyVerify", "a.SLDASM" },
            { "HoleColoring", "p.SLDPRT" },
            { "RenameFiles", "a.SLDASM" },
            { "SuitableDXF", "d.SLDDRW" },
        };

        [Fact]
        public void CommandsRunOnlyOnTheDocumentKindTheirFormsUse()
        {
            using (TestHost h = new TestHost())
            {
                h.Write("p.SLDPRT", "<Part/>");
                h.Write("a.SLDASM", "<Assembly/>");
                h.Write("d.SLDDRW", "<Drawing/>");
                Assert.Equal(KINDS.Keys.OrderBy(k => k), h.App.CommandNames.OrderBy(k => k));
                Assert.All(KINDS.Keys, name => Assert.False(h.App.RunCommand(name)));
                // Opening a file makes it active, so the passes run with p, then d, then a active;
                // with d.SLDDRW open, DimensionInsert and SuitableDXF are skipped and the other
                // four must return false.
                foreach (string doc in KINDS.Values.Distinct())
                {
                    h.Open(doc);
                    Assert.All(KINDS.Where(k => k.Value != doc), k => Assert.False(h.App.RunCommand(k.Key)));
                }
                h.AddIn.DisconnectFromSW();
                Assert.Empty(h.App.CommandNames);
            }
        }
    }
}
