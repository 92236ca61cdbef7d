using System.Collections.Generic;
using System.Text;

namespace ARC.Core
{
    /// <summary>
    /// This class does the funtionality to create or reset the program.
    /// </summary>
    public class HIProgramGenerator
    {
        /// <summary>
        /// Create the program list
        /// </summary>
        /// <param name="programNumber">number of programs</param>
        /// <param name="tinitusNumberList">Tinitus number list</param>
        public void CreateProgramList(int programNumber, IList<object> tinitusNumberList)
        {
            //To clear all the programs
            ProgramManager.DeleteAll();

            //To reset the tinitus masker
            ConfigurationManager.Instance.IsTinnitusNumberKnown = false;
            // Both tinnitus flags are reset before the loop, so they end up true only if this call
            // finds a match.
            ConfigurationManager.Instance.IsHaveTinnitusMasker = false;

            //To Check the program number is greater than zero.
            if (programNumber > 0)
            {
                //to configure the program.
                ConfigurationManager.Instance.NumberOfPrograms = programNumber;
                // NoOfTinnitusMasker is cleared here and filled only after the loop, so the old
                // value is not kept if saving fails partway.
                ConfigurationManager.Instance.IsNumberOfProgramsKnown = true;
                ConfigurationManager.Instance.NoOfTinnitusMasker = string.Empty;

                //To create the program list.
                var tinitusNoBuilder = new StringBuilder();
                for (var loop = 0; loop < ConfigurationManager.Instance.NumberOfPrograms; loop++)
                {
                    var program = new HIProgram();
                    // The list holds objects, so Contains matches only boxed ints equal to a
                    // zero-based index; long or string values never match.
                    if (tinitusNumberList.Contains(loop))
                    {
                        ConfigurationManager.Instance.IsHaveTinnitusMasker = true;
                        ConfigurationManager.Instance.IsTinnitusNumberKnown = true;
                        // Program numbers are joined with no separator, e.g. indexes 1 and 3 give
                        // "24", and numbers of 10 or more can't be told apart.
                        tinitusNoBuilder.Append((loop + 1).ToString());
                        program.Name = "Tinnitus";
                        program.TinitusMasker = true;
                    }
                    else
                    {
                        program.Name = (loop + 1) + string.Empty;
                        program.TinitusMasker = false;
                    }

                    program.VolumeControlAvailable = true;
                    program.SoundControlAvailable = true;
                    // Only the first program starts selected, which matches ActiveProgramNo being
                    // set to 1 below.
                    program.IsSelected = loop == 0 ? true : false;
                    program.IsNameChanged = false;
                    program.ProgramID = loop + 1;
                    // Volume, sound balance and tinnitus values all start at 7.
                    program.SBValue = 7;
                    program.VCValue = 7;
                    program.TinnitusValue = 7;
                    //To Save the program in Database
                    ProgramManager.SaveProgram(program);
                }
                
                ConfigurationManager.Instance.NoOfTinnitusMasker = tinitusNoBuilder.ToString();
                ConfigurationManager.Instance.ActiveProgramNo = 1;
             }
            else
             {
                //To Create default program list
                CreateDefaultProgramList();
             }
        }        

        /// <summary>
        /// Create the default program list
        /// </summary>
        private void CreateDefaultProgramList()
        {
            // With zero or negative input, one program named "1" is created;
            // IsNumberOfProgramsKnown and ActiveProgramNo stay as they were.
            ConfigurationManager.Instance.NumberOfPrograms = 1;
            //To create the program list.
            for (var loop = 0; loop < ConfigurationManager.Instance.NumberOfPrograms; loop++)
            {
                var program = new HIProgram
                                  {
                                      Name = (loop + 1) + string.Empty,
                                      IsSelected = loop == 0 ? true : false, 
                                      IsNameChanged = false,
                                      ProgramID = loop + 1, 
                                      VCValue = 7, 
                                      TinnitusValue = 7, 
                                      SBValue = 7,
                                      SoundControlAvailable = true, 
                                      VolumeControlAvailable = true
                                  };
                //To Save the program in Database
                ProgramManager.SaveProgram(program);
            }
        }
    }
}
