namespace ARC.Core.BusinessLayer.EndOfLife
{
    /// <summary>
    /// Provides methods to deal with a migration file used for internal purposes of the app.
    /// </summary>
    public interface IEndOfLifeFileService
    {
        /// <summary>
        /// Clear the migration file.
        /// </summary>
        void Clear();

        /// <summary>
        /// Create the migration file.
        /// </summary>
        void Create();

        /// <summary>
        /// Delete the migration file.
        /// </summary>
        void Delete();

        /// <summary>
        /// Determines whether this migration file exists.
        /// </summary>
        /// <returns><c>true</c>, if the migration file exists, <c>false</c> otherwise.</returns>
        bool IsExists();

        /// <summary>
        /// Reads the migration file.
        /// </summary>
        /// <returns>Migration data stored in the migration file.</returns>
        string Read();

        /// <summary>
        /// Writes the migration file.
        /// </summary>
        /// <param name="data">Data to write on the migration file.</param>
        void Write(string data);
    }
}
