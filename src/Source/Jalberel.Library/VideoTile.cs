/*
 * A panel that carries the grid row and column it occupies.
 */
using System.Windows.Forms;

namespace Jalberel.Winforms
{
    public class VideoTile : Panel
    {
        public int Row { get; set; }
        public int Column { get; set; }
    }
}
