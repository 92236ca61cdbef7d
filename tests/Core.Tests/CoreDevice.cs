/*
 * Sets up, once per test run, the shared environment that every test relies on. It picks a fresh
 * temporary SQLite database path and sets the database brand. It also builds an Autofac container
 * with the real serialization and tracking services and with doubles for tone playback,
 * end-of-life file storage, migration and version fetching. The doubles and their data are public
 * statics, so tests can read what was played, exported or requested and can script the version
 * reply. All tests share this database, container and static state, so the assembly attribute
 * turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using ARC.Core.BusinessLayer.Managers.HttpManager;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    /// <summary>
    /// Plays the app's part for the libraries: the database path and brand, and the services the
    /// app registers in the IoC container, with recording doubles for the device-bound ones.
    /// </summary>
    static class CoreDevice
    {
        public static readonly RecordingPlayer Player = new RecordingPlayer();
        public static readonly MemoryFileService ExportFile = new MemoryFileService();
        /// <summary>
        /// Set by a test before a version check; Fetcher returns it unchanged as the server reply.
        /// </summary>
        public static string VersionReply;
        /// <summary>
        /// Fetcher stores the last URI it was asked for here, so a test can check how the request
        /// was built.
        /// </summary>
        public static Uri VersionRequest;

        /// <summary>
        /// Runs before any test code in the assembly, so the path, brand and container are ready
        /// before the first manager is used. The GUID in the file name gives each run its own
        /// database file.
        /// </summary>
        [ModuleInitializer]
        internal static void Boot()
        {
            ARCDatabase.DbPath = Path.Combine(Path.GetTempPath(), "arc-core-tests-" + Guid.NewGuid().ToString("N") + ".db3");
            ARCDatabase.Brand = EnumBrandCode.Evvidor;
            var builder = new ContainerBuilder();
            builder.RegisterType<AppCenterTracker>().As<IAppCenterTracker>();
            builder.RegisterType<SerializationService>().As<ISerializationService>();
            // These are registered as instances, so the container hands out the same objects that
            // tests inspect through Player and ExportFile.
            builder.RegisterInstance(Player).As<IPlayer>();
            builder.RegisterInstance(ExportFile).As<IEndOfLifeFileService>();
            builder.RegisterInstance(new Migrator()).As<IAppMigrator>();
            builder.RegisterInstance(new Fetcher()).As<IVersionDataFetcher>();
            IoC.IoCContainer = builder.Build();
        }

        public class RecordingPlayer : IPlayer
        {
            public readonly List<byte[]> Played = new List<byte[]>();

            public void PlayTone(byte[] tone)
            {
                lock (Played) Played.Add(tone);
            }

            public IList<byte[]> WaitFor(int count)
            {
                // Polls up to 100 times at 50 ms, about five seconds in all, until at least count
                // tones have arrived. It then returns a snapshot whatever the count, so a short
                // list makes the caller's assertion fail instead of hanging.
                for (int i = 0; i < 100 && Played.Count < count; i++)
                    Thread.Sleep(50);
                lock (Played) return Played.ToArray();
            }
        }

        public class MemoryFileService : IEndOfLifeFileService
        {
            public string Content;
            public void Clear() { Content = string.Empty; }
            /// <summary>
            /// Create keeps existing content and only turns a missing file (null Content) into an
            /// empty one. Delete sets null, so IsExists then reports false.
            /// </summary>
            public void Create() { Content = Content ?? string.Empty; }
            public void Delete() { Content = null; }
            public bool IsExists() { return Content != null; }
            public string Read() { return Content; }
            public void Write(string data) { Content = data; }
        }

        class Migrator : IAppMigrator
        {
            public void ApplyMigrationData(MigrationData migrationData) { }

            public MigrationData ReadMigrationData()
            {
                // The exported data is read from the live settings, so a test controls it by
                // setting Language and PairingAdress before exporting. The address is written with
                // its default ToString.
                return new MigrationData { LanguageLocale = ConfigurationManager.Instance.Language, AcousticAddressLeft = ConfigurationManager.Instance.PairingAdress.ToString() };
            }
        }

        class Fetcher : IVersionDataFetcher
        {
            public string Retrieve(Uri uri)
            {
                VersionRequest = uri;
                return VersionReply;
            }
        }
    }
}
