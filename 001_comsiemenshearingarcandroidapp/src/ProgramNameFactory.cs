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
	/// Maps default-program label ids to string resource ids per brand. It falls back to
	/// DefaultProgramName when a label has no entry.
	/// </summary>
	public class ProgramNameFactory

	{
		#region Variables

		/// <summary>
		/// String resource used when no default program name is found
		/// </summary>
		private const int DefaultProgramName = 2131361862;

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
			{ EnumProgramNameLabelSiemens.BASIC, 2131361967},
			{ EnumProgramNameLabelSiemens.COCKTAIL_PARTY, 2131361968},
			{ EnumProgramNameLabelSiemens.CROWD_NOISE, 2131361969},
			{ EnumProgramNameLabelSiemens.DINING, 2131361970},
			{ EnumProgramNameLabelSiemens.DRIVING_CAR, 2131361971},
			{ EnumProgramNameLabelSiemens.FLYING_AIRPLANE, 2131361972},
			{ EnumProgramNameLabelSiemens.HEARING_IN_WATER, 2131361973},
			{ EnumProgramNameLabelSiemens.LISTENING_TO_MUSIC, 2131361974},
			{ EnumProgramNameLabelSiemens.LISTENING_TO_TV, 2131361975},
			{ EnumProgramNameLabelSiemens.OUTDOOR, 2131361976},
			{ EnumProgramNameLabelSiemens.PHONE_MODE, 2131361977},
			{ EnumProgramNameLabelSiemens.REMOTE_MIC, 2131361979},
			{ EnumProgramNameLabelSiemens.SPEAKER_IN_THE_LOOP, 2131361980},
			{ EnumProgramNameLabelSiemens.STREAMING_MUSIC, 2131361981},
			{ EnumProgramNameLabelSiemens.THEATRE, 2131361982},
			{ EnumProgramNameLabelSiemens.TINNITUS, 2131361983},
			{ EnumProgramNameLabelSiemens.TV_STREAM_MODE, 2131361984},
			{ EnumProgramNameLabelSiemens.WALKING_IN_CITY, 2131361978},
			{ EnumProgramNameLabelSiemens.WALKING_IN_TRAFFIC, 2131361985},
			{ EnumProgramNameLabelSiemens.WASHING_CLEANING, 2131361986},
			{ EnumProgramNameLabelSiemens.WIND_NOISE, 2131361987},
			{ EnumProgramNameLabelSiemens.WORKING, 2131361988},
			{ EnumProgramNameLabelSiemens.ZOOMING, 2131361989},
			{ EnumProgramNameLabelSiemens.CUSTOM, 2131361992},

		};

		/// <summary>
		/// Dictionary for Default program names for Quadedor brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelEvvidor, int> defaultProgramNamesEvvidor = new Dictionary<EnumProgramNameLabelEvvidor, int>()
		{
			{ EnumProgramNameLabelEvvidor.BASIC, 2131361967},
			{ EnumProgramNameLabelEvvidor.COCKTAIL_PARTY, 2131361968},
			{ EnumProgramNameLabelEvvidor.CROWD_NOISE, 2131361969},
			{ EnumProgramNameLabelEvvidor.DINING, 2131361970},
			{ EnumProgramNameLabelEvvidor.DRIVING_CAR, 2131361971},
			{ EnumProgramNameLabelEvvidor.FLYING_AIRPLANE, 2131361972},
			{ EnumProgramNameLabelEvvidor.HEARING_IN_WATER, 2131361973},
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_MUSIC, 2131361974},
			{ EnumProgramNameLabelEvvidor.OUTDOOR, 2131361976},
			{ EnumProgramNameLabelEvvidor.REMOTE_MIC, 2131361979},
			{ EnumProgramNameLabelEvvidor.SPEAKER_IN_THE_LOOP, 2131361980},
			{ EnumProgramNameLabelEvvidor.STREAMING_MUSIC, 2131361981},
			{ EnumProgramNameLabelEvvidor.THEATRE, 2131361982},
			{ EnumProgramNameLabelEvvidor.TINNITUS, 2131361983},
			{ EnumProgramNameLabelEvvidor.TV_STREAM_MODE, 2131361984},
			{ EnumProgramNameLabelEvvidor.WALKING_IN_TRAFFIC, 2131361985},
			{ EnumProgramNameLabelEvvidor.WASHING_CLEANING, 2131361986},
			{ EnumProgramNameLabelEvvidor.WIND_NOISE, 2131361987},
			{ EnumProgramNameLabelEvvidor.WORKING, 2131361988},
			{ EnumProgramNameLabelEvvidor.ZOOMING, 2131361989},
			{ EnumProgramNameLabelEvvidor.CUSTOM, 2131361992},
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_TV, 2131361991}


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
			// This default is lost on a miss, because TryGetValue writes 0 into the out argument.
			// The check at the end restores it.
			int isString = DefaultProgramName;
			ResolveContainerObjects();
			// Only QUADEDOR uses the Evvidor names. Every other brand uses the Siemens table.
			if (ARCDatabase.Brand == EnumBrandCode.TALTALIN)
			{
				if (defaultProgramNamesSiemens.Count > 0)
				{
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out isString);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if ((int)EnumBrandCode.QUADEDOR == (int)ARCDatabase.Brand)
			{
				if (defaultProgramNamesEvvidor.Count > 0)
				{
					// The Evvidor table has no PHONE_MODE or WALKING_IN_CITY, so those labels get
					// the default name.
					defaultProgramNamesEvvidor.TryGetValue((EnumProgramNameLabelEvvidor)programNameLabel, out isString);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if ((int)EnumBrandCode.IXLEVIK == (int)ARCDatabase.Brand)
			{
				if (defaultProgramNamesSiemens.Count > 0)
				{
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out isString);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else
			{
				if (defaultProgramNamesSiemens.Count > 0)
				{
					defaultProgramNamesSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out isString);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			// This turns a failed lookup (0) back into the default name, so callers never get 0.
			if (isString == 0) {
				isString = DefaultProgramName;
			}
			return isString;
		}
		#endregion Public Methods

	}
}
