/*
 * Xunit tests drive start-up, disk placement, one drawn frame and collision marking through the
 * program's static entry points and then check the resulting state. Start-up goes through
 * ProgramJob.ProgramJobOne, and placement through Disk.Runtime_DiskDefaultSet. Drawing and
 * collision both go through the Frame helper, which creates a Window, calls ExposeInstance on it
 * and then calls Game.MakeGameDefault with a YellowGreen pen. Shape builds TopLeft disks with size
 * 5 and intent 0.2, then enlarges ClassA dots to size 20.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Core
{
    /// <summary>
    /// Window.Instance and Context.Instance are static, so every test lives in this one class,
    /// whose tests xunit runs one after another.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void StartMakesTheCentredWindowAndItsContext()
        {
            ProgramJob work = default(ProgramJob);
            work.Program = Program.MakeProgramDefault();
            ProgramJob job = ProgramJob.ProgramJobOne(work);
            Assert.Same(Window.Instance, job.First.Form);
            Assert.Same(Context.Instance, job.First.ApplicationContext);
            Assert.Same(Window.Instance, Context.Instance.MainForm);
            Assert.Same(work.Program, Context.Instance.ProgramJob.Program);
            Assert.Equal("Emulator", Window.Instance.Text);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // The cast truncates: a 1920 by 1040 working area gives 1280 by 693, since 1040 / 1.5
            // is 693.33.
            Assert.Equal(new Size(width: (Int32)(area.Width / 1.5F), height: (Int32)(area.Height / 1.5F)), Window.Instance.Size);
            Rectangle bounds = Screen.PrimaryScreen.Bounds;
            // Centring is measured against the full screen Bounds, not the working area. The
            // tolerance of one pixel absorbs integer halving of odd sizes.
            Assert.InRange(Window.Instance.Left + Window.Instance.Width / 2 - bounds.Width / 2, -1, 1);
            Assert.InRange(Window.Instance.Top + Window.Instance.Height / 2 - bounds.Height / 2, -1, 1);
        }

        [Fact]
        public void PlacingGivesRealShapesInsideTheRectangle()
        {
            Rectangle rectangle = new Rectangle(x: 0, y: 0, width: 200, height: 100);
            Disk[] diskArray = Disk.Runtime_DiskDefaultSet(rectangle: rectangle, count: 10);
            Assert.Equal(10, diskArray.Length);
            foreach (Disk disk in diskArray)
            {
                // InRange is inclusive, so a disk lying exactly on the rectangle's edge still
                // passes.
                Assert.InRange(disk.Data.X, 0, 200);
                Assert.InRange(disk.Data.Y, 0, 100);
                Assert.NotEqual(Disk.DiskType.Unset, disk.Data.Type);
                Assert.NotEqual(Disk.DiskDirection.Unset, disk.Data.Direction);
                Assert.Equal(5.0F, disk.Data.Size);
                Assert.InRange(disk.Data.Intent, 0.0F, 1.0F);
            }
            // A count of zero must give an empty array.
            Assert.Empty(Disk.Runtime_DiskDefaultSet(rectangle: rectangle, count: 0));
        }

        [Fact]
        public void DrawingPaintsTheFrameAndCopiesIt()
        {
            Disk dot = new Disk(x: 50, y: 50, type: Disk.DiskType.ClassA, direction: Disk.DiskDirection.TopLeft, size: 5, intent: 0.5F, debug: false);
            Disk dash = new Disk(x: 100, y: 60, type: Disk.DiskType.ClassB, direction: Disk.DiskDirection.TopLeft, size: 5, intent: 0.2F, debug: false);
            Bitmap image = new Bitmap(width: 300, height: 200);
            Bitmap screen = new Bitmap(width: 300, height: 200);
            ProgramTests.Frame(graphics: Graphics.FromImage(screen), image: image, diskArray: new Disk[] { dot, dash });
            // The point (150, 150) is far from both shapes, so it must keep the BlueViolet
            // background.
            Assert.Equal(Color.BlueViolet.ToArgb(), image.GetPixel(150, 150).ToArgb());
            // The dot's centre takes the pen colour.
            Assert.Equal(Color.YellowGreen.ToArgb(), image.GetPixel(50, 50).ToArgb());
            Assert.Equal(Color.YellowGreen.ToArgb(), image.GetPixel(1, 100).ToArgb());
            // (96, 59) is (100 - 4, 60 - 1), the tip offset for TopLeft, size 5 and intent 0.2.
            Assert.Equal(new PointF(96.0F, 59.0F), dash.Data.Head);
            // The screen bitmap only gets pixels through the graphics passed to Frame, so matching
            // colours here show the image was copied onto it.
            Assert.Equal(Color.YellowGreen.ToArgb(), screen.GetPixel(50, 50).ToArgb());
            Assert.Equal(Color.BlueViolet.ToArgb(), screen.GetPixel(150, 150).ToArgb());
        }

        [Fact]
        public void CollisionStopsOnlyALiveDashWhoseTipIsInALiveDot()
        {
            // TopLeft, Size 5 and Intent 0.2 put the tip at (X-4, Y-1).
            Disk dot = ProgramTests.Shape(x: 100, y: 100, type: Disk.DiskType.ClassA);
            // The tip lands at (100, 100), the dot's centre.
            Disk inside = ProgramTests.Shape(x: 104, y: 101, type: Disk.DiskType.ClassB);
            ProgramTests.Frame(diskArray: new Disk[] { dot, inside });
            Assert.True(dot.Data.Collided && inside.Data.Collided);

            dot = ProgramTests.Shape(x: 100, y: 100, type: Disk.DiskType.ClassA);
            // The tip lands at (196, 100), well outside a size 20 dot.
            Disk outside = ProgramTests.Shape(x: 200, y: 101, type: Disk.DiskType.ClassB);
            ProgramTests.Frame(diskArray: new Disk[] { dot, outside });
            Assert.False(dot.Data.Collided || outside.Data.Collided);

            // A stopped dash's tip inside a live dot marks no pair, nor the next live dash.
            dot = ProgramTests.Shape(x: 100, y: 100, type: Disk.DiskType.ClassA);
            Disk stopped = ProgramTests.Shape(x: 104, y: 101, type: Disk.DiskType.ClassB);
            // Marking the dash as collided beforehand makes it the stopped dash.
            stopped.Data.Collided = true;
            outside = ProgramTests.Shape(x: 200, y: 101, type: Disk.DiskType.ClassB);
            ProgramTests.Frame(diskArray: new Disk[] { dot, stopped, outside });
            Assert.False(dot.Data.Collided || outside.Data.Collided);
        }

        private static Disk Shape(Int32 x, Int32 y, Disk.DiskType type)
        {
            Disk disk = new Disk(x: x, y: y, type: type, direction: Disk.DiskDirection.TopLeft, size: 5, intent: 0.2F, debug: false);
            // Size is raised after construction so that dots are larger than dashes.
            if (type == Disk.DiskType.ClassA) disk.Data.Size = 20;
            return disk;
        }

        private static void Frame(Disk[] diskArray, Graphics graphics = null, Image image = null)
        {
            // Callers that only check collision state get a 300 by 200 scratch image.
            image = image ?? new Bitmap(width: 300, height: 200);
            new Window().ExposeInstance();
            // The pen colour YellowGreen is the colour the drawing test expects on shapes.
            Game.MakeGameDefault(
                graphics: graphics ?? Graphics.FromImage(new Bitmap(width: 300, height: 200)),
                image: image,
                pen: new Pen(new SolidBrush(Color.YellowGreen), 2.5F),
                penWidth: 2.5F,
                diskArray: diskArray,
                isDebug: false
            );
        }
    }
}
