/*
 * A mutable pair of counts: grid rows and grid columns.
 */
namespace Jalberel.Winforms
{
    public class Dimension
    {
        public int Rows { get; set; }
        public int Columns { get; set; }
    }
}
