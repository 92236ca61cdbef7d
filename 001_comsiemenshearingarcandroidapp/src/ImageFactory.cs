/*
 * Maps program identifiers to image ints for the Android app, in two ways. Two switch-based
 * methods turn a ProgramList entry into its normal or select drawable, while two overloads taking
 * an int label choose one of four static dictionaries by ARCDatabase.Brand and look the label up
 * there. Every path returns 0 when nothing matches, so callers must treat 0 as no image. The int
 * overloads first resolve an IAppCenterTracker into a shared static field, which they use only to
 * log an event when the chosen dictionary is empty.
 */
using Android.Content;
using Android.Content.Res;
using ARC.Core;
using Common.Core.AppCenter;
using Common.Core;
using Autofac;
using System.Collections.Generic;

namespace com.siemens.hearing.arc.androidapp
{
    /// <summary>
    /// All members are static, and the dictionaries are built once by static field initializers
    /// before first use, so callers never construct or set up this class; the only mutable state is
    /// the tracker field.
    /// </summary>
    public static class ImageFactory
    {
        #region Variables
        /// <summary>
        /// Log message used when no image dictionary is available for a brand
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
            // A new lifetime scope is opened on every call and disposed when the using block ends,
            // while the resolved tracker stays in the static field and is reassigned on each
            // int-overload call rather than cached.
            using (var scope = IoC.IoCContainer.BeginLifetimeScope())
            {
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
            }
        }
        #endregion Variables

		#region Programs List Images

        /// <summary>
        /// program icon images are picked by a switch on the program list entry.
        /// </summary>
        /// <returns>The program list image.</returns>
        /// <param name="programId">Program identifier.</param>
        public static int GetProgramListImage(ProgramList programId)
		{
			// There is no default case, so any ProgramList value not listed falls through and the
			// method returns this initial 0.
			int imageId = 0;
			switch (programId)
			{
				// PROGRAM_1 through PROGRAM_6 map to the numbered normal drawables in order, for
				// example PROGRAM_3 to Program_3_Normal_1x.
				case ProgramList.PROGRAM_1:
					imageId = Resource.Drawable.Program_1_Normal_1x;
					break;
				case ProgramList.PROGRAM_2:
					imageId = Resource.Drawable.Program_2_Normal_1x;
					break;
				case ProgramList.PROGRAM_3:
					imageId = Resource.Drawable.Program_3_Normal_1x;
					break;
				case ProgramList.PROGRAM_4:
					imageId = Resource.Drawable.Program_4_Normal_1x;
					break;
				case ProgramList.PROGRAM_5:
					imageId = Resource.Drawable.Program_5_Normal_1x;
					break;
				case ProgramList.PROGRAM_6:
					imageId = Resource.Drawable.Program_6_Normal_1x;
					break;
				// The tinnitus entry uses the Favorite drawable rather than a numbered one; the
				// int-label tables give the same drawable to the OUTDOOR label.
				case ProgramList.PROGRAM_TINNITUS:
					imageId = Resource.Drawable.Program_Favorite_Normal_1x;
					break;
			}
			// An unmatched value gives 0 with no exception and no log.
			return imageId;
		}

        /// <summary>
        /// program icon images are picked by a switch on the program list entry.
        /// </summary>
        /// <returns>The program select image.</returns>
        /// <param name="programId">Program identifier.</param>
        public static int GetProgramSelectImage(ProgramList programId)
		{
			// Mirrors GetProgramListImage case for case but returns the Select drawables, so
			// adding a ProgramList case means editing both switches; unlisted values again return
			// 0.
			int selectedImage = 0;
			switch (programId)
			{
				case ProgramList.PROGRAM_1:
					selectedImage = Resource.Drawable.Program_1_Select_1x;
					break;
				case ProgramList.PROGRAM_2:
					selectedImage = Resource.Drawable.Program_2_Select_1x;
					break;
				case ProgramList.PROGRAM_3:
					selectedImage = Resource.Drawable.Program_3_Select_1x;
					break;
				case ProgramList.PROGRAM_4:
					selectedImage = Resource.Drawable.Program_4_Select_1x;
					break;
				case ProgramList.PROGRAM_5:
					selectedImage = Resource.Drawable.Program_5_Select_1x;
					break;
				case ProgramList.PROGRAM_6:
					selectedImage = Resource.Drawable.Program_6_Select_1x;
					break;
				// Select counterpart of the tinnitus case above, again the Favorite drawable.
				case ProgramList.PROGRAM_TINNITUS:
					selectedImage = Resource.Drawable.Program_Favorite_Select_1x;
					break;
			}
			return selectedImage;
		}
		#endregion

		#region Default Programs List Images

		/// <summary>
		/// Dictionary for Default program images for TALTALIN brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelSiemens, int> defaultProgramIconsSiemens = new Dictionary<EnumProgramNameLabelSiemens, int>()
		{
			{ EnumProgramNameLabelSiemens.BASIC, 2130837951 },
			{ EnumProgramNameLabelSiemens.COCKTAIL_PARTY, 2130837935 },
			{ EnumProgramNameLabelSiemens.CROWD_NOISE, 2130837937 },
			{ EnumProgramNameLabelSiemens.DINING, 2130837948 },
			{ EnumProgramNameLabelSiemens.DRIVING_CAR, 2130837938 },
			{ EnumProgramNameLabelSiemens.FLYING_AIRPLANE, 2130837934 },
			{ EnumProgramNameLabelSiemens.HEARING_IN_WATER, 2130837950 },
			{ EnumProgramNameLabelSiemens.LISTENING_TO_MUSIC, 2130837936 },
			{ EnumProgramNameLabelSiemens.LISTENING_TO_TV, 2130837939 },
			{ EnumProgramNameLabelSiemens.OUTDOOR, Resource.Drawable.Program_Favorite_Normal_1x },
			{ EnumProgramNameLabelSiemens.PHONE_MODE, 2130837929 },
			{ EnumProgramNameLabelSiemens.REMOTE_MIC, 2130837947 },
			{ EnumProgramNameLabelSiemens.SPEAKER_IN_THE_LOOP, 2130837946 },
			{ EnumProgramNameLabelSiemens.STREAMING_MUSIC, 2130837927 },
			{ EnumProgramNameLabelSiemens.THEATRE, 2130837925 },
			{ EnumProgramNameLabelSiemens.TINNITUS, 2130837948 },
			{ EnumProgramNameLabelSiemens.TV_STREAM_MODE, 2130837948 },
			{ EnumProgramNameLabelSiemens.WALKING_IN_CITY, 2130837929 },
			{ EnumProgramNameLabelSiemens.WALKING_IN_TRAFFIC, 2130837930 },
			{ EnumProgramNameLabelSiemens.WASHING_CLEANING, 2130837926 },
			{ EnumProgramNameLabelSiemens.WIND_NOISE, 2130837928 },
			{ EnumProgramNameLabelSiemens.WORKING, 2130837932 },
			{ EnumProgramNameLabelSiemens.ZOOMING, 2130837933 },
			{ EnumProgramNameLabelSiemens.CUSTOM, 2130837934 }
		};

		/// <summary>
		/// Dictionary for Default program images for QUADEDOR brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelEvvidor, int> defaultProgramIconsEvvidor = new Dictionary<EnumProgramNameLabelEvvidor, int>()
		{
			{ EnumProgramNameLabelEvvidor.BASIC, 2130837951 },
			{ EnumProgramNameLabelEvvidor.COCKTAIL_PARTY, 2130837935 },
			{ EnumProgramNameLabelEvvidor.CROWD_NOISE, 2130837937 },
			{ EnumProgramNameLabelEvvidor.DINING, 2130837948 },
			{ EnumProgramNameLabelEvvidor.DRIVING_CAR, 2130837938 },
			{ EnumProgramNameLabelEvvidor.FLYING_AIRPLANE, 2130837934 },
			{ EnumProgramNameLabelEvvidor.HEARING_IN_WATER, 2130837950 },
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_MUSIC, 2130837936 },
			{ EnumProgramNameLabelEvvidor.OUTDOOR, Resource.Drawable.Program_Favorite_Normal_1x },
			{ EnumProgramNameLabelEvvidor.REMOTE_MIC, 2130837947 },
			{ EnumProgramNameLabelEvvidor.SPEAKER_IN_THE_LOOP, 2130837946 },
			{ EnumProgramNameLabelEvvidor.STREAMING_MUSIC, 2130837927 },
			{ EnumProgramNameLabelEvvidor.THEATRE, 2130837925 },
			{ EnumProgramNameLabelEvvidor.TINNITUS, 2130837948 },
			{ EnumProgramNameLabelEvvidor.TV_STREAM_MODE, 2130837948 },
			{ EnumProgramNameLabelEvvidor.WALKING_IN_TRAFFIC, 2130837930 },
			{ EnumProgramNameLabelEvvidor.WASHING_CLEANING, 2130837926 },
			{ EnumProgramNameLabelEvvidor.WIND_NOISE, 2130837928 },
			{ EnumProgramNameLabelEvvidor.WORKING, 2130837932 },
			{ EnumProgramNameLabelEvvidor.ZOOMING, 2130837933 },
			{ EnumProgramNameLabelEvvidor.CUSTOM, 2130837928 },
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_TV, 2130837935 }

		};
		#endregion Default Programs List Images

		#region Default Programs Select Images
		/// <summary>
		/// Dictionary for Default program select images for TALTALIN brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelSiemens, int> defaultProgramSelectIconsSiemens = new Dictionary<EnumProgramNameLabelSiemens, int>()
		{
			{ EnumProgramNameLabelSiemens.BASIC, 2130837875 },
			{ EnumProgramNameLabelSiemens.COCKTAIL_PARTY, 2130837859 },
			{ EnumProgramNameLabelSiemens.CROWD_NOISE, 2130837861 },
			{ EnumProgramNameLabelSiemens.DINING, 2130837872 },
			{ EnumProgramNameLabelSiemens.DRIVING_CAR, 2130837862 },
			{ EnumProgramNameLabelSiemens.FLYING_AIRPLANE, 2130837858 },
			{ EnumProgramNameLabelSiemens.HEARING_IN_WATER, 2130837874 },
			{ EnumProgramNameLabelSiemens.LISTENING_TO_MUSIC, 2130837860 },
			{ EnumProgramNameLabelSiemens.LISTENING_TO_TV, 2130837863 },
			{ EnumProgramNameLabelSiemens.OUTDOOR, Resource.Drawable.Program_Favorite_Select_1x },
			{ EnumProgramNameLabelSiemens.PHONE_MODE, 2130837853 },
			{ EnumProgramNameLabelSiemens.REMOTE_MIC, 2130837871 },
			{ EnumProgramNameLabelSiemens.SPEAKER_IN_THE_LOOP, 2130837870 },
			{ EnumProgramNameLabelSiemens.STREAMING_MUSIC, 2130837851 },
			{ EnumProgramNameLabelSiemens.THEATRE, 2130837849 },
			{ EnumProgramNameLabelSiemens.TINNITUS, 2130837872 },
			{ EnumProgramNameLabelSiemens.TV_STREAM_MODE, 2130837872 },
			{ EnumProgramNameLabelSiemens.WALKING_IN_CITY, 2130837853 },
			{ EnumProgramNameLabelSiemens.WALKING_IN_TRAFFIC, 2130837854 },
			{ EnumProgramNameLabelSiemens.WASHING_CLEANING, 2130837850 },
			{ EnumProgramNameLabelSiemens.WIND_NOISE, 2130837852 },
			{ EnumProgramNameLabelSiemens.WORKING, 2130837856 },
			{ EnumProgramNameLabelSiemens.ZOOMING, 2130837857 },
			{ EnumProgramNameLabelSiemens.CUSTOM, 2130837858 }
		};

		/// <summary>
		/// Dictionary for Default program select images for QUADEDOR brand
		/// </summary>
		private static readonly Dictionary<EnumProgramNameLabelEvvidor, int> defaultProgramSelectIconsEvvidor = new Dictionary<EnumProgramNameLabelEvvidor, int>()
		{
			{ EnumProgramNameLabelEvvidor.BASIC, 2130837875 },
			{ EnumProgramNameLabelEvvidor.COCKTAIL_PARTY, 2130837859 },
			{ EnumProgramNameLabelEvvidor.CROWD_NOISE, 2130837861 },
			{ EnumProgramNameLabelEvvidor.DINING, 2130837872 },
			{ EnumProgramNameLabelEvvidor.DRIVING_CAR, 2130837862 },
			{ EnumProgramNameLabelEvvidor.FLYING_AIRPLANE, 2130837858 },
			{ EnumProgramNameLabelEvvidor.HEARING_IN_WATER, 2130837874 },
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_MUSIC, 2130837860 },
			{ EnumProgramNameLabelEvvidor.OUTDOOR, Resource.Drawable.Program_Favorite_Select_1x },
			{ EnumProgramNameLabelEvvidor.REMOTE_MIC, 2130837871 },
			{ EnumProgramNameLabelEvvidor.SPEAKER_IN_THE_LOOP, 2130837870 },
			{ EnumProgramNameLabelEvvidor.STREAMING_MUSIC, 2130837851 },
			{ EnumProgramNameLabelEvvidor.THEATRE, 2130837849 },
			{ EnumProgramNameLabelEvvidor.TINNITUS, 2130837872 },
			{ EnumProgramNameLabelEvvidor.TV_STREAM_MODE, 2130837872 },
			{ EnumProgramNameLabelEvvidor.WALKING_IN_TRAFFIC, 2130837854 },
			{ EnumProgramNameLabelEvvidor.WASHING_CLEANING, 2130837850 },
			{ EnumProgramNameLabelEvvidor.WIND_NOISE, 2130837852 },
			{ EnumProgramNameLabelEvvidor.WORKING, 2130837856 },
			{ EnumProgramNameLabelEvvidor.ZOOMING, 2130837857 },
			{ EnumProgramNameLabelEvvidor.CUSTOM, 2130837852 },
			{ EnumProgramNameLabelEvvidor.LISTENING_TO_TV, 2130837859 }

		};
		#endregion Default Programs Select Images

		#region Public Methods

		/// <summary>
		/// Gets the program list image for Default programs by getting the labelId for it.
		/// </summary>
		/// <returns>The program list image.</returns>
		/// <param name="programNameLabel">Program name label.</param>
		public static int GetProgramListImage(int programNameLabel)
		{
			// Stays 0 if the chosen table is empty; otherwise TryGetValue always writes it, with
			// the matching value or with 0 on a miss.
			int imageId = 0;
			// Must precede every branch, because the log calls below dereference
			// _appCenterTracker, a static field that is null until some overload's resolve step
			// has run.
			ResolveContainerObjects();
			// Only QUADEDOR uses the Evvidor tables. IXLEVIK and any other brand fall back to the
			// Siemens tables. Several labels share one icon, so icons alone cannot identify a
			// label.
			if (ARCDatabase.Brand == EnumBrandCode.TALTALIN)
			{
				// The Count check only decides between lookup and logging; an empty table leaves
				// imageId at 0 and records a tracker event instead.
				if (defaultProgramIconsSiemens.Count > 0)
				{
					// The int is cast without validation. An undefined label misses the lookup,
					// and TryGetValue then sets imageId to 0.
					defaultProgramIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out imageId);
				}
				else
				{
					// The brand enum is appended through its ToString, so the event text is the
					// constant prefix followed by the brand name, for example ending in TALTALIN.
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.QUADEDOR == ARCDatabase.Brand)
			{
				// The int is read against EnumProgramNameLabelEvvidor's values here, not
				// EnumProgramNameLabelSiemens's, so callers must pass a label in the numbering of
				// the current brand's enum.
				if (defaultProgramIconsEvvidor.Count > 0)
				{
					// The Evvidor table has no PHONE_MODE or WALKING_IN_CITY, so those labels
					// return 0 for this brand.
					defaultProgramIconsEvvidor.TryGetValue((EnumProgramNameLabelEvvidor)programNameLabel, out imageId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.IXLEVIK == ARCDatabase.Brand)
			{
				// This branch and the final else run the same lookup on
				// defaultProgramIconsSiemens, so giving IXLEVIK its own table would mean changing
				// only this branch.
				if (defaultProgramIconsSiemens.Count > 0)
				{
					defaultProgramIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out imageId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else
			{
				// Reached for any brand code other than the three named above.
				if (defaultProgramIconsSiemens.Count > 0)
				{
					defaultProgramIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out imageId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			// 0 covers three cases alike: an empty table, a label missing from the brand's table,
			// or an int that matches no enum value.
			return imageId;
		}

		/// <summary>
		/// Gets the program select image for Default programs by getting the labelId for it.
		/// </summary>
		/// <returns>The program select image.</returns>
		/// <param name="programNameLabel">Program name label.</param>
		public static int GetProgramSelectImage(int programNameLabel)
		{
			// Same contract as the int overload of GetProgramListImage: 0 when the table is empty
			// or the label is not a key.
			int programSelectId = 0;
			// Sets the tracker before any of the logging branches below can use it.
			ResolveContainerObjects();
			// Dispatch mirrors the list-image overload branch for branch; each brand's select
			// table has exactly the same keys as its list table, so a label with a list icon also
			// has a select icon.
			if (ARCDatabase.Brand == EnumBrandCode.TALTALIN)
			{
				if (defaultProgramSelectIconsSiemens.Count > 0)
				{
					// As in the list table, DINING, TINNITUS and TV_STREAM_MODE share one value,
					// so the returned int cannot tell those labels apart.
					defaultProgramSelectIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programSelectId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.QUADEDOR == ARCDatabase.Brand)
			{
				// For QUADEDOR, LISTENING_TO_TV and CUSTOM hold values that differ from their
				// entries in defaultProgramSelectIconsSiemens, so the brand changes the result for
				// those labels too, not only for missing keys.
				if (defaultProgramSelectIconsEvvidor.Count > 0)
				{
					// As with the list icons, labels missing from the Evvidor table return 0.
					defaultProgramSelectIconsEvvidor.TryGetValue((EnumProgramNameLabelEvvidor)programNameLabel, out programSelectId);
				}
				else
				{
					// Logged with the same prefix as the list-image lookup, so events from the two
					// methods cannot be told apart by text.
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else if (EnumBrandCode.IXLEVIK == ARCDatabase.Brand)
			{
				if (defaultProgramSelectIconsSiemens.Count > 0)
				{
					defaultProgramSelectIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programSelectId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			else
			{
				if (defaultProgramSelectIconsSiemens.Count > 0)
				{
					defaultProgramSelectIconsSiemens.TryGetValue((EnumProgramNameLabelSiemens)programNameLabel, out programSelectId);
				}
				else
				{
					_appCenterTracker.TrackEvents(LOG_DICTIONARY_NOT_FOUND + ARCDatabase.Brand);
				}
			}
			// Returned unchanged; unlike ProgramNameFactory.GetProgramName, no fallback replaces 0
			// here.
			return programSelectId;
		}
		#endregion Public Methods

	}
}
