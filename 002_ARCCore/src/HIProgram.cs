using SQLite;

namespace ARC.Core
{
    /// <summary>
    /// This entity represents the Hearing Instrument Program 
    /// </summary>
    public class HIProgram
    {
        /// <summary>
        /// Get or Set the Unique ID for a program
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        /// <summary>
        /// Get or set the Name of the Program. User programmed Program Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Get or set the program selection status. program is selected by the user. Should be set to true active program
		/// and the program should be tick marked in GUI.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Get or set the IsNameChanged status
        /// </summary>
        public bool IsNameChanged { get; set; }

        /// <summary>
        /// Get or set the Program ID
        /// </summary>
        public int ProgramID { get; set; }

        /// <summary>
        /// Get or set the sound balance value. Default OMMS value
        /// </summary>
        public int SBValue { get; set; }

        /// <summary>
        /// Get or set the volume control value. Default OMMS value
        /// </summary>
        public int VCValue { get; set; }

        /// <summary>
        /// Get or set the tinnitus value. Default OMMS value
        /// </summary>
        public int TinnitusValue { get; set; }

        /// <summary>
        /// Get or set the ProgramSelectableByUser
        /// </summary>
        public bool ProgramSelectableByUser { get; set; }

        /// <summary>
        /// Get or set the CrosActive, if this program is part of the CROS process is set to false for Bi-CROS
		/// and true for CROS.
        /// </summary>
        public bool CrosActive { get; set; }

        /// <summary>
        /// Get or set the ExternalAudio. Setting to 1 indicates that the program uses an external audio signal.
        /// </summary>
        public bool ExternalAudio { get; set; }

        /// <summary>
        /// Get or set the VolumeControlAvailable status. Indicates if program can use VC, from here the GUI button
		/// must be visible and the VC function can be used for this , if there is a VC key.
        /// </summary>
        public bool VolumeControlAvailable { get; set; }

        /// <summary>
        /// Get or set the SoundControlAvailable status. Indicates in program can use SB, from here the GUI button
		/// must be visible and the SB function can be used for this program
        /// </summary>
        public bool SoundControlAvailable { get; set; }

        /// <summary>
        /// Get or set the audioshoe operation status
        /// </summary>
        public bool AudioshoeOperation { get; set; }

        /// <summary>
        /// Get or set the TelecoilOperation status
        /// </summary>
        public bool TelecoilOperation { get; set; }

        /// <summary>
        /// Get or set the RCU operation status
        /// </summary>
        public bool RcuOperation { get; set; }

        /// <summary>
        /// Get or set the tinnitus masker status
        /// </summary>
        public bool TinitusMasker { get; set; }

        /// <summary>
        /// Get or set the Coding HP Names
        /// </summary>
        public int CodingHpNames { get; set; }

        /// <summary>
        /// Get or set the bluetooth phone status
        /// </summary>
        public bool BluetoothPhone { get; set; }

        /// <summary>
        /// Get or set the ScShapeParameter, This parameter defines the strength of direction movements and directian
		/// between omnidirectional and directional microphones, in terms of how the directionality is performed
		/// (decay speed, min value). Does not relate to any GUI objects
        /// </summary>
        public int ScShapeParameter { get; set; }
    }
}
