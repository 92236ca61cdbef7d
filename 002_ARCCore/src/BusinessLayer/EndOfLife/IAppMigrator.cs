namespace ARC.Core.BusinessLayer.EndOfLife
{
    using ARC.Core.BusinessLayer.EndOfLife.Model;

    /// <summary>
    /// Provides methods to read the migration data from migration file and write into migration file.
    /// </summary>
    public interface IAppMigrator
    {
        /// <summary>
        /// Writes to the migration file.
        /// </summary>
        /// <param name="migrationData">Migration data holding Migration data and HasPerformedMigration flag.</param>
        void ApplyMigrationData(MigrationData migrationData);

        /// <summary>
        /// Reads from the migration file.
        /// </summary>
        /// <returns>The reads from the file.</returns>
        MigrationData ReadMigrationData();
    }
}
