/*
 * Holds one preset's display name, board size and mine count.
 */
using System.Drawing;

namespace Mines
{
    public class difficulty
    {
        public string name;
        public Size size;
        public int mineamount;
    }
}
