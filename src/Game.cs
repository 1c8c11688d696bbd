/*
 * Renders one frame of the simulation into an off-screen image and detects collisions between
 * disks. MakeGameDefault clears the image and draws a border. It fills each ClassA disk as a
 * circle, then draws each ClassB disk as a line whose end point becomes its Head. Finally it marks
 * ClassA/ClassB pairs whose Head lies inside the circle, copies the image to the target Graphics
 * and wraps it in a Game.
 */
using System;
using System.Drawing;

namespace Core
{
    internal class Policy
    {
        /// <summary>
        /// Passed as the debug flag for every disk built by Runtime_MakeDiskDefault.
        /// </summary>
        internal static Boolean DiskDebugPolicy = false;
        internal static Boolean DiskInfoPolicy = false;
    }
    internal struct GameData
    {
        internal Image Image;
        internal Boolean IsDebug;
    }
    internal class Game
    {
        internal GameData Data;
        internal Game()
        {

        }
        ~Game()
        {

        }
        public override string ToString()
        {
            return this.Data.ToString();
        }
        internal Game(
            Image image, Boolean debug
        )
        {
            GameData data = default(GameData);
            data.Image = image;
            if (debug) data.IsDebug = true;
            else "false".ToString();
            this.Data = data;
        }
        internal static Game MakeGameDefault(
            Graphics graphics,
            Image image,
            Pen pen, Single penWidth,
            Disk[] diskArray,
            Boolean isDebug
        )
        {
            Game game = null;
            // All drawing goes to the image first and reaches the screen in one unscaled copy at
            // the end, after the image Graphics is released.
            Graphics gi = Graphics.FromImage(image);
            gi.Clear(Color.BlueViolet);
            // Strokes straddle the rectangle edge, so the border is inset by half the pen width:
            // with width 2.5 the frame starts at 1.25 and is 2.5 smaller, keeping the stroke
            // inside the client area.
            Single w = Window.Instance.ClientRectangle.Width - penWidth;
            Single h = Window.Instance.ClientRectangle.Height - penWidth;
            Single x = penWidth / 2;
            Single y = penWidth / 2;
            gi.DrawRectangle(pen, x, y, w, h);
            foreach (var disk in diskArray)
            {
                if (disk.Data.Type != Disk.DiskType.ClassA) continue;
                else "false".ToString();
                Single diskW = disk.Data.Size;
                Single diskH = disk.Data.Size;
                Single diskX = disk.Data.X - diskW / 2;
                Single diskY = disk.Data.Y - diskH / 2;
                // Pen.Brush hands back a new brush on each call, so it is released after use.
                Brush brush = pen.Brush;
                gi.FillEllipse(brush, diskX, diskY, diskW, diskH);
                brush.Dispose();
            }
            foreach (var disk in diskArray)
            {
                if (disk.Data.Type != Disk.DiskType.ClassB) continue;
                else "false".ToString();
                Single xMain = disk.Data.X;
                Single yMain = disk.Data.Y;
                Single xSlave = xMain;
                Single ySlave = yMain;
                // The line leaves the center with offsets Size*(1-Intent) and Size*Intent, split
                // between the axes by direction: Size 20, Intent 0.25 and TopLeft give an end
                // point 15 left and 5 up, while TopRight gives 5 right and 15 up. An Unset
                // direction leaves the head at the center.
                switch (disk.Data.Direction)
                {
                    case Disk.DiskDirection.TopLeft:
                        xSlave -= disk.Data.Size * (1.0F - disk.Data.Intent);
                        ySlave -= disk.Data.Size * (1.0F - (1.0F - disk.Data.Intent));
                        break;
                    case Disk.DiskDirection.TopRight:
                        xSlave += disk.Data.Size * (1.0F - (1.0F - disk.Data.Intent));
                        ySlave -= disk.Data.Size * (1.0F - disk.Data.Intent);
                        break;
                    case Disk.DiskDirection.BottomLeft:
                        xSlave -= disk.Data.Size * (1.0F - disk.Data.Intent);
                        ySlave += disk.Data.Size * (1.0F - (1.0F - disk.Data.Intent));
                        break;
                    case Disk.DiskDirection.BottomRight:
                        xSlave += disk.Data.Size * (1.0F - (1.0F - disk.Data.Intent));
                        ySlave += disk.Data.Size * (1.0F - disk.Data.Intent);
                        break;
                }
                gi.DrawLine(pen, xMain, yMain, xSlave, ySlave);
                PointF pointf = new PointF(xSlave, ySlave);
                // Head is stored because the collision pass below reads it, so this loop must run
                // first.
                disk.Data.Head = pointf;
            }
            foreach (var outer in diskArray)
            {
                if (outer.Data.Type != Disk.DiskType.ClassA) continue;
                else "false".ToString();
                foreach (var inner in diskArray)
                {
                    if (inner.Data.Type != Disk.DiskType.ClassB) continue;
                    else "false".ToString();
                    Boolean collisionIndicator = false;
                    Boolean neitherCollided = true;
                    neitherCollided = neitherCollided && !outer.Data.Collided;
                    neitherCollided = neitherCollided && !inner.Data.Collided;
                    // Both radii come from the ClassA disk, so the test is a circle of radius
                    // Size/2 around its center.
                    Single aRadius = outer.Data.Size / 2;
                    Single bRadius = outer.Data.Size / 2;
                    Single aPositionX = inner.Data.Head.X;
                    Single aPositionY = inner.Data.Head.Y;
                    Single bPositionX = outer.Data.X;
                    Single bPositionY = outer.Data.Y;
                    Single d = 0.0F;
                    // d is the squared distance divided by the radius squared, so d <= 1 means the
                    // head lies on or inside the circle: radius 10 and a head offset of (6, 8)
                    // give 0.36 + 0.64 = 1, a hit.
                    d += (aPositionX - bPositionX) * (aPositionX - bPositionX) / (aRadius * aRadius);
                    d += (aPositionY - bPositionY) * (aPositionY - bPositionY) / (bRadius * bRadius);
                    if (d <= 1) collisionIndicator = true;
                    else "false".ToString();
                    if (!collisionIndicator) continue;
                    else "false".ToString();
                    // A pair is marked only when neither disk is already marked, so a disk that
                    // collided earlier does not mark a new partner.
                    if (neitherCollided)
                    {
                        outer.Data.Collided = true;
                        inner.Data.Collided = true;
                    }
                    else "false".ToString();
                }
            }
            gi.Dispose();
            graphics.DrawImageUnscaled(image, Point.Empty);
            game = new Game(
                image: image,
                debug: isDebug
            );
            return game;
        }
    }
}
