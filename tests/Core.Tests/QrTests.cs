/*
 * Runs the QR import end to end. Each test builds JSON text for a pair of instruments with HiSide
 * 0 and 1 and hands it to the shared SrcfProcessor. It then checks what was merged into the
 * configuration table, the program list and the settings. Each test sets ARCDatabase.Brand first,
 * because the brand check compares the scanned brand code with this process-wide value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ARC.Core;
using Xunit;

namespace Core.Tests
{
    public class QrTests
    {
        static string Instrument(int side, int brand, bool sideLook, int programs, string slots)
        {
            // AppType is computed before concatenation as side + 3, so the two records carry 3 and
            // 4. They also differ in side, name, side-look flag and program count.
            return "{\"HiSide\":" + side + ",\"BrandCode\":" + brand + ",\"PricePoint\":700,\"AppType\":" + (side + 3)
                + ",\"SideLookAvailable\":" + sideLook.ToString().ToLower() + ",\"NumberActivePrograms\":" + programs
                + ",\"HiName\":\"HI" + side + "\",\"ProgramSlotConfig\":[" + slots + "]}";
        }

        static string Pair(int brand)
        {
            // The two sides list different slot codings, and only side 1 marks a tinnitus masker.
            // The assertions therefore show how the two slot lists combine into one program list.
            return "[" + Instrument(0, brand, false, 2, "{\"CodingHpNames\":1},{\"CodingHpNames\":0},{\"CodingHpNames\":2}")
                + "," + Instrument(1, brand, true, 3, "{\"CodingHpNames\":1},{\"CodingHpNames\":0},{\"CodingHpNames\":0,\"TinitusMasker\":true}") + "]";
        }

        [Fact]
        public async Task QrCodeIsParsedMergedAndWrittenAsProgramsAndConfig()
        {
            ARCDatabase.Brand = EnumBrandCode.Evvidor;
            // Parsing and writing are separate calls. WriteParsedQR is what fills the
            // configuration and program tables read below.
            await SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Evvidor));
            SrcfProcessor.Instance.WriteParsedQR();

            // Single asserts that exactly one merged configuration row exists. Its values mix the
            // sides: HiSide, side look and program count are side 1's, while HiName is side 0's.
            var config = SmartRelayConfigurationManager.GetAllSRCF().Single();
            Assert.Equal(1, config.HiSide);
            Assert.Equal(34, config.AppType);
            Assert.True(config.SideLookAvailable);
            Assert.Equal(3, config.NumberActivePrograms);
            Assert.Equal("HI0", config.HiName);

            var programs = ProgramManager.GetPrograms();
            Assert.Equal(new[] { "1", "2" }, programs.Select(p => p.Name));
            Assert.Equal(new[] { 1, 2 }, programs.Select(p => p.CodingHpNames));
            Assert.True(programs[1].TinitusMasker);
            Assert.Equal(2, ConfigurationManager.Instance.NumberOfPrograms);
            Assert.Equal(EnumBrandCode.Evvidor, ConfigurationManager.Instance.ScannedBrandCode);
        }

        [Fact]
        public async Task QrCodeOfAnotherBrandIsRefusedUnlessTheSubBrandRulesAllowIt()
        {
            ARCDatabase.Brand = EnumBrandCode.Siemens;
            await Assert.ThrowsAsync<BrandMismatchException>(() => SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Evvidor)));
            // A refused code still records its brand, so ScannedBrandCode holds the scanned brand
            // even though the parse threw.
            Assert.Equal(EnumBrandCode.Evvidor, ConfigurationManager.Instance.ScannedBrandCode);

            ARCDatabase.Brand = EnumBrandCode.Evvidor;
            // With the database brand fixed, the sub-brand setting decides which other brand codes
            // are accepted. Under Amore, Evvidor_Tek passes and Midanex is refused; under Evvidor,
            // Midanex passes and Hansaton is refused.
            ConfigurationManager.Instance.ConnexsubBrands = EnumBrandCode.Amore;
            await SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Evvidor_Tek));
            await Assert.ThrowsAsync<BrandMismatchException>(() => SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Midanex)));

            ConfigurationManager.Instance.ConnexsubBrands = EnumBrandCode.Evvidor;
            await SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Midanex));
            await Assert.ThrowsAsync<BrandMismatchException>(() => SrcfProcessor.Instance.ParseQRStringAsync(Pair((int)EnumBrandCode.Hansaton)));
        }

        [Fact]
        public async Task UnreadableQrTextIsRefused()
        {
            // Text that is not a code fails with FormatException, not with the brand exception.
            await Assert.ThrowsAsync<FormatException>(() => SrcfProcessor.Instance.ParseQRStringAsync("not a code"));
        }
    }
}
