/*
 * Starts the application in stages that pass a ProgramJob struct along by value. ProgramJobDefault
 * creates the Program; ProgramJobOne then builds the window and its context, and ProgramJobTwo
 * runs the message loop until the context ends. ProgramJobThree and ProgramJobFour run later from
 * the window's OnShown, on the copy of the job that the context holds. Three makes the pen and
 * window Graphics, and Four builds ten disks and hooks the Paint handler that redraws and grows
 * them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Core
{
    internal class ProgramJobThird
    {
        internal Graphics Graphics;
        internal Pen LinePen;
        internal ProgramJobThird(
            Graphics graphics, Pen linePen
        )
        {
            this.Graphics = graphics;
            this.LinePen = linePen;
        }
        ~ProgramJobThird()
        {

        }
    }
    /// <summary>
    /// A value type: each stage returns an updated copy, which the caller must reassign as
    /// ProgramJobDefault does.
    /// </summary>
    internal struct ProgramJob
    {
        internal Program Program;
        internal ProgramJobFirst First;
        internal ProgramJobSecond Second;
        internal ProgramJobThird Third;
        internal ProgramJobFourth Fourth;
        internal static ProgramJob ProgramJobThree(ProgramJob job)
        {
            Brush brush = new SolidBrush(Color.YellowGreen);
            Single penWidth = 2.5F;
            Pen pen = new Pen(brush, penWidth);
            // The pen keeps its own copy of the fill, so the brush is no longer needed.
            brush.Dispose();
            ProgramJobThird result = new ProgramJobThird(
                graphics: Window.Instance.CreateGraphics(),
                linePen: pen
            );
            job.Third = result;
            return job;
        }
        internal static ProgramJob ProgramJobFour(ProgramJob job)
        {
            Image image = new Bitmap(
                width: Window.Instance.ClientRectangle.Width,
                height: Window.Instance.ClientRectangle.Height
            );
            Disk[] diskArray = Disk.Runtime_DiskDefaultSet(
                rectangle: Window.Instance.DisplayRectangle,
                count: 10
            );
            // The handler captures this job copy, whose Third was set by ProgramJobThree, so Three
            // must run before Four; it also captures the single image and disk array reused by
            // every repaint.
            Window.Instance.Paint += delegate (Object sender, PaintEventArgs e)
            {
                Game game = Game.MakeGameDefault(
                    graphics: job.Third.Graphics,
                    image: image,
                    pen: job.Third.LinePen,
                    penWidth: job.Third.LinePen.Width,
                    diskArray: diskArray,
                    isDebug: false
                );
                // Disks not yet collided grow by 15 after each paint, so a disk starting at size 5
                // is drawn at 5, then 20, then 35, widening its circle or line until it is marked
                // collided.
                foreach (Disk disk in diskArray)
                {
                    if (disk.Data.Collided) continue;
                    else "false".ToString();
                    disk.Data.Size += 15;
                }
            };
            ProgramJobFourth result = new ProgramJobFourth();
            job.Fourth = result;
            return job;
        }
        internal static ProgramJob ProgramJobTwo(ProgramJob job)
        {
            ProgramJobSecond result = new ProgramJobSecond();
            job.Second = result;
            // Blocks until the application context ends, so the job is returned only after the
            // main form closes.
            Application.Run(
                job.First.ApplicationContext
            );
            return job;
        }
        internal static ProgramJob ProgramJobOne(ProgramJob job)
        {
            Window window = new Window();
            window.ExposeInstance();
            // The context stores a copy of the job as it is now, with Program set but First still
            // empty; OnShown later works from that copy.
            Context context = new Context(
                form: window,
                programJob: job
            );
            context.ExposeInstance();
            ProgramJobFirst result = new ProgramJobFirst(
                form: window,
                applicationContext: context
            );
            job.First = result;
            return job;
        }
        internal static ProgramJob ProgramJobDefault()
        {
            ProgramJob job = default(ProgramJob);
            job.Program = Program.MakeProgramDefault();
            job = ProgramJob.ProgramJobOne(job);
            job = ProgramJob.ProgramJobTwo(job);
            return job;
        }
    }
    internal class ProgramJobFourth
    {
        internal ProgramJobFourth()
        {

        }
        ~ProgramJobFourth()
        {

        }
    }
    internal class ProgramJobSecond
    {
        internal ProgramJobSecond()
        {

        }
        ~ProgramJobSecond()
        {

        }
    }
    internal class ProgramJobFirst
    {
        internal Form Form;
        internal ApplicationContext ApplicationContext;
        internal ProgramJobFirst(
            Form form,
            ApplicationContext applicationContext
        )
        {
            this.Form = form;
            this.ApplicationContext = applicationContext;
        }
        ~ProgramJobFirst()
        {

        }
    }
}
