/*
 * Checks the settings store, program generation and pairing table against the shared database and
 * singletons. Settings written through ConfigurationManager must show up in the single
 * ApplicationConfiguration row when it is read over a separate SQLite connection.
 * HIProgramGenerator must build or replace the program list and update the program and masker
 * settings. The pairing tables must each list sixteen channels.
 */
using System.Collections.Generic;
using System.Linq;
using ARC.Core;
using Common.Core;
using SQLite;
using Xunit;

namespace Core.Tests
{
    public class SettingsAndProgramTests
    {
        [Fact]
        public void SettingsAreStoredAndReadBackThroughANewConnection()
        {
            var settings = ConfigurationManager.Instance;
            // The defaults are entries of the constant tables: index 9 of the frequency array and
            // index 1 of the gain array.
            Assert.Equal(Constants.FrequencyArray[9], settings.BaseFrequency);
            Assert.Equal(Constants.GainArray[1], settings.Gain);

            settings.Language = "de";
            settings.IsHaveTinnitusMasker = true;
            settings.PairingAdress = 0x13;
            settings.ConnexsubBrands = EnumBrandCode.Amore;

            // A separate connection shows that each setter wrote its value to the database file,
            // not only to the in-memory singleton.
            using (var connection = new SQLiteConnection(ARCDatabase.DbPath))
            {
                var row = connection.Table<ApplicationConfiguration>().First();
                Assert.Equal("de", row.Language);
                Assert.True(row.IsHaveTinnitus);
                Assert.Equal(0x13, row.PairingAdress);
                Assert.Equal(EnumBrandCode.Amore, row.ConnexsubBrands);
                // Only one configuration row may exist, so successive setters update that row
                // instead of adding new ones.
                Assert.Equal(1, connection.Table<ApplicationConfiguration>().Count());
            }
        }

        [Fact]
        public void ManualSetupCreatesNumberedProgramsWithTheTinnitusSlots()
        {
            // Requests three programs with slot index 1 as a tinnitus masker. Programs are named
            // by their one-based position, except the masker slot. Only the first program is
            // selected, and NoOfTinnitusMasker stores the masker's one-based position as text, so
            // index 1 gives "2".
            new HIProgramGenerator().CreateProgramList(3, new List<object> { 1 });

            var programs = ProgramManager.GetPrograms();
            Assert.Equal(new[] { "1", "Tinnitus", "3" }, programs.Select(p => p.Name));
            Assert.Equal(new[] { true, false, false }, programs.Select(p => p.IsSelected));
            Assert.True(programs[1].TinitusMasker);
            Assert.All(programs, p => Assert.Equal(7, p.VCValue));
            Assert.Equal(3, ConfigurationManager.Instance.NumberOfPrograms);
            Assert.Equal("2", ConfigurationManager.Instance.NoOfTinnitusMasker);
            Assert.True(ConfigurationManager.Instance.IsHaveTinnitusMasker);
            Assert.Equal(1, ConfigurationManager.Instance.ActiveProgramNo);

            // Without a count, one default program replaces the earlier list and the masker flags
            // are cleared.
            new HIProgramGenerator().CreateProgramList(0, new List<object>());
            Assert.Equal(new[] { "1" }, ProgramManager.GetPrograms().Select(p => p.Name));
            Assert.False(ConfigurationManager.Instance.IsHaveTinnitusMasker);
        }

        [Fact]
        public void PairingTableHoldsSixteenChannelsWithABaseAddressPerBrand()
        {
            var table = PairingManager.PairingAdressList;

            Assert.Equal(16, table.Count);
            var channel3 = table[3];
            // For channel 3, each brand column has its own high nibble with 3 in the low nibble;
            // for example 0x13 is 0x10 plus channel 3.
            Assert.Equal(new byte[] { 0x03, 0x13, 0x33, 0x43, 0x53, 0x63, 0x73, 0x83, 0x93, 0xB3 },
                new[] { channel3.SiemensPairingAdress, channel3.EvvidorPairingAdress, channel3.AudioPairingAdress,
                        channel3.SiemensPairingAdressMf, channel3.ZenveDorLimitedPairingAdress, channel3.TallarixPairingAdressMf,
                        channel3.DradeDorPairingAdress, channel3.SyleVoPairingAdress, channel3.TelririaPairingAdress,
                        channel3.SyleVoPairingAdressMf });
            // The utility's address list must have the same sixteen entries as the table.
            Assert.Equal(16, PairingManagerUtilities.GetPairingAdresses().Count);
        }
    }
}
