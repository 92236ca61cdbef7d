/*
 * Static facade for HIProgram records: each method hands its id or item to the matching
 * ARCDatabase.Instance method and returns what that method gives back, with no caching or checks
 * in between.
 */
using System.Collections.Generic;

namespace ARC.Core
{
    public class ProgramRepository
    {
        protected static ProgramRepository me;

        static ProgramRepository()
        {
            me = new ProgramRepository();
        }

        protected ProgramRepository()
        {
        }

        public static HIProgram GetProgram(int id) {
            return ARCDatabase.Instance.GetHIProgram(id);
        }

        public static IEnumerable<HIProgram> GetPrograms() {
            return ARCDatabase.Instance.GetHIPrograms();
        }

		/// <summary>
		/// Clears all stored programs in a single database call and passes back the int that
		/// DeleteAllHIPrograms returns.
		/// </summary>
		public static int DeleteAllPrograms()
		{
			return ARCDatabase.Instance.DeleteAllHIPrograms();
		}


        public static int SaveProgram(HIProgram item)
        {
            return ARCDatabase.Instance.SaveHIProgram(item);
        }

        public static int DeleteProgram(int id)
        {
            return ARCDatabase.Instance.DeleteHIProgram(id);
        }    
    }
}
