namespace ARC.Core.BusinessLayer.EndOfLife
{
    using ARC.Core.BusinessLayer.EndOfLife.Model;

    /// <summary>
    /// Provides services to deal with migration and import/export of user data for internal use.
    /// </summary>
    public interface IAppMigrationService
    {
        /// <summary>
        /// Apply the migration to the shared preference.
        /// </summary>
        /// <param name="migrationData">Holding data necessary for the migration.</param>
        void Apply(MigrationData migrationData);

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        void Delete();

        /// <summary>
        /// Determines whether data to be migrated exists.
        /// </summary>
        /// <returns><c>true</c> if the migration file exists; otherwise, <c>false</c>.</returns>
        bool IsDataExists();

        /// <summary>
        /// Determines whether data to be migrated is valid.
        /// </summary>
        /// <returns><c>true</c> if the data to be migrated is valid; otherwise, <c>false</c>.</returns>
        bool IsDataValid();

        /// <summary>
        /// Exports the migration file.
        /// </summary>
        void ExportMigrationData();

        /// <summary>
        /// Imports the migration file.
        /// </summary>
        void ImportMigrationData();
    }
}
