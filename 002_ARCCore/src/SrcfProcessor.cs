/*
 * Turns a scanned QR string into one stored relay configuration and one list of hearing-instrument
 * programs. ParseQRStringAsync runs on a worker thread: it parses the string into per-side
 * records, merges left and right into one configuration, checks that configuration's brand against
 * the database brand, and then merges the two program lists. The results stay in two instance
 * fields until WriteParsedQR fills in default program values, replaces all stored configuration
 * and program rows, and saves the new ones. WriteParsedQR therefore depends on an earlier,
 * completed parse on the same shared instance. When the sides are merged, a flag ends up true if
 * either side has it set, and a size or count takes the larger value.
 */
using System.Threading.Tasks;
using Autofac;
using Common.Core;
using DORVINIX.SAT.FittingApps.FitAppBase;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ARC.Core
{
    public class SrcfProcessor
    {
        /// <summary>
        /// Created on the first read of Instance and then reused, so the parsed state below carries
        /// over from the parse call to the write call.
        /// </summary>
        private static SrcfProcessor _instance;

        /// <summary>
        /// Merged configuration from the last parse. It is written before the brand check, so after
        /// a mismatch it holds the rejected configuration.
        /// </summary>
        private SmartRelayConfig srcfData;
        /// <summary>
        /// Merged, filtered program list from the last parse. It stays null when the brand check
        /// throws or when neither side had programs.
        /// </summary>
        private IList<HIProgram> hiProgramList;

        #region //Public Data Members//

        public static SrcfProcessor Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new SrcfProcessor();
                }
                return _instance;
            }
        }

        #endregion

        #region //Public Methods//        

        /// <summary>
        /// Parsing, merging and the brand check all run inside Task.Run. Any exception, including
        /// BrandMismatchException, reaches the caller through the await and is rethrown unchanged.
        /// </summary>
        public async Task ParseQRStringAsync(string qrString)
        {
            try
            {
                await Task.Run(() =>
                {

                    // Each parsed entry describes one side of the fitting and carries its own
                    // program slots.
                    var parsedQrData = ParseQrString(qrString);
                    var srcfList = ExtractSmartRelayConfig(parsedQrData);
                    IList<HIProgram> hiProgramLeft = null;
                    IList<HIProgram> hiProgramRight = null;
                    ExtractHiPrograms(parsedQrData, out hiProgramLeft, out hiProgramRight);
                    // The fields are cleared so that results from an earlier scan cannot be
                    // written along with this one.
                    srcfData = null;
                    hiProgramList = null;

                    srcfData = MergeSmartRelayConfiguration(srcfList);

                    // The scanned brand is recorded before the check, so it is kept even when the
                    // check below throws.
                    ConfigurationManager.Instance.ScannedBrandCode = (EnumBrandCode)srcfData.BrandCode;

                    // Codes whose brand differs from the database brand are accepted only when the
                    // database brand is Evvidor. Then Evvidor, Amore and Evvidor_Tek are
                    // allowed, and Midanex is allowed only when ConnexsubBrands is also Evvidor.
                    // Every other mismatch throws BrandMismatchException.
                    if (!(ARCDatabase.Brand == (EnumBrandCode)srcfData.BrandCode))
                    {
                        if (EnumBrandCode.Evvidor == ARCDatabase.Brand)
                        {
                            if (EnumBrandCode.Evvidor == ConfigurationManager.Instance.ConnexsubBrands)
                            {
                                if (((int)EnumBrandCode.Evvidor != srcfData.BrandCode)
                                  && ((int)EnumBrandCode.Amore != srcfData.BrandCode)
                                  && ((int)EnumBrandCode.Evvidor_Tek != srcfData.BrandCode)
                                  && ((int)EnumBrandCode.Midanex != srcfData.BrandCode))
                                {
                                    throw new BrandMismatchException("Brand Mismatch");
                                }                                
                            }
                            else
                            {
                                // Example: if the database brand is Evvidor, the code's brand is
                                // Midanex and ConnexsubBrands is not Evvidor, none of the three
                                // allowed codes match and the exception is thrown.
                                if (((int)EnumBrandCode.Evvidor != srcfData.BrandCode)
                                   && ((int)EnumBrandCode.Amore != srcfData.BrandCode)
                                   && ((int)EnumBrandCode.Evvidor_Tek != srcfData.BrandCode))
                                {
                                    throw new BrandMismatchException("Brand Mismatch");
                                }                                
                            }
                        }
                        else
                        {
                            throw new BrandMismatchException("Brand Mismatch");
                        }
                    }

                    // This runs only after the brand check passes, which leaves hiProgramList null
                    // for a rejected code.
                    hiProgramList = MergedHIProgramList(hiProgramLeft, hiProgramRight);

                });
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Call this only after ParseQRStringAsync has completed, because it reads the fields that
        /// method fills. When hiProgramList is null, the defaults step is skipped, but the stored
        /// rows are still deleted and the save calls still run.
        /// </summary>
        public void WriteParsedQR()
        {
            if (null != hiProgramList)
            {
                // The string is reset first because FillKnownHiData appends a program number to it
                // for each masker program.
                ConfigurationManager.Instance.NoOfTinnitusMasker = string.Empty;

                for (int hiProgramIndex = 0; hiProgramIndex < hiProgramList.Count; hiProgramIndex++)
                {
                    // Program numbers follow list positions, which already exclude slots that were
                    // dropped during the merge.
                    hiProgramList[hiProgramIndex] = FillKnownHiData(hiProgramList[hiProgramIndex], hiProgramIndex);
                }
                ConfigurationManager.Instance.IsNumberOfProgramsKnown = true;

                // The count is taken after merging, so it counts only slots with a nonzero
                // CodingHpNames.
                ConfigurationManager.Instance.NumberOfPrograms = hiProgramList.Count;

                /* Make 1st program active as default */
                ConfigurationManager.Instance.ActiveProgramNo = 1;
            }            

            // All existing rows are deleted before saving, so the store afterwards holds only the
            // configuration and programs from this scan.
            SmartRelayConfigurationManager.DeleteAllSRCF();
            ProgramManager.DeleteAll();
            SmartRelayConfigurationManager.SaveSRCF(srcfData);
            ProgramManager.SavePrograms(hiProgramList);                         
        }

        #endregion // Public Methods

        #region //Private Methods//

        /// <summary>
        /// A new QrCodeConfigManager is created on every call. The method returns one entry per
        /// side found in the string.
        /// </summary>
        private IList<AppSmartRelayConfigDto> ParseQrString(string qrString)
        {
            var qrCodeConfigManager = new QrCodeConfigManager();

            return qrCodeConfigManager.TransformStringToAppConfig(qrString);
        }

        /// <summary>
        /// Builds one SmartRelayConfig per parsed entry in the same order, copying the DTO fields
        /// one for one. ID is set to 0 on every record.
        /// </summary>
        private IList<SmartRelayConfig> ExtractSmartRelayConfig(IList<AppSmartRelayConfigDto> parsedQrData)
        {
            IList<SmartRelayConfig> srcfList = new List<SmartRelayConfig>();
            foreach (var qrData in parsedQrData)
            {
                SmartRelayConfig srcf = new SmartRelayConfig();
                srcf.ID = 0;
                srcf.Checksum = qrData.Checksum;
                srcf.PricePoint = qrData.PricePoint;
                srcf.Platform = qrData.Platform;
                srcf.HiSide = qrData.HiSide;
                srcf.AppType = qrData.AppType;
                srcf.MinorVersion = qrData.MinorVersion;
                srcf.MajorVersion = qrData.MajorVersion;
                srcf.RegCount = qrData.RegCount;
                srcf.BrandCode = qrData.BrandCode;
                srcf.BrandNeutral = qrData.BrandNeutral;
                srcf.FirmwareMajorVersion = qrData.FirmwareMajorVersion;
                srcf.FirmwareMinorVersion = qrData.FirmwareMinorVersion;
                srcf.SmartPairing = qrData.SmartPairing;
                srcf.UseArc = qrData.UseArc;
                srcf.Binaural = qrData.Binaural;
                srcf.NumberActivePrograms = qrData.NumberActivePrograms;
                srcf.MaximumIntelliZoomPosition = qrData.MaximumIntelliZoomPosition;
                srcf.IntelliZoomDefaultPosition = qrData.IntelliZoomDefaultPosition;
                srcf.SideLookAvailable = qrData.SideLookAvailable;
                srcf.IntelliLookAvailable = qrData.IntelliLookAvailable;
                srcf.IntelliZoomAvailable = qrData.IntelliZoomAvailable;
                srcf.VolumeControlSize = qrData.VolumeControlSize;
                srcf.SoundControlSize = qrData.SoundControlSize;
                srcf.TinnitusMaskerVolumeControl = qrData.TinnitusMaskerVolumeControl;
                srcf.HiName = qrData.HiName;
                srcf.QrCheckSum = qrData.QrCheckSum;

                srcfList.Add(srcf);
            }

            return srcfList;
        }

        /// <summary>
        /// Builds one program list per parsed entry. Name, selection, ID and the SB, VC and
        /// tinnitus values are reset here; FillKnownHiData assigns them later. A side that is
        /// absent from the parse leaves its out parameter null.
        /// </summary>
        private void ExtractHiPrograms(IList<AppSmartRelayConfigDto> parsedQrData, out IList<HIProgram> hiProgramsLeft, out IList<HIProgram> hiProgramsRight)
        {
            hiProgramsLeft = hiProgramsRight = null;
            foreach (var hiData in parsedQrData)
            {
                IList<HIProgram> hiProgramList = new List<HIProgram>();
                foreach (var programData in hiData.ProgramSlotConfig)
                {
                    var hiProgram = new HIProgram();
                    hiProgram.Name = string.Empty;
                    hiProgram.IsSelected = false;
                    hiProgram.IsNameChanged = false;
                    hiProgram.ProgramID = 0;
                    hiProgram.SBValue = 0;
                    hiProgram.VCValue = 0;
                    hiProgram.TinnitusValue = 0;
                    hiProgram.ProgramSelectableByUser = programData.ProgramSelectableByUser;
                    hiProgram.CrosActive = programData.CrosActive;
                    hiProgram.ExternalAudio = programData.ExternalAudio;
                    hiProgram.VolumeControlAvailable = programData.VolumeControlAvailable;
                    hiProgram.SoundControlAvailable = programData.SoundControlAvailable;
                    hiProgram.AudioshoeOperation = programData.AudioshoeOperation;
                    hiProgram.TelecoilOperation = programData.TelecoilOperation;
                    hiProgram.RcuOperation = programData.RcuOperation;
                    hiProgram.TinitusMasker = programData.TinitusMasker;
                    hiProgram.CodingHpNames = programData.CodingHpNames;
                    hiProgram.BluetoothPhone = programData.BluetoothPhone;
                    hiProgram.ScShapeParameter = programData.ScShapeParameter;

                    hiProgramList.Add(hiProgram);
                }

                // HiSide 0 goes to the left list and any other value goes to the right list. If
                // two entries name the same side, the later one wins.
                if (0 == hiData.HiSide)
                {
                    hiProgramsLeft = hiProgramList;
                }
                else
                {
                    hiProgramsRight = hiProgramList;
                }
            }

        }

        /// <summary>
        /// A null or empty list gives null, and a single entry is returned unchanged. Otherwise the
        /// entries with HiSide 0 and 1 are paired; other HiSide values are ignored, and among
        /// duplicates the last one wins.
        /// </summary>
        private SmartRelayConfig MergeSmartRelayConfiguration(IList<SmartRelayConfig> smartRelayConfigList)
        {
            SmartRelayConfig retSrcf = null;

            if (null == smartRelayConfigList || smartRelayConfigList.Count == 0)
            {
                return null;
            }
            else if (1 == smartRelayConfigList.Count)
            {
                return smartRelayConfigList[0];
            }
            else
            {
                SmartRelayConfig srcfLeft = null;
                SmartRelayConfig srcfRight = null;

                foreach (var srcfValue in smartRelayConfigList)
                {
                    if (0 == srcfValue.HiSide)
                    {
                        srcfLeft = srcfValue;
                    }
                    else if (1 == srcfValue.HiSide)
                    {
                        srcfRight = srcfValue;
                    }
                }

                retSrcf = GetMergedSmartRelayConfiguration(srcfLeft, srcfRight);
            }


            return retSrcf;
        }

        /// <summary>
        /// Uses the left side as the base for every field. The fields that follow are then combined
        /// with the right side, either by OR on flags or by taking the larger number.
        /// </summary>
        private SmartRelayConfig GetMergedSmartRelayConfiguration(SmartRelayConfig srcfLeft, SmartRelayConfig srcfRight)
        {

            SmartRelayConfig srcf = new SmartRelayConfig();

            srcf.Checksum = srcfLeft.Checksum;
            srcf.PricePoint = srcfLeft.PricePoint;
            srcf.Platform = srcfLeft.Platform;
            // The two side digits are joined as text and parsed back. Left 0 and right 1 give
            // "01", which becomes 1; AppType values 2 and 3 would give 23.
            srcf.HiSide = Convert.ToInt32(string.Format("{0}{1}", srcfLeft.HiSide, srcfRight.HiSide));
            srcf.AppType = Convert.ToInt32(string.Format("{0}{1}", srcfLeft.AppType, srcfRight.AppType));
            srcf.MinorVersion = srcfLeft.MinorVersion;
            srcf.MajorVersion = srcfLeft.MajorVersion;
            srcf.RegCount = srcfLeft.RegCount;
            srcf.BrandCode = srcfLeft.BrandCode;
            srcf.BrandNeutral = srcfLeft.BrandNeutral;
            srcf.FirmwareMajorVersion = srcfLeft.FirmwareMajorVersion;
            srcf.FirmwareMinorVersion = srcfLeft.FirmwareMinorVersion;
            srcf.SmartPairing = srcfLeft.SmartPairing;
            srcf.UseArc = srcfLeft.UseArc;
            srcf.Binaural = srcfLeft.Binaural;
            srcf.SideLookAvailable = srcfLeft.SideLookAvailable;
            srcf.IntelliLookAvailable = srcfLeft.IntelliLookAvailable;
            srcf.IntelliZoomAvailable = srcfLeft.IntelliZoomAvailable;
            srcf.HiName = srcfLeft.HiName;
            srcf.QrCheckSum = srcfLeft.QrCheckSum;

            // A difference between the sides means one of them is true, so each flag below ends up
            // as the OR of both sides.
            if (srcfLeft.UseArc != srcfRight.UseArc)
            {
                srcf.UseArc = true;
            }

            if (srcfLeft.Binaural != srcfRight.Binaural)
            {
                srcf.Binaural = true;
            }

            if (srcfLeft.SmartPairing != srcfRight.SmartPairing)
            {
                srcf.SmartPairing = true;
            }

            if (srcfLeft.SideLookAvailable != srcfRight.SideLookAvailable)
            {
                srcf.SideLookAvailable = true;
            }

            if (srcfLeft.IntelliLookAvailable != srcfRight.IntelliLookAvailable)
            {
                srcf.IntelliLookAvailable = true;
            }

            if (srcfLeft.IntelliZoomAvailable != srcfRight.IntelliZoomAvailable)
            {
                srcf.IntelliZoomAvailable = true;
            }

            // Each count and size takes the larger of the two sides. On a tie the left value is
            // used, which is the same number.
            if (srcfLeft.NumberActivePrograms >= srcfRight.NumberActivePrograms)
            {
                srcf.NumberActivePrograms = srcfLeft.NumberActivePrograms;
            }
            else
            {
                srcf.NumberActivePrograms = srcfRight.NumberActivePrograms;
            }

            if (srcfLeft.MaximumIntelliZoomPosition >= srcfRight.MaximumIntelliZoomPosition)
            {
                srcf.MaximumIntelliZoomPosition = srcfLeft.MaximumIntelliZoomPosition;
            }
            else
            {
                srcf.MaximumIntelliZoomPosition = srcfRight.MaximumIntelliZoomPosition;
            }

            if (srcfLeft.IntelliZoomDefaultPosition >= srcfRight.IntelliZoomDefaultPosition)
            {
                srcf.IntelliZoomDefaultPosition = srcfLeft.IntelliZoomDefaultPosition;
            }
            else
            {
                srcf.IntelliZoomDefaultPosition = srcfRight.IntelliZoomDefaultPosition;
            }

            if (srcfLeft.VolumeControlSize >= srcfRight.VolumeControlSize)
            {
                srcf.VolumeControlSize = srcfLeft.VolumeControlSize;
            }
            else
            {
                srcf.VolumeControlSize = srcfRight.VolumeControlSize;
            }

            if (srcfLeft.SoundControlSize >= srcfRight.SoundControlSize)
            {
                srcf.SoundControlSize = srcfLeft.SoundControlSize;
            }
            else
            {
                srcf.SoundControlSize = srcfRight.SoundControlSize;
            }

            if (srcfLeft.TinnitusMaskerVolumeControl >= srcfRight.TinnitusMaskerVolumeControl)
            {
                srcf.TinnitusMaskerVolumeControl = srcfLeft.TinnitusMaskerVolumeControl;
            }
            else
            {
                srcf.TinnitusMaskerVolumeControl = srcfRight.TinnitusMaskerVolumeControl;
            }


            return srcf;


        }

        /// <summary>
        /// If both lists are null or empty, the result is null. If only one side has programs, that
        /// side's programs are returned without merging. If both sides have programs, the shorter
        /// list is padded and the two are merged slot by slot. In every branch, slots whose
        /// CodingHpNames is 0 are dropped.
        /// </summary>
        private IList<HIProgram> MergedHIProgramList(IList<HIProgram> hiProgramListLeft, IList<HIProgram> hiProgramListRight)
        {
            int leftListCount = 0;
            int rightListCount = 0;
            IList<HIProgram> retHIProgram = new List<HIProgram>();
            if (null == hiProgramListLeft || hiProgramListLeft.Count == 0)
            {
                if (null == hiProgramListRight || hiProgramListRight.Count == 0)
                {
                    return null;
                }
            }

            // True when exactly one side has programs; the case where neither side has any has
            // already returned above.
            if (((null == hiProgramListLeft || hiProgramListLeft.Count == 0)
                && ((null != hiProgramListRight && hiProgramListRight.Count != 0)))
                || ((null == hiProgramListRight || hiProgramListRight.Count == 0)
                && ((null != hiProgramListLeft && hiProgramListLeft.Count != 0))))
            {
                IList<HIProgram> tmphiProgramList = null;
                if (null == hiProgramListLeft || hiProgramListLeft.Count == 0)
                {
                    tmphiProgramList = hiProgramListRight;
                }
                else if (null == hiProgramListRight || hiProgramListRight.Count == 0)
                {
                    tmphiProgramList = hiProgramListLeft;
                }

                IList<HIProgram> destList = new List<HIProgram>();
                // Example: CodingHpNames values 3, 0, 5 keep the first and third programs, so the
                // result has two entries.
                for (int index = 0; index < tmphiProgramList.Count; index++)
                {
                    if (0 != tmphiProgramList[index].CodingHpNames)
                    {
                        destList.Add(tmphiProgramList[index]);
                    }
                }
                return destList;
            }

            else
            {
                // Padding changes the input lists themselves. Example: with 4 left and 2 right,
                // left[2] and left[3] are appended to the right list. Each of those slots is then
                // merged with itself and keeps the left values.
                if (hiProgramListLeft.Count != hiProgramListRight.Count)
                {
                    leftListCount = hiProgramListLeft.Count;
                    rightListCount = hiProgramListRight.Count;

                    if (leftListCount > rightListCount)
                    {
                        for (int hiProgramIndex = rightListCount; hiProgramIndex < leftListCount; hiProgramIndex++)
                        {
                            hiProgramListRight.Add(hiProgramListLeft[hiProgramIndex]);
                        }

                    }
                    else
                    {
                        for (int hiProgramIndex = leftListCount; hiProgramIndex < rightListCount; hiProgramIndex++)
                        {
                            hiProgramListLeft.Add(hiProgramListRight[hiProgramIndex]);
                        }
                    }
                }

                for (int hiProgramIndex = 0; hiProgramIndex < hiProgramListLeft.Count; hiProgramIndex++)
                {
                    HIProgram hiProgramLeft = hiProgramListLeft[hiProgramIndex];
                    HIProgram hiProgramRight = hiProgramListRight[hiProgramIndex];
                    var mergedProgram = GetMergedHIProgram(hiProgramLeft, hiProgramRight);
                    // Because the merged CodingHpNames is the larger of the two sides, a slot is
                    // dropped only when that larger value is 0.
                    if (0 != mergedProgram.CodingHpNames)
                    {
                        retHIProgram.Add(mergedProgram);
                    }
                }
            }

            return retHIProgram;
        }

        /// <summary>
        /// Starts from a copy of the left program's slot fields. Name, ID and the runtime values
        /// keep whatever a new HIProgram has, because FillKnownHiData sets them later.
        /// </summary>
        private HIProgram GetMergedHIProgram(HIProgram hiProgramLeft, HIProgram hiProgramRight)
        {
            HIProgram retHIProgram = new HIProgram();
            retHIProgram.ProgramSelectableByUser = hiProgramLeft.ProgramSelectableByUser;
            retHIProgram.CrosActive = hiProgramLeft.CrosActive;
            retHIProgram.ExternalAudio = hiProgramLeft.ExternalAudio;
            retHIProgram.VolumeControlAvailable = hiProgramLeft.VolumeControlAvailable;
            retHIProgram.SoundControlAvailable = hiProgramLeft.SoundControlAvailable;
            retHIProgram.AudioshoeOperation = hiProgramLeft.AudioshoeOperation;
            retHIProgram.TelecoilOperation = hiProgramLeft.TelecoilOperation;
            retHIProgram.RcuOperation = hiProgramLeft.RcuOperation;
            retHIProgram.TinitusMasker = hiProgramLeft.TinitusMasker;
            retHIProgram.CodingHpNames = hiProgramLeft.CodingHpNames;
            retHIProgram.BluetoothPhone = hiProgramLeft.BluetoothPhone;
            retHIProgram.ScShapeParameter = hiProgramLeft.ScShapeParameter;

            if (hiProgramLeft.ProgramSelectableByUser != hiProgramRight.ProgramSelectableByUser)
            {
                retHIProgram.ProgramSelectableByUser = true;
            }
            if (hiProgramLeft.CrosActive != hiProgramRight.CrosActive)
            {
                retHIProgram.CrosActive = true;
            }
            if (hiProgramLeft.ExternalAudio != hiProgramRight.ExternalAudio)
            {
                retHIProgram.ExternalAudio = true;
            }
            if (hiProgramLeft.VolumeControlAvailable != hiProgramRight.VolumeControlAvailable)
            {
                retHIProgram.VolumeControlAvailable = true;
            }
            if (hiProgramLeft.SoundControlAvailable != hiProgramRight.SoundControlAvailable)
            {
                retHIProgram.SoundControlAvailable = true;
            }
            if (hiProgramLeft.AudioshoeOperation != hiProgramRight.AudioshoeOperation)
            {
                retHIProgram.AudioshoeOperation = true;
            }
            if (hiProgramLeft.TelecoilOperation != hiProgramRight.TelecoilOperation)
            {
                retHIProgram.TelecoilOperation = true;
            }
            if (hiProgramLeft.RcuOperation != hiProgramRight.RcuOperation)
            {
                retHIProgram.RcuOperation = true;
            }
            if (hiProgramLeft.TinitusMasker != hiProgramRight.TinitusMasker)
            {
                retHIProgram.TinitusMasker = true;
            }

            // Takes the larger value. On a tie the right value is used, which is the same number.
            if (hiProgramLeft.CodingHpNames > hiProgramRight.CodingHpNames)
            {
                retHIProgram.CodingHpNames = hiProgramLeft.CodingHpNames;
            }
            else
            {
                retHIProgram.CodingHpNames = hiProgramRight.CodingHpNames;
            }

            if (hiProgramLeft.BluetoothPhone != hiProgramRight.BluetoothPhone)
            {
                retHIProgram.BluetoothPhone = true;
            }
            // Unlike the flags, a disagreement here resets the value to 0 instead of picking one
            // side.
            if (hiProgramLeft.ScShapeParameter != hiProgramRight.ScShapeParameter)
            {                
                retHIProgram.ScShapeParameter = 0;
            }

            return retHIProgram;
        }

        /// <summary>
        /// Applies the starting values to the program at list position index and records
        /// tinnitus-masker information in ConfigurationManager. It changes the passed object and
        /// returns that same object.
        /// </summary>
        private HIProgram FillKnownHiData(HIProgram hiProgram, int index)
        {
            hiProgram.SBValue = 7;
            hiProgram.VCValue = 7;
            hiProgram.TinnitusValue = 7;
            // Names and IDs are 1-based, so position 0 becomes program "1" with ProgramID 1, and
            // it is also the only program selected.
            hiProgram.Name = (index + 1) + string.Empty;
            hiProgram.IsSelected = (index == 0) ? true : false;
            hiProgram.ProgramID = index + 1;

            if (hiProgram.TinitusMasker)
            {
                ConfigurationManager.Instance.IsHaveTinnitusMasker = true;
                ConfigurationManager.Instance.IsTinnitusNumberKnown = true;
                // Appends the program number as text. Maskers at positions 0 and 2 give "13". The
                // flags set above are never cleared here, so they stay true from an earlier
                // masker.
                ConfigurationManager.Instance.NoOfTinnitusMasker += (index + 1);
            }

            return hiProgram;
        }

        #endregion //Private Methods//
    }
}
