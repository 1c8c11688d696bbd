/*
 * Wraps the main form in a WinForms application context that carries the program's job state, and
 * can publish itself as the static Instance the window reads once shown.
 */
using System.Windows.Forms;

namespace Core
{
    class Context : ApplicationContext, IExposable
    {
        internal static Context Instance = null;
        internal ProgramJob ProgramJob;
        internal Context(Form form, ProgramJob programJob)
        {
            this.ProgramJob = programJob;
            this.MainForm = form;
        }
        ~Context()
        {
            this.CleanInstance();
        }
        public void ExposeInstance()
        {
            Context.Instance = this;
        }
        public void CleanInstance()
        {
            Context.Instance = null;
        }
    }
}
