/*
 * Turns an int program-name label into an Android string resource id for a program's display name.
 * GetProgramName picks one of two static tables by ARCDatabase.Brand, casts the label to that
 * table's enum and looks it up, and returns the Resource.String.program fallback instead of 0 when
 * nothing matches. Like the image lookups, it resolves an IAppCenterTracker from the IoC container
 * on each call and uses it only to log an empty table.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Common.Core.AppCenter;
using Common.Core;
using Autofac;
using System.Collections.Generic;
using ARC.Core;

namespace com.siemens.hearing.arc.androidapp
{
	/// <summary>
	/// Declared as a non-static class, yet every member is static, so instances hold no state and
	/// callers use GetProgramName directly on the type.
	/// </summary>
	public class ProgramNameFactory

	{
		#region Variables

		/// <summary>
		/// String resource used when no default program name is found
		/// </summary>
		private const int DefaultProgramName = Resource.String.program;

		/// <summary>
		/// Log message used when no name dictionary is available for a brand
		/// </summary>
		private const string LOG_DICTIONARY_NOT_FOUND = "Log : Cannot found any program list for brand : ";

		/// <summary>
		/// Application center variable
		/// </summary>
		private static IAppCenterTracker _appCenterTracker;

		/// <summary>
		/// Resolves the container objects.
		/// </summary>
		private static void ResolveContainerObjects()
		{
			// Opens and disposes a new scope per GetProgramName call; the resolved tracker is kept
			// in the static field after the scope ends.
			using (var scope = IoC.IoCContainer.BeginLifetimeScope())
			{
				_appCenterTracker = scope.Resolve<IAppCenterTracker>();
			}
		}
		#endregion Variables

		#region Default Programs List

		/// <summary>
		/// Dictionary for Default program names for Siemens brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelSiemens, int> defaultProgramNamesSiemens = new Dictionary<EnumProgramNameLabelSiemens, int>()
		{
			{ EnumProgramNameLabelSiemens.BASIC, Resource.String.Program_Universal},
			{ EnumProgramNameLabelSiemens.COCKTAIL_PARTY, Resource.String.Program_Noisy_Environment},
			{ EnumProgramNameLabelSiemens.CROWD_NOISE, Resource.String.Program_Phone_Acoustically},
			{ EnumProgramNameLabelSiemens.DINING, Resource.String.Program_Phone_mT},
			{ EnumProgramNameLabelSiemens.DRIVING_CAR, Resource.String.Program_Bluetooth_Phone},
			{ EnumProgramNameLabelSiemens.FLYING_AIRPLANE, Resource.String.Program_Music},
			{ EnumProgramNameLabelSiemens.HEARING_IN_WATER, Resource.String.Program_TV},
			{ EnumProgramNameLabelSiemens.LISTENING_TO_MUSIC, Resource.String.Program_Outdoor_Sport},
			{ EnumProgramNameLabelSiemens.LISTENING_TO_TV, Resource.String.Program_Privacy},
			{ EnumProgramNameLabelSiemens.OUTDOOR, Resource.String.Program_Tinnitus},
			{ EnumProgramNameLabelSiemens.PHONE_MODE, Resource.String.Program_Induction_Loop},
			{ EnumProgramNameLabelSiemens.REMOTE_MIC, Resource.String.Program_Stroll},
			{ EnumProgramNameLabelSiemens.SPEAKER_IN_THE_LOOP, Resource.String.Program_Streaming_Audio},
			{ EnumProgramNameLabelSiemens.STREAMING_MUSIC, Resource.String.Program_easyTek_FM},
			{ EnumProgramNameLabelSiemens.THEATRE, Resource.String.Program_Audio_Input},
			{ EnumProgramNameLabelSiemens.TINNITUS, Resource.String.Program_Phone_MT},
			{ EnumProgramNameLabelSiemens.TV_STREAM_MODE, Resource.String.Program_Phone_T},
			{ EnumProgramNameLabelSiemens.WALKING_IN_CITY, Resource.String.Program_Induction_Loop_T},
			{ EnumProgramNameLabelSiemens.WALKING_IN_TRAFFIC, Resource.String.Program_Dereverberation},
			{ EnumProgramNameLabelSiemens.WASHING_CLEANING, Resource.String.Program_Cross_Phone},
			{ EnumProgramNameLabelSiemens.WIND_NOISE, Resource.String.Program_Home_Listening},
			{ EnumProgramNameLabelSiemens.WORKING, Resource.String.Program_Live_Listening},
			{ EnumProgramNameLabelSiemens.ZOOMING, Resource.String.Program_Making_Music},
			{ EnumProgramNameLabelSiemens.CUSTOM, Resource.String.Program_Music_Plus_HD},

		};

		/// <summary>
		/// Dictionary for Default program names for Quadedor brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelEvvidor, int> defaultProgramNamesEvvidor = new Dictionary<EnumProgramNameLabelEvvidor, int>()
		{
			{ EnumProgramNameLabelEvvidor.BASIC, Resource.String.Program_Universal},
			{ EnumProgramNameLabelEvvidor.COCKTAIL_PARTY, Resource.String.Program_Noisy_Environment},
			{ EnumProgramNameLabelEvvidor.CROWD_NOISE, Resource.String.Program_Phone_Acoustically},
			{ EnumProgramNameLabelEvvidor.DINING, Resource.String.Program_Phone_mT},
			{ EnumProgramNameLabelEvvidor.DRIVING_CAR, Resource.String.Program_Bluetooth_Phone},
			{ EnumProgramNameLabelEvvidor.FLYING_AIRPLANE, Resource.String.Program_Music},
			{ EnumProgramNameLabelEvvidor.HEARING_IN_WATER, Resource.String.Program_TV},
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_MUSIC, Resource.String.Program_Outdoor_Sport},
			{ EnumProgramNameLabelEvvidor.OUTDOOR, Resource.String.Program_Tinnitus},
			{ EnumProgramNameLabelEvvidor.REMOTE_MIC, Resource.String.Program_Stroll},
			{ EnumProgramNameLabelEvvidor.SPEAKER_IN_THE_LOOP, Resource.String.Program_Streaming_Audio},
			{ EnumProgramNameLabelEvvidor.STREAMING_MUSIC, Resource.String.Program_easyTek_FM},
			{ EnumProgramNameLabelEvvidor.THEATRE, Resource.String.Program_Audio_Input},
			{ EnumProgramNameLabelEvvidor.TINNITUS, Resource.String.Program_Phone_MT},
			{ EnumProgramNameLabelEvvidor.TV_STREAM_MODE, Resource.String.Program_Phone_T},
			{ EnumProgramNameLabelEvvidor.WALKING_IN_TRAFFIC, Resource.String.Program_Dereverberation},
			{ EnumProgramNameLabelEvvidor.WASHING_CLEANING, Resource.String.Program_Cross_Phone},
			{ EnumProgramNameLabelEvvidor.WIND_NOISE, Resource.String.Program_Home_Listening},
			{ EnumProgramNameLabelEvvidor.WORKING, Resource.String.Program_Live_Listening},
			{ EnumProgramNameLabelEvvidor.ZOOMING, Resource.String.Program_Making_Music},
			{ EnumProgramNameLabelEvvidor.CUSTOM, Resource.String.Program_Music_Plus_HD},
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_TV, Resource.String.Program_Ear_Protection}


		};

		#endregion Default Programs List

		#region Public Methods

		/// <summary>
		/// Gets the program names for Default programs.
		/// </summary>
		/// <returns>The program name.</returns>
		/// <param name="programNameLabel">Program name label.</param>
		public static int GetProgramName(int programNameLabel)
		{
			// The fallback survives only when a branch logs instead of looking up; a lookup miss
			// makes TryGetValue reset it to 0, which the check at the end turns back into the
			// fallback.
			int programNameId = DefaultProgramName;
			// Runs before the branches so the static tracker is set when a log call needs it.
			ResolveContainerObjects();
			// Only QUADEDOR uses the Evvidor names. Every other brand uses the Siemens table.
			if (ARCDatabase.Brand == EnumBrandCode.TALTALIN)
			{
				if (defaultProgramNamesSiemens.Count > 0)
				{
					// Example: a label cast to BASIC yields Resource.String.Program_Universal; the
					// pairing comes from the table entries, not from how the names read.
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programNameId);
				}
				else
				{
					// Appends the brand's enum name to the shared prefix; the return still falls
					// back to the default name.
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.QUADEDOR == ARCDatabase.Brand)
			{
				// LISTENING_TO_TV maps to Program_Ear_Protection here but to Program_Privacy in
				// defaultProgramNamesSiemens, so the brand changes that label's name.
				if (defaultProgramNamesEvvidor.Count > 0)
				{
					// The Evvidor table has no PHONE_MODE or WALKING_IN_CITY, so those labels get
					// the default name.
					defaultProgramNamesEvvidor.TryGetValue((EnumProgramNameLabelEvvidor)programNameLabel, out programNameId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.IXLEVIK == ARCDatabase.Brand)
			{
				// Same lookup and logging as the final else, so IXLEVIK names equal those of any
				// brand outside the three named codes.
				if (defaultProgramNamesSiemens.Count > 0)
				{
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programNameId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else
			{
				// Reached for any brand code other than TALTALIN, QUADEDOR and IXLEVIK.
				if (defaultProgramNamesSiemens.Count > 0)
				{
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programNameId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			// Needed because TryGetValue writes 0 on a miss; Android resource ids are never 0, so
			// 0 can only mean no match. Example: QUADEDOR with a label not in
			// defaultProgramNamesEvvidor gets 0 from TryGetValue, and this step returns
			// Resource.String.program.
			if (programNameId == 0) {
				programNameId = DefaultProgramName;
			}
			// Unlike the image lookups, the result is never 0, so callers can pass it straight to
			// a string resource lookup.
			return programNameId;
		}
		#endregion Public Methods

	}
}
