/*
 * Keeps one shared SQLite connection to the file at DbPath and gives each of four stored record
 * types the same operations: list all, fetch by ID, save, delete by ID and delete all. The first
 * read of Instance builds the connection, which opens or creates the file and makes sure each
 * table exists, so DbPath has to be set before then. Saving treats an ID of 0 as a new row to
 * insert and any other ID as an existing row to update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core;
using SQLite;
using System.Globalization;

namespace ARC.Core
{
    public class ARCDatabase : SQLiteConnection
    {
        /// <summary>
        /// Built lazily by Instance and reused for the rest of the process.
        /// </summary>
        static ARCDatabase instance;

        public static EnumBrandCode Brand { get; set; }
        public static string DbPath { get; set; }

        /// <summary>
        /// Create makes the file if it is missing, and FullMutex puts SQLite in serialized mode so
        /// this one connection can be used from several threads.
        /// </summary>
        public ARCDatabase()
            : base(DbPath, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex, false)
        {
            // CreateTable leaves an existing table and its rows in place, so running it on each
            // start keeps stored data.
            CreateTable<PairingAdress>();
            CreateTable<HIProgram>();
            CreateTable<ApplicationConfiguration>();
            CreateTable<SmartRelayConfig>();
        }

        public static  ARCDatabase Instance
        {
            get
            {
                // The first caller creates the connection from the current DbPath, and later
                // changes to DbPath do not affect it.
                if (instance == null)
                {
                    instance = new ARCDatabase();
                }
                return instance;
            }
        }

        public IEnumerable<PairingAdress> GetPairingAddresses()
        {
            // The query is deferred, so rows are read only when the result is enumerated.
            return (from i in Table<PairingAdress>() select i);
        }

        public PairingAdress GetPairingAdress(int id)
        {
            // Returns null when no row has that ID.
            return Table<PairingAdress>().Where(i => i.ID == id).FirstOrDefault();
        }

        public int SavePairingAdress(PairingAdress item)
        {
            // An ID of 0 marks an item that was never stored; an item with ID 7, for example, is
            // updated in place and 7 is returned.
            if (item.ID != 0)
            {
                Update(item);
                return item.ID;
            }
            else
            {
                // sqlite-net's Insert returns the number of rows added rather than the new key, so
                // this branch returns a row count.
                return Insert(item);
            }
        }

        public int DeletePairingAdress(int id)
        {
            // Only the ID of this throwaway item is used, as the key of the row to remove; the
            // result is the count of rows deleted, which is 0 if none matched.
            return Delete<PairingAdress>(new PairingAdress { ID = id });
        }

        public int DeleteAllPairingAdress()
        {
            // Removes every row of the table and returns how many were removed.
            return DeleteAll<PairingAdress>();
        }

        public IEnumerable<HIProgram> GetHIPrograms()
        {
            return (from i in Table<HIProgram>() select i);
        }

        public HIProgram GetHIProgram(int id)
        {
            return Table<HIProgram>().Where(i => i.ID == id).FirstOrDefault();
        }

        public int SaveHIProgram(HIProgram item)
        {
            if (item.ID != 0)
            {
                Update(item);
                return item.ID;
            }
            else
            {
                return Insert(item);
            }
        }

        public int DeleteHIProgram(int id)
        {
            return Delete<HIProgram>(new HIProgram { ID = id });
        }

        public int DeleteAllHIPrograms()
        {
            return DeleteAll<HIProgram>();
        }

        public IEnumerable<ApplicationConfiguration> GetConfigurations()
        {
            return (from i in Table<ApplicationConfiguration>() select i);
        }

        public ApplicationConfiguration GetConfiguration(int id)
        {
            return Table<ApplicationConfiguration>().Where(i => i.ID == id).FirstOrDefault();
        }

        public int SaveConfiguration(ApplicationConfiguration item)
        {
            if (item.ID != 0)
            {
                try
                {
                    DateTime date = DateTime.ParseExact(item.TimestampOfFirstLaunch.ToString("MMMM dd, yyyy"), "dd.MM.yyyy HH:mm:ss", new System.Globalization.CultureInfo("de-DE"));
                }
                catch (Exception)
                {
                    var localDataTime = DateTime.Now.ToUniversalTime();
                }
                
                Update(item);
                return item.ID;
            }
            else
            {
                return Insert(item);
            }
        }

        public int DeleteConfiguration(int id)
        {
            return Delete<ApplicationConfiguration>(new ApplicationConfiguration { ID = id });
        }

        public int DeleteAllConfiguration()
        {
            return DeleteAll<ApplicationConfiguration>();
        }


        #region SRCF
        public IEnumerable<SmartRelayConfig> GetAllSRCF()
        {
            return (from i in Table<SmartRelayConfig>() select i);
        }

        public SmartRelayConfig GetSRCF(int id)
        {
            return Table<SmartRelayConfig>().Where(i => i.ID == id).FirstOrDefault();
        }

        public int SaveSRCF(SmartRelayConfig item)
        {
            if (item.ID != 0)
            {
                Update(item);
                return item.ID;
            }
            else
            {
                return Insert(item);
            }
        }

        public int DeleteSRCF(int id)
        {
            return Delete<SmartRelayConfig>(new SmartRelayConfig { ID = id });
        }

        public int DeleteAllSRCF()
        {
            return DeleteAll<SmartRelayConfig>();
        }
        #endregion
    }
}
