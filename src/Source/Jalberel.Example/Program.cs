/*
 * Builds a video wall filling a window, takes optional rows then columns from the command line,
 * and runs it as the main form.
 */
using System;
using System.Windows.Forms;
using Jalberel.Winforms;

namespace Jalberel.Example
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            VideoWall wall = new VideoWall();
            wall.Dock = DockStyle.Fill;
            // Int32.Parse throws if an argument is not a whole number.
            if (args.Length > 0)
            {
                wall.Rows = Int32.Parse(args[0]);
            }
            if (args.Length > 1)
            {
                wall.Columns = Int32.Parse(args[1]);
            }

            Form form = new Form();
            form.Controls.Add(wall);
            Application.Run(form);
        }
    }
}
