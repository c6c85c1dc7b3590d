/*
 * Runs a minesweeper game in the main window. Choosing a difficulty sets the board size and mine
 * count, then rebuilds a grid of box controls. startgame places mines away from the given cell,
 * links each box to its neighbours, computes the counts and starts the clock. The timer redraws a
 * min:sec:ms label from wall-clock time. checkifwon stops it once every safe cell is revealed and
 * may pass the time, player name and difficulty to TCPConnection.send. lost reveals every mine.
 * Program holds the single form instance that the settings dialog calls back into.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static Mines.Properties.Resources;

namespace Mines
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Indexed [column, row]; resetgame replaces it with fresh boxes each time it runs.
        /// </summary>
        public box[,] field;
        public int fieldsizeX;
        public int fieldsizeY;
        public int mineamount;
        

        /// <summary>
        /// False on a freshly built board; startgame sets it once the mines are laid.
        /// </summary>
        public bool gamestarted = false;

        /// <summary>
        /// resetgame clears these counters; addminecount moves minecounter, and checkifwon compares
        /// revealedcounter.
        /// </summary>
        public int minecounter = 0;
        public int revealedcounter = 0;
        public int markedcounter = 0;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and may update labels directly.
        /// </summary>
        public Timer timer = new Timer();

        public bool lose = false;
        /// <summary>
        /// checkifwon declares a win only while this is true.
        /// </summary>
        public bool winpossible = true;
        /// <summary>
        /// Set on a win and read by the highscores button to add highlight parameters to the
        /// address.
        /// </summary>
        private bool won = false;

        Form settings = new settings();

        /// <summary>
        /// Size is read as (rows, columns): the selection handler takes Height as fieldsizeX, so
        /// Beginner's Size(8,12) gives 12 columns by 8 rows.
        /// </summary>
        difficulty[] difficulties = new difficulty[]
        {
            new difficulty(){
                name = "Beginner",
                size = new Size(8,12),
                mineamount = 11,
            },
            new difficulty(){
                name = "Easy",
                size = new Size(12,15),
                mineamount = 25,
            },
            new difficulty(){
                name = "Moderate",
                size = new Size(15,24),
                mineamount = 54,
            },
            new difficulty(){
                name = "Hard",
                size = new Size(22,30),
                mineamount = 106,
            },
            new difficulty(){
                name = "Extreme",
                size = new Size(28,40),
                mineamount = 200,
            },
        };

        public Form1()
        {
            InitializeComponent();

            foreach (difficulty d in difficulties)
                difficultycombobox.Items.Add(d.name);
            

            // Moving from no selection to index 0 raises SelectedIndexChanged, which loads
            // Beginner and builds the first board before the form is shown.
            difficultycombobox.SelectedIndex = 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
        }


        public void resetgame()
        {
            starttime = 0;
            won = false;
            gamestarted = false;
            timer.Stop();
            timer.Interval = 30;
            timer.Tick += timer_Tick;
            minecounter = 0;
            revealedcounter = 0;
            markedcounter = 0;
            minesleftlabel.Text = difficulties[difficultycombobox.SelectedIndex].mineamount.ToString();
            setTimeLabel(0);
            lose = false;
            winpossible = true;
            // Each call discards the old boxes and controls, so neighbour lists and mine flags
            // never carry over to the next game.
            field = new box[fieldsizeX, fieldsizeY];
            panel.Controls.Clear();
            for (int y = 0; y < fieldsizeY; ++y)
            {
                for (int x = 0; x < fieldsizeX; ++x)
                {
                    field[x, y] = new box(x, y);
                    // Boxes are spaced one pixel apart: a box of width w in column 3 lands at x =
                    // 3*(w+1).
                    field[x, y].Location = new Point(x * (field[x, y].Size.Width + 1), y * (field[x, y].Size.Height + 1));
                    panel.Controls.Add(field[x, y]);
                }
            }
        }

        public void startgame(int x, int y)
        {
            // The given cell and its in-bounds neighbours are kept mine-free, so that cell's value
            // is always 0; a corner cell protects 4 cells, an interior one 9.
            List<Point> ignore = new List<Point>();

            for (int yIgnore = -1; yIgnore <= 1; ++yIgnore)
                for (int xIgnore = -1; xIgnore <= 1; ++xIgnore)
                    if (x + xIgnore >= 0 && y + yIgnore >= 0 && x + xIgnore < fieldsizeX && y + yIgnore < fieldsizeY)
                    {
                        ignore.Add(new Point(x + xIgnore, y + yIgnore));
                    }

            gamestarted = true;
            // Order matters: setvalues counts mine flags, so the mines must be placed first.
            setmines(mineamount, ignore);
            setvalues();
            minesleftlabel.Text = mineamount.ToString();

            timer.Start();
            // Elapsed time is always measured from this stamp rather than by counting ticks, so
            // uneven ticks cause no drift.
            starttime = getcurrenttimeinms();
        }

        private void setvalues()
        {
            for (int y = 0; y < fieldsizeY; ++y)
            {
                for (int x = 0; x < fieldsizeX; ++x)
                {
                    int value = 0;
                    // Scans the 3x3 block around each cell: an edge cell gets 5 neighbours and a
                    // corner 3, and each mine among them adds 1 to the value.
                    for (int y2 = -1; y2 <= 1; ++y2)
                        for (int x2 = -1; x2 <= 1; ++x2)
                        {
                            if (x2 == 0 && y2 == 0)  //you don't wanna check the tile itself
                                continue;
                            if (x + x2 < 0 || y + y2 < 0 || x + x2 >= fieldsizeX || y + y2 >= fieldsizeY)   //index outside of Matrix
                                continue;
                            // The lists grow by appending, which relies on resetgame having built
                            // new boxes before each call.
                            field[x, y].neighbours.Add(field[x + x2, y + y2]);
                            if (field[x + x2, y + y2].mine) ++value;
                        }
                    field[x, y].value = value;
                }
            }
        }

        private void setmines(int amount, List<Point> ignore)
        {
            Random r = new Random();
            // Rejection sampling draws until a cell is neither mined nor protected; the loop ends
            // only if amount fits in the cells outside ignore, and Extreme needs 200 of at least
            // 1111.
            for (int i = 0; i < amount; ++i)
            {
                int x, y;

                bool valid = false;

                do
                {
                    x = r.Next(fieldsizeX);
                    y = r.Next(fieldsizeY);
                    valid = !field[x, y].mine && !ignore.Contains(new Point(x,y));

                } while (!valid);

                field[x, y].mine = true;
            }
        }

        public void checkifwon()
        {
            // The game is won once every non-mine cell is revealed; on Beginner that takes 12*8-11
            // = 85 cells.
            if (revealedcounter == fieldsizeX * fieldsizeY - mineamount && winpossible)
            {
                timer.Stop();
                endtime = getellapsedtimeinms();
                setTimeLabel(endtime);
                won = true;
                MessageBox.Show("You won! " + getFormattedTime(endtime) + " seconds.");
                // Upload errors are caught and reported, so a failed connection leaves the
                // recorded win in place.
                if (Properties.Settings.Default.uploadscores)
                {
                    try
                    {
                        TCPConnection tCPConnection = new TCPConnection();
                        tCPConnection.send(Properties.Settings.Default.name, endtime, difficulties[difficultycombobox.SelectedIndex].name.ToLower());
                    }
                    catch (Exception){
                        MessageBox.Show($"Unable to connect to server.\nPlease check the settings if you don't want to uploud your scores.", "Error");
                    }
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            setTimeLabel(getellapsedtimeinms());
        }

        void setTimeLabel(double time)
        {
            timelabel.Text = getFormattedTime(time);
        }

        string getFormattedTime(double time)
        {
            // Example: 83456.7 ms gives 1 minute, 23 seconds and 456 milliseconds, shown as
            // 01:23:456.
            int minutes = (int)(time / 1000 / 60);
            int seconds = (int)((time / 1000) % 60);
            int miliseconds = (int)(time % 1000);

            return $"{minutes:D2}:{seconds:D2}:{miliseconds:D3}";
        }

        double getellapsedtimeinms()
        {
            return getcurrenttimeinms() - starttime;
        }

        DateTime datetime;
        double currentTime;
        double starttime;
        double endtime;

        double getcurrenttimeinms()
        {
            datetime = DateTime.UtcNow;
            // Milliseconds since the Unix epoch, taken from UTC now; only differences between
            // these values are used.
            currentTime = datetime.Subtract(new DateTime(1970, 1, 1)).TotalMilliseconds;
            return currentTime;
        }

        /// <summary>
        /// True adds a mark and false removes one; the label shows mineamount minus the count and
        /// goes negative if more cells are marked than there are mines.
        /// </summary>
        public void addminecount(bool add)
        {
            if (add)
            {
                Program.mainInstance.minecounter++;
            }
            else
            {
                Program.mainInstance.minecounter--;
            }
            minesleftlabel.Text = (mineamount - minecounter).ToString();
        }

        private void restartgamebutton_Click(object sender, EventArgs e)
        {
            resetgame();
        }

        public void lost()
        {
            // Stopping the timer first freezes the shown time at the moment of the loss.
            timer.Stop();
            revealallmines();
            MessageBox.Show("You lost");
        }

        void revealallmines()
        {
            for (int y = 0; y < fieldsizeY; ++y)
            {
                for (int x = 0; x < fieldsizeX; ++x)
                {
                    if (field[x, y].mine)
                    {
                        field[x, y].reveal();
                    }
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            settings.ShowDialog();
        }

        private void difficultycombobox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Height sets the column count and Width the row count; resetgame then rebuilds the
            // board at the new size.
            fieldsizeX = difficulties[difficultycombobox.SelectedIndex].size.Height;
            fieldsizeY = difficulties[difficultycombobox.SelectedIndex].size.Width;
            mineamount = difficulties[difficultycombobox.SelectedIndex].mineamount;

            resetgame();
        }

        private void highscoresButton_Click(object sender, EventArgs e)
        {
            // The page name is the selected difficulty in lower case. After a win with uploads on,
            // it adds the escaped name and the time, with any decimal comma turned into a dot.
            openWebsite("http://scoreboard.example/projekte/Mines/scores/" + difficultycombobox.SelectedItem.ToString().ToLower() + ".php" + ((won && Properties.Settings.Default.uploadscores) ? ("?highlightName=" + Uri.EscapeDataString(Properties.Settings.Default.name ?? "") + "&highlightTime=" + endtime.ToString().Replace(',', '.')) : ""));
        }

        public void openWebsite(string url)
        {
            try
            {
                // UseShellExecute hands the address to the shell's default handler; any failure is
                // shown in a message box, not thrown.
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                };

                // Starte den Webbrowser
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to open " + url + ". " + ex.Message);
            }
        }
    }

    static class Program
    {
        /// <summary>
        /// The single game window; the settings dialog calls openWebsite through it.
        /// </summary>
        public static Form1 mainInstance = new Form1();

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            Application.Run(mainInstance);
        }
    }
}
