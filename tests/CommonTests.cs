/*
 * Exercises the shared helpers: the INI reader and writer on a new file, the vault check against a
 * vault location registered under the local-machine PDM database key, and angle conversion between
 * degrees and radians in both directions.
 */
using System.IO;
using BRIVIMEX.ES.SWAT.Common;
using Microsoft.Win32;
using Xunit;

namespace BRIVIMEX.ES.SWAT.Tests
{
    public class CommonTests
    {
        [Fact]
        public void IniFileKeepsValuesBySectionAndReportsMissingOnesAsError()
        {
            // A GUID-named folder with a Japanese-named subfolder gives a fresh path with
            // non-ASCII characters, so the INI file does not exist before the first read.
            string dir = Path.Combine(Path.GetTempPath(), "swat-ini-" + System.Guid.NewGuid().ToString("N"), "設定");
            Directory.CreateDirectory(dir);
            string ini = Path.Combine(dir, "テスト.ini");
            Assert.Equal("Error", Utility.GetIniFileString("TARGET", "AsmFile", ini));

            Utility.SetIniFileString("TARGET", "AsmFile", @"C:\図面\組立.SLDASM", ini);
            Utility.SetIniFileString("SIZE", "WIDTH", "300", ini);
            Utility.SetIniFileString("TARGET", "Other", "1", ini);
            // The lower-case section and key overwrite the TARGET/AsmFile entry, as the read and
            // the file contents below show: matching ignores case, and the first spelling is kept
            // in the file.
            Utility.SetIniFileString("target", "asmfile", "更新", ini);

            Assert.Equal("更新", Utility.GetIniFileString("TARGET", "AsmFile", ini));
            Assert.Equal("1", Utility.GetIniFileString("TARGET", "Other", ini));
            Assert.Equal("300", Utility.GetIniFileString("SIZE", "WIDTH", ini));
            Assert.Equal("Error", Utility.GetIniFileString("SIZE", "HEIGHT", ini));
            Assert.Equal(new[] { "[TARGET]", "AsmFile=更新", "Other=1", "[SIZE]", "WIDTH=300" }, File.ReadAllLines(ini));
        }

        [Fact]
        public void VaultIsDecidedByTheRegisteredVaultViews()
        {
            string vault = Path.Combine(Path.GetTempPath(), "swat-vault");
            string key = @"SOFTWARE\SolidWorks\Applications\PDMWorks Enterprise\Databases\SwatTestVault";
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
            {
                k.SetValue("Location", vault);
            }
            try
            {
                Assert.True(Utility.IsInVault(Path.Combine(vault, "A", "part.SLDPRT")));
                // The vault path followed by "2" starts with the same characters but names another
                // folder, so it must not count as inside the vault.
                Assert.False(Utility.IsInVault(vault + "2" + Path.DirectorySeparatorChar + "part.SLDPRT"));
                Assert.False(Utility.IsInVault(""));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key);
            }
        }

        [Fact]
        public void AngleConversionBetweenDegreesAndRadiansIsReversible()
        {
            double deg, rad;
            InputCheck.DataConvertAngleForStr((int)InputCheck.ValueUnit.Rad, "90", (int)InputCheck.ValueUnit.Deg, out rad);
            Assert.Equal(System.Math.PI / 2, rad, 12);
            InputCheck.DataConvertAngle((int)InputCheck.ConvAngleKind.RadToDegValue, rad, (int)InputCheck.ValueUnit.Rad, out deg);
            Assert.Equal(90, deg, 12);
            InputCheck.DataConvertAngleForStr((int)InputCheck.ValueUnit.DegMin, "45", (int)InputCheck.ValueUnit.Deg, out deg);
            Assert.Equal(45, deg);
            // Non-numeric text makes the conversion return false.
            Assert.False(InputCheck.DataConvertAngleForStr(1, "abc", 4, out deg));
        }
    }
}
