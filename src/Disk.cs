/*
 * Models the disks of the simulation and generates random sets of them. Each Disk wraps a mutable
 * DiskData struct holding position, kind, direction, size, a 0..1 Intent and collision state. The
 * static factories pick random values inside a given rectangle through one shared Random, and the
 * runtime variants take the debug flag from Policy. Runtime_DiskDefaultSet builds its list by
 * repeated single-disk creation and returns it as an array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Core
{
    /// <summary>
    /// Kept as a mutable struct in the Disk.Data field, so code reaching it through disk.Data
    /// changes the disk itself; Head is filled in only when a ClassB disk is drawn.
    /// </summary>
    internal struct DiskData
    {
        internal Int32 X;
        internal Int32 Y;
        internal Disk.DiskType Type;
        internal Disk.DiskDirection Direction;
        internal Single Size;
        internal Single Intent;
        internal PointF Head;
        internal Boolean Collided;
        internal Boolean IsDebug;
        public override string ToString()
        {
            String format = String.Join("\n", new String[] {
                $"Disk :: {nameof(DiskData)} {{",
                $".data",
                $"\t~01 {nameof(this.X)}: {this.X}",
                $"\t~02 {nameof(this.Y)}: {this.Y}",
                $"\t~03 {nameof(this.Type)}: {this.Type}",
                $"\t~04 {nameof(this.Direction)}: {this.Direction}",
                $"\t~05 {nameof(this.Size)}: {this.Size}",
                $"\t~06 {nameof(this.Intent)}: {this.Intent}",
                $"\t~07 {nameof(this.Head)}: . . .",
                $"\t~08 {nameof(this.Collided)}: {this.Collided}",
                $"\t~09 {nameof(this.IsDebug)}: {this.IsDebug}",
                $"}}"
            });
            return format;
        }
    }
    internal class Disk
    {
        internal DiskData Data;
        internal Disk()
        {

        }
        ~Disk()
        {

        }
        public override string ToString()
        {
            return this.Data.ToString();
        }
        /// <summary>
        /// Size arrives as an integer and is stored as a float, so later growth and radius math use
        /// Single; IsDebug stays false unless debug is set.
        /// </summary>
        internal Disk(Int32 x, Int32 y, DiskType type, DiskDirection direction, Int32 size, Single intent, Boolean debug)
        {
            DiskData data = default(DiskData);
            data.X = x;
            data.Y = y;
            data.Type = type;
            data.Direction = direction;
            data.Size = size;
            data.Intent = intent;
            if (debug) data.IsDebug = true;
            else "false".ToString();
            this.Data = data;
        }
        internal static Disk MakeDiskDefault(
            Rectangle rectangle,
            Boolean debug
        )
        {
            Disk disk = null;
            // Next excludes its upper bound, so the +1 lets a disk land on the far edge: a width
            // of 800 gives 0 through 800.
            Int32 DiskX = Disk.Random.Next(0, rectangle.Size.Width + 1);
            Int32 DiskY = Disk.Random.Next(0, rectangle.Size.Height + 1);
            // Subtracting one here and adding it back after Next skips Unset: DiskType has three
            // values, so Next(0, 2) yields 0 or 1, giving ClassA or ClassB; the four real
            // directions are chosen the same way.
            Int32 Classes = Enum.GetValues(typeof(DiskType)).Length - 1;
            Int32 Directions = Enum.GetValues(typeof(DiskDirection)).Length - 1;
            DiskType Type = (DiskType)(Disk.Random.Next(0, Classes) + 1);
            DiskDirection Direction = (DiskDirection)(Disk.Random.Next(0, Directions) + 1);
            Int32 Size = 5;
            // An integer from 0 to 100 divided by 100, so Intent runs from 0 to 1 in steps of
            // 0.01; for example, 37 becomes 0.37.
            Single Intent = (Single)Disk.Random.Next(0, 101) / 100;
            disk = new Disk(
                x: DiskX,
                y: DiskY,
                type: Type,
                direction: Direction,
                size: Size,
                intent: Intent,
                debug: debug
            );
            return disk;
        }
        internal static Disk Runtime_MakeDiskDefault(Rectangle rectangle)
        {
            Disk disk = null;
            disk = Disk.MakeDiskDefault(
                rectangle: rectangle,
                debug: Policy.DiskDebugPolicy
            );
            return disk;
        }
        internal static IList<Disk> DiskDefaultSet(
            Rectangle rectangle,
            Int32 count
        )
        {
            ICollection<Disk> list = null;
            list = new System.Collections.ObjectModel.Collection<Disk>();
            // Expects a count of zero or more; a zero count exits before any disk is made and
            // yields an empty list.
            while (true)
            {
                if (count == 0) break;
                else "false".ToString();
                Disk disk = Disk.Runtime_MakeDiskDefault(
                    rectangle: rectangle
                );
                list.Add(disk);
                count--;
            }
            return new List<Disk>(
                collection: list
            );
        }
        internal static Disk[] Runtime_DiskDefaultSet(
            Rectangle rectangle,
            Int32 count
        )
        {
            Disk[] array = null;
            List<Disk> list = new List<Disk>(DiskDefaultSet(
                rectangle: rectangle,
                count: count
            ));
            array = list.ToArray();
            return array;
        }
        /// <summary>
        /// One generator, seeded from the clock ticks cut to Int32, serves every factory call.
        /// </summary>
        internal static Random Random = new Random((Int32)DateTime.Now.Ticks);
        internal enum DiskDirection
        {
            Unset,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
        }
        internal enum DiskType
        {
            Unset,
            ClassA,
            ClassB,
        }
    }
}
