/*
 * Moves app state between installs through a file. Export serializes the migrator's data to JSON
 * and writes it through the end-of-life file service. Import reads that file back, deserializes it
 * into MigrationData and passes it to the migrator. IsDataExists and IsDataValid let a caller
 * check the file first, and Delete removes it. Validation, export and import failures are rethrown
 * wrapped in MigrationServiceException.
 */
using ARC.Core.BusinessLayer.EndOfLife.Model;
using ARC.Core.BusinessLayer.Managers.HttpManager;
using Autofac;
using Common.Core;
using Common.Core.AppCenter;
using static Common.Core.IoC;
using System;

namespace ARC.Core.BusinessLayer.EndOfLife
{
    public class AppMigrationService : IAppMigrationService
    {
        IEndOfLifeFileService _eolFileService;
        ISerializationService _serializationService;
        const string FilePath = "";
        IAppCenterTracker _appCenterTracker;
        IAppMigrator _appMigrator;

        public AppMigrationService()
        {
            ResolveContainerObjects();
        }

        /// <summary>
        /// Resolves all four services inside a short-lived lifetime scope and keeps the instances
        /// in fields after the scope is disposed.
        /// </summary>
        private void ResolveContainerObjects()
        {
            using (ILifetimeScope scope = IoCContainer.BeginLifetimeScope())
            {
                _serializationService = scope.Resolve<ISerializationService>();
                _appCenterTracker = scope.Resolve<IAppCenterTracker>();
                _appMigrator = scope.Resolve<IAppMigrator>();
                _eolFileService = scope.Resolve<IEndOfLifeFileService>();
            }
        }

        public void Apply(MigrationData migrationData)
        {
        }

        public void Delete()
        {
            _eolFileService.Delete();
        }

        public bool IsDataExists()
        {
            return _eolFileService.IsExists();
        }

        /// <summary>
        /// Re-resolves the services, then returns true only when the file deserializes to a
        /// non-null MigrationData. SerializationService returns default on parse errors, so
        /// malformed JSON gives false rather than an exception. A read failure is tracked and then
        /// rethrown.
        /// </summary>
        public bool IsDataValid()
        {
            ResolveContainerObjects();
            var isValid = false;
            try
            {

                var fileData = _eolFileService.Read();

                var eolData = _serializationService.DeserializeJsonString<MigrationData>(fileData);
                if (eolData != null)
                {
                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                _appCenterTracker.TrackException(ex);
                isValid = false;
                throw new MigrationServiceException("The data is invalid", ex);
            }
            return isValid;
        }

        public void ExportMigrationData()
        {
            try
            {
                // Only a paired app exports its migrator data. Otherwise the literal "NULL" is
                // written, so a file still exists afterwards.
                if (ConfigurationManager.Instance.IsPaired)
                {
                    var migrationData = _appMigrator.ReadMigrationData();
                    var eolData = _serializationService.SerializeJsonString(migrationData);
                    _eolFileService.Write(eolData);
                }
                else
                {
                    _eolFileService.Write("NULL");
                }
            }
            catch (Exception ex)
            {
                throw new MigrationServiceException("Data export failed", ex);
            }
        }

        public void ImportMigrationData()
        {
            try
            {
                var fileData = _eolFileService.Read();
                var eolData = _serializationService.DeserializeJsonString<MigrationData>(fileData);
                _appMigrator.ApplyMigrationData(eolData);
            }
            catch (Exception ex)
            {
                throw new MigrationServiceException("Data import failed", ex);
            }
        }

    }
}
