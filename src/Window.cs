/*
 * Defines the main form and the small interfaces it implements for its setup steps. Construction
 * runs CentralOrder, which sets styling, computes and applies size and position, and starts a
 * repaint timer. ExposeInstance publishes the form as the static Instance for other code. When the
 * form is first shown, OnShown runs the remaining job stages that set up drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Core
{
    interface IExposer
    {
        void ExposeReferences();
        void CleanReferences();
    }
    interface IExposable
    {
        void ExposeInstance();
        void CleanInstance();
    }
    interface ICentralOrder
    {
        void CentralOrder();
    }
    interface IStyleOrder
    {
        void StyleOrder();
    }
    interface IAssignOrder
    {
        void AssignOrder();
    }
    interface IDimensionOrder
    {
        Size DimensionSize { get; set; }
        Point DimensionLocation { get; set; }
        void DimensionOrder();
    }
    interface ITimeOrder
    {
        void TimeOrder();
    }
    class Window : Form, IExposable, ICentralOrder,
        IStyleOrder, IAssignOrder, IDimensionOrder, ITimeOrder
    {
        internal static Window Instance;
        public Size DimensionSize { get; set; }
        public Point DimensionLocation { get; set; }
        internal Window()
        {
            this.CentralOrder();
        }
        ~Window()
        {
            this.CleanInstance();
        }
        public void ExposeInstance()
        {
            Window.Instance = this;
        }
        public void CleanInstance()
        {
            Window.Instance = null;
        }
        public void StyleOrder()
        {
            this.Text = "Emulator";
            this.ShowIcon = false;
            this.BackColor = Color.BlueViolet;
            this.StartPosition = FormStartPosition.Manual;
        }
        public void AssignOrder()
        {
            this.Size = this.DimensionSize;
            this.Location = this.DimensionLocation;
        }
        public void DimensionOrder()
        {
            // The window is two-thirds of the primary screen's working area: a 1920 by 1040
            // working area gives 1280 by 693.
            Int32 width = (Int32)(Screen.PrimaryScreen.WorkingArea.Width / 1.5F);
            Int32 height = (Int32)(Screen.PrimaryScreen.WorkingArea.Height / 1.5F);
            Size size = new Size(
                width: width,
                height: height
            );
            this.DimensionSize = size;
            // Centering uses the full screen bounds, not the working area: on a 1920-wide screen,
            // 960 - 640 puts the left edge at 320.
            Int32 locationX = Screen.PrimaryScreen.Bounds.Width / 2 - width / 2;
            Int32 locationY = Screen.PrimaryScreen.Bounds.Height / 2 - height / 2;
            Point location = new Point(
                x: locationX,
                y: locationY
            );
            this.DimensionLocation = location;
        }
        public void TimeOrder()
        {
            // Every 500 ms the form is invalidated, raising Paint, so each tick draws one frame
            // and grows the disks once.
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Enabled = true;
            timer.Start();
            timer.Tick += delegate (Object sender, EventArgs e)
            {
                this.Invalidate();
            };
        }
        /// <summary>
        /// DimensionOrder must fill the size and location before AssignOrder applies them, and
        /// StyleOrder sets a manual start position so that the location is kept.
        /// </summary>
        public void CentralOrder()
        {
            this.StyleOrder();
            this.DimensionOrder();
            this.AssignOrder();
            this.TimeOrder();
        }
        /// <summary>
        /// Depends on Context.Instance being exposed with its job before the form is shown, which
        /// ProgramJobOne does before the message loop starts.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            ProgramJob job = ProgramJob.ProgramJobThree(
                job: Context.Instance.ProgramJob
            );
            job = ProgramJob.ProgramJobFour(
                job: job
            );
            base.OnShown(e);
        }
    }
}
