using System.Collections.Generic;

namespace ARC.Core
{
    /// <summary>
    /// This class used to handle all program functionalities
    /// </summary>
    public static class ProgramManager
    {
        /// <summary>
        /// To get the program
        /// </summary>
        /// <param name="id">program id</param>
        /// <returns>stored program</returns>
        public static HIProgram GetProgram(int id)
        {
            // Static facade over ProgramRepository; results are returned as the repository gives
            // them.
            return ProgramRepository.GetProgram(id);
        }

        /// <summary>
        /// To get all stored programs
        /// </summary>
        /// <returns>stored programs</returns>
        public static IList<HIProgram> GetPrograms()
        {
            // Returns a new List copy, so editing it does not change the repository's sequence.
            return new List<HIProgram>(ProgramRepository.GetPrograms());
        }

        /// <summary>
        /// To delete the program
        /// </summary>
        /// <param name="id">program id</param>
        /// <returns>status of the delete</returns>
        public static int DeleteProgram(int id)
        {
            return ProgramRepository.DeleteProgram(id);
        }

        /// <summary>
        /// To delete the all programs
        /// </summary>
        /// <returns>status of the delete</returns>
        public static int DeleteAll()
        {
            // Removes every program; HIProgramGenerator calls this before rebuilding the list.
            return ProgramRepository.DeleteAllPrograms();
        }

        /// <summary>
        /// To save the programs
        /// </summary>
        /// <param name="program">program</param>
        /// <returns>status of the save</returns>
        public static int SaveProgram(HIProgram program)
        {
            return ProgramRepository.SaveProgram(program);
        }

        /// <summary>
        /// To save the program list
        /// </summary>
        /// <param name="hiProgramList">list of HI Programs</param>
        /// <returns>sum of the save statuses</returns>
        public static int SavePrograms(IList<HIProgram> hiProgramList)
        {
            // An empty list returns 0, the same as a list whose saves each report 0.
            var status = 0;
            foreach (var program in hiProgramList)
            {
                // The statuses are summed, so a nonzero total does not show which program's save
                // reported what.
                status = status + ProgramRepository.SaveProgram(program);
            }
            return status;
        }
    }
}
