/*
 * Keeps one string in a text file in a shared public external-storage folder. The string is
 * encrypted with EncryptionService on write and decrypted on read, using a fixed key. The
 * constructor computes the path once, and every operation checks for the file first. Failures are
 * wrapped in FileServiceException.
 */
using System;
using System.IO;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.Managers.FileException;
using com.siemens.hearing.arc.androidapp.EndOfLife.Encryption;

namespace com.siemens.hearing.arc.androidapp.EndOfLife
{
    public class EndOfLifeFileService : IEndOfLifeFileService
    {
        private string _filePath;
        /// <summary>
        /// This key is passed to both Encrypt and Decrypt. Changing it makes files that already
        /// exist unreadable.
        /// </summary>
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
        private const string _sharedFolderName = "Taltalin";
        private const string _fileName = "MigrationData.txt";

        private string _fileDirectory;
        public EndOfLifeFileService()
        {
            SetFilePath();
        }

        private void SetFilePath()
        {
            // Example result: the public directory path plus "/Taltalin/MigrationData.txt".
            _fileDirectory = Android.OS.Environment.GetExternalStoragePublicDirectory(_sharedFolderName) + "/";
            _filePath = _fileDirectory + _fileName;
        }

        public void Clear()
        {
            try
            {
                if (IsExists())
                {
                    // The file is emptied rather than deleted, so IsExists stays true afterwards.
                    File.WriteAllText(_filePath, string.Empty);
                }
            }
            catch (Exception exception)
            {
                throw new FileServiceException("Data in the file could not be cleared", exception);
            }
        }

        public void Create()
        {
            try
            {
                if (!IsExists())
                {
                    Directory.CreateDirectory(_fileDirectory);
                    // File.Create returns an open stream. Closing it releases the handle so later
                    // writes can open the file.
                    File.Create(_filePath).Close();
                }
            }
            catch (Exception exception)
            {
                throw new FileServiceException($"File could not be created", exception);
            }
        }

        public void Delete()
        {
            try
            {
                if (IsExists())
                {
                    File.Delete(_filePath);
                }
            }
            catch (Exception exception)
            {
                throw new FileServiceException($"File could not be deleted", exception);
            }
        }

        public bool IsExists()
        {
            return File.Exists(_filePath);        
        }

        public string Read()
        {
            string data = string.Empty;
            try
            {
                if (IsExists())
                {
                    data = File.ReadAllText(_filePath);
                    // A file emptied by Clear, or one holding the plain "NULL" marker, has no ';'.
                    // Decrypt then throws, and Read reports a FileServiceException.
                    data = data.Decrypt(EncryptionKey);
                }
            }
            catch (Exception exception)
            {
                throw new FileServiceException("Could not read the data in the file", exception);
            }

            return data;
        }

        public void Write(string data)
        {
            try
            {
                if (!IsExists())
                {
                    // WriteAllText does not create missing directories, so Create makes sure the
                    // folder exists first.
                    Create();
                }
                // Only the exact, case-sensitive string "NULL" is stored as plain text; every
                // other value is encrypted.
                if (data == "NULL")
                {
                    File.WriteAllText(_filePath, data);
                }

                else
                {
                    var encryptedData = data.Encrypt(EncryptionKey);
                    File.WriteAllText(_filePath, encryptedData);
                }
            }
            catch (Exception exception)
            {
                throw new FileServiceException("Could not write the data in the file", exception);
            }
        }
    }
}
