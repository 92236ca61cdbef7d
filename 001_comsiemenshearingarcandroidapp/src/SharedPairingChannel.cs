using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ARC.Core;
using Common.Core.AppCenter;
using Common.Core;
using Autofac;

namespace com.siemens.hearing.arc.androidapp
{
	/// <summary>
	/// Keeps one pairing channel per brand key in a shared text file of "key=value" lines, so the
	/// entry outlives a reinstall and brands do not overwrite each other.
	/// </summary>
	public class SharedPairingChannel : ISharedPairingChannel
	{
		#region Variables
		/// <summary>
		/// The shared settings file name
		/// </summary>
		static readonly string SHARED_FILE_NAME = "Settings.txt";
		private const string SHARED_FOLDER_NAME = "Taltalin";
		private const string MfDictionaryKeySuffix = "_SharedPairingId_MF";

		/// <summary>
		/// Application center variable
		/// </summary>
		IAppCenterTracker _appCenterTracker;
		/// <summary>
		/// This is a first guess at the path; CreateExternalStorageDirectory replaces it with the
		/// absolute path just before each write.
		/// </summary>
		string _filePath = Android.OS.Environment.GetExternalStoragePublicDirectory(SHARED_FOLDER_NAME)
										+ Java.IO.File.Separator + SHARED_FILE_NAME;
		#endregion

		#region Constructors
		public SharedPairingChannel()
		{
			ResolveContainerObjects();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Resolves the container objects.
		/// </summary>
		void ResolveContainerObjects()
		{
			// The scope is disposed right after Resolve, but the tracker is kept and used for the
			// life of this object.
			using (var scope = IoC.IoCContainer.BeginLifetimeScope())
			{
				_appCenterTracker = scope.Resolve<IAppCenterTracker>();
			}
		}

		/// <summary>
		/// Method used to write pairing channel information
		/// </summary>
		/// <param name="dict"></param>
		void WriteToFile(Dictionary<string, string> dict)
		{
			// The file is emptied before the new lines go in. If emptying fails, the write is
			// still tried.
			ClearFileContents();
			// Every brand's entry is written back, not only the current one, so the caller must
			// pass the whole parsed dictionary.
			string[] lines = dict.Select(kvp => kvp.Key + "=" + kvp.Value).ToArray();
			File.WriteAllLines(_filePath, lines);
		}

		/// <summary>
		/// Method used to Read existing pairing
		/// </summary>
		/// <returns></returns>
		string[] ReadFile()
		{
			string[] contents = null;
			try
			{
				if (FileExists())
				{
					contents = File.ReadAllLines(_filePath);
				}
			}
			catch (Exception e)
			{
				_appCenterTracker.TrackException(e);
			}
			return contents;
		}

		/// <summary>
		/// Clears the file contents.
		/// </summary>
		/// <returns><c>true</c>, if file contents was cleared, <c>false</c> otherwise.</returns>
		bool ClearFileContents()
		{
			bool returnValue = true;
			try
			{

				File.WriteAllText(_filePath, string.Empty);
			}
			catch (Exception ex)
			{
				returnValue = false;
				_appCenterTracker.TrackException(ex);
			}
			return returnValue;
		}

		/// <summary>
		/// Determines if pairing channel file exists
		/// </summary>
		/// <returns></returns>
		bool FileExists()
		{
			return File.Exists(_filePath);
		}

		/// <summary>
		/// Parses the file content
		/// </summary>
		/// <returns>The file content.</returns>
		Dictionary<string, string> ParseFileContent()
		{
			Dictionary<string, string> itemsDictionary = null;
			string[] contents = ReadFile();
			// Returns null when the file is missing, unreadable or empty. Callers treat null and
			// an empty dictionary the same way.
			if (contents != null && contents.Length > 0)
			{
				itemsDictionary = new Dictionary<string, string>();
				foreach (string line in contents)
				{
					// Only the text between the first and second '=' is kept as the value. Lines
					// without '=' are skipped, and for a repeated key the last line wins.
					string[] parts = line.Split('=');
					if (parts.Length < 2)
					{
						continue;
					}
					itemsDictionary[parts[0]] = parts[1];
				}
			}
			return itemsDictionary;
		}

		/// <summary>
		/// Creates the external storage directory.
		/// </summary>
		/// <returns><c>true</c> success, <c>false</c> error</returns>
		bool CreateExternalStorageDirectory()
		{
			bool returnValue = true;
			var dir = Android.OS.Environment.GetExternalStoragePublicDirectory(SHARED_FOLDER_NAME);
			try
			{
				if (!dir.Exists())
				{
					dir.Mkdirs();
				}
				var externalFile = new Java.IO.File(dir, SHARED_FILE_NAME);
				_filePath = externalFile.AbsolutePath;
			}

			catch (IOException ioException)
			{
				returnValue = false;
				_appCenterTracker.TrackException(ioException);
			}
			return returnValue;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Sets the existing pairing channel.
		/// </summary>
		public void SetExistingPairingChannel()
		{
			Dictionary<string, string> itemsDictionary = new Dictionary<string, string>();
			// The key depends on the current brand and the MF mode, so the mode must be set before
			// this is called.
			var _appBrand = GetDictionaryKey();
			itemsDictionary = ParseFileContent();

			if (itemsDictionary != null && itemsDictionary.Count > 0 && itemsDictionary.ContainsKey(_appBrand))
			{
				try
				{
					// Convert.ToByte only accepts 0..255. Text such as "300" or "x" is logged, and
					// IsPaired and PairingAdress are left as they were.
					byte itemValue = Convert.ToByte(itemsDictionary[_appBrand]);
					ConfigurationManager.Instance.IsPaired = true;
					ConfigurationManager.Instance.PairingAdress = itemValue;
				}
				catch (InvalidCastException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
				catch (FormatException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
				catch (OverflowException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
			}
		}

		/// <summary>
		/// Determines whether pairing channel exists.
		/// </summary>
		/// <returns><c>true</c> if this instance is pairing channel exists; otherwise, <c>false</c>.</returns>
		public bool IsPairingChannelExists()
		{
			var _appBrand = GetDictionaryKey();
			bool isExists = false;
			Dictionary<string, string> itemsDictionary = ParseFileContent();
			if (itemsDictionary != null && itemsDictionary.Count > 0 && itemsDictionary.ContainsKey(_appBrand))
			{
				isExists = true;
			}
			return isExists;
		}

		/// <summary>
		/// Use this for getting pairing channel ID from file
		/// </summary>
		/// <returns>The pairing channel identifier.</returns>
		public byte GetPairingChannelID()
		{
			Dictionary<string, string> itemsDictionary = ParseFileContent();
			var key = GetDictionaryKey();
			// A missing key or an unparsable value both give 0, so callers cannot tell "no entry"
			// apart from channel 0.
			byte id = 0;
			if (itemsDictionary != null && itemsDictionary.Count > 0 && itemsDictionary.ContainsKey(key))
			{
				try
				{
					id = Convert.ToByte(itemsDictionary[key]);
				}
				catch (InvalidCastException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
				catch (FormatException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
				catch (OverflowException ex)
				{
					_appCenterTracker.TrackException(ex);
				}
			}
			return id;
		}

		/// <summary>
		/// Determines whether device's pairing channel is changed after last sync
		/// </summary>
		/// <returns><c>true</c> if this instance is pairing channel changed; otherwise, <c>false</c>.</returns>
		public bool IsPairingChannelChanged()
		{
			var key = GetDictionaryKey();
			bool isChanged = false;
			Dictionary<string, string> itemsDictionary = ParseFileContent();
			byte pairingChannel = 0;

			// With no file, this always reports "not changed".
			if (itemsDictionary != null && itemsDictionary.Count > 0)
			{
				if (itemsDictionary.ContainsKey(key))
				{
					try
					{
						pairingChannel = Convert.ToByte(itemsDictionary[key]);
					}
					catch (InvalidCastException ex)
					{
						_appCenterTracker.TrackException(ex);
					}
					catch (FormatException ex)
					{
						_appCenterTracker.TrackException(ex);
					}
					catch (OverflowException ex)
					{
						_appCenterTracker.TrackException(ex);
					}
				}
				// If the file holds only other brands' keys, pairingChannel stays 0. That counts
				// as changed whenever the current address is not 0.
				if (pairingChannel != ConfigurationManager.Instance.PairingAdress)
				{
					isChanged = true;
				}
			}

			return isChanged;
		}

		/// <summary>
		/// Use this for writing pairing channel Information
		/// </summary>
		/// <param name="pairingNumber">Pairing number.</param>
		public void SavePairingChannelID(int pairingNumber)
		{
			Dictionary<string, string> itemsDictionary = ParseFileContent();
			var _appBrand = GetDictionaryKey();
			if (itemsDictionary == null)
			{
				itemsDictionary = new Dictionary<string, string>();
			}
			// Nothing is saved while the current address is 0. The value stored is pairingNumber,
			// not PairingAdress.
			if (ConfigurationManager.Instance.PairingAdress != 0x00)
			{
				// Remove then Add replaces an existing entry without throwing on a duplicate key.
				itemsDictionary.Remove(_appBrand);
				itemsDictionary.Add(_appBrand, pairingNumber.ToString());
				// The write happens only if the directory step succeeded; that step also refreshes
				// _filePath.
				if (CreateExternalStorageDirectory())
				{
					WriteToFile(itemsDictionary);
				}
			}
		}

		/// <summary>
		/// For brand B the key is B, or B + "_SharedPairingId_MF" in MF mode. Entries for the two
		/// modes are kept apart in the same file.
		/// </summary>
		string GetDictionaryKey()
		{
			string _appBrand = string.Empty;

			if (ConfigurationManager.Instance.IsMfModeActive)
			{
				_appBrand = ApplicationUtils.GetAppBrand() + MfDictionaryKeySuffix;
			}
			else
			{
				_appBrand = ApplicationUtils.GetAppBrand();
			}
			return _appBrand;
		}
			 
		#endregion
	}
}
