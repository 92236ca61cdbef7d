// Stand-in for the QR configuration parser of the fitting software (not public, no package). It
// reads the plain QR text format documented in the README: a JSON array with one object per
// hearing instrument, each holding the AppSmartRelayConfigDto members and its ProgramSlotConfig
// slots. Text it can't read throws.
using System;
using System.Collections.Generic;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;
using Newtonsoft.Json;

namespace DORVINIX.SAT.FittingApps.FitAppBase
{
    public class QrCodeConfigManager
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MissingMemberHandling = MissingMemberHandling.Error
        };

        public IList<AppSmartRelayConfigDto> TransformStringToAppConfig(string qrString)
        {
            if (string.IsNullOrWhiteSpace(qrString))
                throw new FormatException("Empty QR code.");

            List<AppSmartRelayConfigDto> instruments;
            try
            {
                instruments = JsonConvert.DeserializeObject<List<AppSmartRelayConfigDto>>(qrString, Settings);
            }
            catch (JsonException ex)
            {
                throw new FormatException("Unreadable QR code.", ex);
            }

            if (instruments == null || instruments.Count == 0)
                throw new FormatException("The QR code holds no hearing instrument.");
            foreach (var instrument in instruments)
            {
                if (instrument == null)
                    throw new FormatException("The QR code holds an empty hearing instrument.");
                if (instrument.ProgramSlotConfig == null)
                    instrument.ProgramSlotConfig = new List<ProgramSlotConfigDto>();
            }
            return instruments;
        }
    }
}
