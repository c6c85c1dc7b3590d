using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Mines
{
    /// <summary>
    /// One cell of the board, a 20 × 20 button at column x and row y. A left click reveals it (the
    /// first one of a game places the mines), a right click sets or takes away a flag.
    /// </summary>
    public class box : Button
    {
        public int x;
        public int y;

        public bool mine = false;
        public bool flagged = false;
        public bool revealed = false;

        /// <summary>
        /// The number of mines among the neighbours, set by Form1.setvalues.
        /// </summary>
        public int value = 0;

        /// <summary>
        /// The cells around this one (three to eight), filled by Form1.setvalues.
        /// </summary>
        public List<box> neighbours = new List<box>();

        public box(int x, int y)
        {
            this.x = x;
            this.y = y;
            Size = new Size(20, 20);
            Margin = new Padding(0);
            Padding = new Padding(0);
            Font = new Font(FontFamily.GenericSansSerif, 8F, FontStyle.Bold);
            BackColor = Color.Silver;
            UseVisualStyleBackColor = false;
            TabStop = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            Form1 form = Program.mainInstance;
            // After a win or a loss the timer is stopped and the board takes no more clicks.
            if (revealed || form.lose || (form.gamestarted && !form.timer.Enabled))
                return;

            if (e.Button == MouseButtons.Left && !flagged)
            {
                if (!form.gamestarted)
                    form.startgame(x, y);
                if (mine)
                {
                    form.lose = true;
                    form.winpossible = false;
                    form.lost();
                }
                else
                {
                    reveal();
                    form.checkifwon();
                }
            }
            else if (e.Button == MouseButtons.Right && form.gamestarted)
            {
                flagged = !flagged;
                Text = flagged ? "F" : "";
                ForeColor = Color.DarkRed;
                form.addminecount(flagged);
            }
        }

        /// <summary>
        /// Uncovers the cell: a mine shows as a red "*", a free cell its neighbour count. A free cell
        /// without mines around it also uncovers its neighbours that are not flagged.
        /// </summary>
        public void reveal()
        {
            if (revealed)
                return;
            revealed = true;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.Gray;
            if (mine)
            {
                BackColor = Color.Red;
                ForeColor = Color.Black;
                Text = "*";
                return;
            }

            BackColor = Color.Gainsboro;
            ForeColor = Color.Blue;
            Text = value > 0 ? value.ToString() : "";
            Program.mainInstance.revealedcounter++;
            if (value == 0)
                foreach (box neighbour in neighbours)
                    if (!neighbour.flagged)
                        neighbour.reveal();
        }
    }
}
