/*
 * Checks the wall's tile layout, tile lookup and drag-and-drop with xUnit. Layout tests build a
 * wall, change its grid or size, and pass the expected rows and columns to AssertLayout. It
 * compares each tile's parent, size and position with a grid cut evenly from the wall's current
 * size. Drag invokes a tile's protected drag handlers through reflection, so drops are tested
 * without a mouse.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalberel.Winforms;
using Xunit;

namespace Jalberel.Tests
{
    public class VideoWallTests
    {
        private static void AssertLayout(VideoWall wall, Int32 rows, Int32 columns)
        {
            // Integer division drops any remainder. For example, a 301-pixel-wide wall with 3
            // columns expects 100-pixel tiles and leaves one pixel uncovered.
            Size size = new Size(wall.Size.Width / columns, wall.Size.Height / rows);
            Assert.Equal(rows * columns, wall.VideoTiles.Count());
            Assert.Equal(rows * columns, wall.Controls.Count);
            for (Int32 r = 0; r < rows; r++)
            {
                for (Int32 c = 0; c < columns; c++)
                {
                    VideoTile tile = wall[r, c];
                    Assert.Same(wall, tile.Parent);
                    Assert.Equal(size, tile.Size);
                    Assert.Equal(new Point(c * size.Width, r * size.Height), tile.Location);
                }
            }
        }

        private static DragEventArgs Drag(VideoTile tile, String method, DataObject data)
        {
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            // The handlers are protected members of Control, so they are found by name among
            // non-public instance methods. The handler writes its result into Effect on the
            // returned object.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tile, new object[] { e });
            return e;
        }

        [Fact]
        public void NewWallShowsThreeByThreeTiles()
        {
            AssertLayout(new VideoWall(), 3, 3);
        }

        [Fact]
        public void GridRelaysTheWall()
        {
            VideoWall wall = new VideoWall();
            wall.Grid = new Dimension { Rows = 2, Columns = 4 };
            AssertLayout(wall, 2, 4);
        }

        [Fact]
        public void RowsAndColumnsRelayTheWall()
        {
            VideoWall wall = new VideoWall();
            wall.Rows = 2;
            wall.Columns = 4;
            AssertLayout(wall, 2, 4);
        }

        [Fact]
        public void ResizeFitsTheTiles()
        {
            VideoWall wall = new VideoWall();
            wall.Size = new Size(wall.Size.Width + 240, wall.Size.Height - 120);
            AssertLayout(wall, 3, 3);
        }

        [Fact]
        public void IndexerFindsTiles()
        {
            VideoWall wall = new VideoWall();
            Assert.Same(wall.VideoTiles.Single(t => t.Row == 1 && t.Column == 2), wall[1, 2]);
            // Index 3 is one past the default 3x3 grid, so both lookups are expected to return
            // null rather than throw.
            Assert.Null(wall[3, 0]);
            Assert.Null(wall[0, 3]);
        }

        [Fact]
        public void TilesTakeDroppedText()
        {
            VideoTile tile = new VideoWall()[0, 0];
            DataObject text = new DataObject(DataFormats.Text, "camera-1");
            Assert.Equal(DragDropEffects.Copy, Drag(tile, "OnDragEnter", text).Effect);
            // Data carrying only a custom format must be refused.
            Assert.Equal(DragDropEffects.None, Drag(tile, "OnDragEnter", new DataObject("Jalberel", 1)).Effect);
            // Nothing is asserted; the call only shows that dropping text does not throw.
            Drag(tile, "OnDragDrop", text);
        }
    }
}
