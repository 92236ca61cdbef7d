namespace ARC.Core.BusinessLayer.EndOfLife.Model
{
    /// <summary>
    /// Only applications using the iOS and Android Application Navigator need to implement this interface.
    /// These application navigator protocols call the method "PerformMigration()" on all classes that 
    /// implement this interface in their External Dependency Layer. 
    /// </summary>
    public interface IAppMigrationHandler
    {
        /// <summary>
        /// Concrete implementation of "PerformMigration()" should call the migration service "AppMigrationService" in the layer
        /// "Common.Core.BO.Core/EndOfLife/Services" passing concrete 'MigrationDataHandler' object that implements the interface
        /// "IAppMigrator". 
        /// </summary>
        void PerformMigration();
    }
}
