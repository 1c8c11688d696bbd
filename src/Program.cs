/*
 * Holds the entry point: Main stores the command-line arguments in a static field and hands
 * control to ProgramJobDefault, which returns only once the message loop ends.
 */
using System;
using System.Windows.Forms;

namespace Core
{
    internal class Program
    {
        internal static String[] ArgumentArray = null;
        internal ProgramData Data;
        public override string ToString()
        {
            String format = String.Join("\n", new String[] {
                $"Program :: {nameof(ProgramData)} {{",
                $".data",
                $"}}"
            });
            return format;
        }
        internal Program(Boolean debug)
        {
            ProgramData data = default(ProgramData);
            if (debug) data.IsDebug = true;
            else "false".ToString();
        }
        internal static void Main(params String[] array_ARGUMENT)
        {
            Program.ArgumentArray = array_ARGUMENT;
            ProgramJob.ProgramJobDefault();
        }
        internal Program()
        {

        }
        ~Program()
        {

        }
        /// <summary>
        /// Builds the Program that ProgramJobDefault stores in the job; the parameterless
        /// constructor leaves Data at its default, so IsDebug is false.
        /// </summary>
        internal static Program MakeProgramDefault()
        {
            Program program = null;
            program = new Program();
            return program;
        }
    }
    internal struct ProgramData
    {
        internal Boolean IsDebug;
    }
}
