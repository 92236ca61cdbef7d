/*
 * Identifies one program by id and name, with a tinnitus flag.
 */
namespace ARC.Core.BusinessLayer.EndOfLife.Model
{
    public class ProgramMigrationData
    {
        public string ProgramID { get; set; }

        public string ProgramName { get; set; }

        public bool IsTinnitus { get; set; }

    }
}
