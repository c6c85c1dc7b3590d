/*
 * Shows the local time on six digit displays: a Windows Forms timer calls timer_Tick every 50 ms,
 * which splits hour, minute and second into tens and units characters and redraws the grid.
 */
using System;
using System.Windows.ExtControls;

namespace XamlSevenSegment
{
    public partial class MainWindow : XrwXAML.Window
    {
        public MainWindow()
            : base(-1, -1)
        {
            InitializeComponent();

            System.Windows.Forms.Timer ticker = new System.Windows.Forms.Timer();
            ticker.Interval = 50;
            ticker.Tick += new EventHandler(timer_Tick);
            ticker.Start();

        }

        void timer_Tick(object sender, EventArgs e)
        {
           DateTime now = DateTime.Now;

           int h = now.Hour;
           int m = now.Minute;
           int s = now.Second;

           // Adding a value 0 to 9 to '0' gives that digit's character; hour 14 yields '1' here
           // and '4' below.
           TenHours.DisplayCharacter = (char)('0' + h / 10);
           SingleHours.DisplayCharacter = (char)('0' + h % 10);          
           TenMinutes.DisplayCharacter = (char)('0' + m / 10); ;
           SingleMinutes.DisplayCharacter = (char)('0' + m % 10);          
           TenSeconds.DisplayCharacter = (char)('0' + s / 10);          
           SingleSeconds.DisplayCharacter =  (char)('0' + s % 10);
           this.gridDigiClock.InvalidateVisual();
        }



    }  // class 

}  // namespace
