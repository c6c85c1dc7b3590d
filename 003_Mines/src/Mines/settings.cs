/*
 * A dialog that edits the saved player name and the upload switch. On load it fills its controls
 * from application settings. Save writes them back, persists them and closes the dialog. Its two
 * links open pages through the main form's openWebsite.
 */
using 

System;
using System.Windows.Forms;

namespace Mines
{
    public partial class settings : Form
    {
        public settings()
        {
            InitializeComponent();
        }

        private void settings_Load(object sender, EventArgs e)
        {
            nametextbox.Text = Properties.Settings.Default.name;
            uploadscorescheckbox.Checked = Properties.Settings.Default.uploadscores;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Program.mainInstance.openWebsite("http://scoreboard.example/projekte/Mines/Mines.php");
        }

        private void savebutton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.name = nametextbox.Text;
            Properties.Settings.Default.uploadscores = uploadscorescheckbox.Checked;
            // An empty name turns uploading off even if the box was ticked, because Form1 sends
            // this name with each uploaded score.
            if (nametextbox.Text == "") Properties.Settings.Default.uploadscores = false;
            Properties.Settings.Default.Save();
            Close();
        }

        private void label3_Click(object sender, EventArgs e)
        {
            Program.mainInstance.openWebsite("https://icons8.de");
        }
    }
}
