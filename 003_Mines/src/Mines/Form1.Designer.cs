namespace Mines
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            controlpanel = new System.Windows.Forms.Panel();
            highscoresButton = new System.Windows.Forms.Button();
            difficultycombobox = new System.Windows.Forms.ComboBox();
            settingsButton = new System.Windows.Forms.Button();
            timelabel = new System.Windows.Forms.Label();
            minesleftlabel = new System.Windows.Forms.Label();
            restartgamebutton = new System.Windows.Forms.Button();
            panel = new System.Windows.Forms.Panel();
            controlpanel.SuspendLayout();
            SuspendLayout();
            // 
            // controlpanel
            // 
            controlpanel.Controls.Add(highscoresButton);
            controlpanel.Controls.Add(difficultycombobox);
            controlpanel.Controls.Add(settingsButton);
            controlpanel.Controls.Add(timelabel);
            controlpanel.Controls.Add(minesleftlabel);
            controlpanel.Controls.Add(restartgamebutton);
            controlpanel.Dock = System.Windows.Forms.DockStyle.Top;
            controlpanel.Location = new System.Drawing.Point(0, 0);
            controlpanel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            controlpanel.Name = "controlpanel";
            controlpanel.Size = new System.Drawing.Size(1313, 48);
            controlpanel.TabIndex = 1;
            // 
            // highscoresButton
            // 
            highscoresButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            highscoresButton.BackgroundImage = Properties.Resources.icons8_high_score_64;
            highscoresButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            highscoresButton.Location = new System.Drawing.Point(1060, 4);
            highscoresButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            highscoresButton.Name = "highscoresButton";
            highscoresButton.Size = new System.Drawing.Size(49, 42);
            highscoresButton.TabIndex = 13;
            highscoresButton.UseVisualStyleBackColor = true;
            highscoresButton.Click += highscoresButton_Click;
            // 
            // difficultycombobox
            // 
            difficultycombobox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            difficultycombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            difficultycombobox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            difficultycombobox.Font = new System.Drawing.Font("Segoe UI", 12F);
            difficultycombobox.FormattingEnabled = true;
            difficultycombobox.Location = new System.Drawing.Point(904, 10);
            difficultycombobox.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            difficultycombobox.Name = "difficultycombobox";
            difficultycombobox.Size = new System.Drawing.Size(134, 29);
            difficultycombobox.TabIndex = 12;
            difficultycombobox.SelectedIndexChanged += difficultycombobox_SelectedIndexChanged;
            // 
            // settingsButton
            // 
            settingsButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            settingsButton.BackgroundImage = Properties.Resources.zahnrad_50;
            settingsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            settingsButton.Location = new System.Drawing.Point(1113, 3);
            settingsButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            settingsButton.Name = "settingsButton";
            settingsButton.Size = new System.Drawing.Size(49, 42);
            settingsButton.TabIndex = 11;
            settingsButton.UseVisualStyleBackColor = true;
            settingsButton.Click += button1_Click;
            // 
            // timelabel
            // 
            timelabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            timelabel.BackColor = System.Drawing.Color.Black;
            timelabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            timelabel.ForeColor = System.Drawing.Color.Red;
            timelabel.Location = new System.Drawing.Point(1198, 12);
            timelabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            timelabel.Name = "timelabel";
            timelabel.Size = new System.Drawing.Size(106, 24);
            timelabel.TabIndex = 8;
            timelabel.Text = "0";
            // 
            // minesleftlabel
            // 
            minesleftlabel.BackColor = System.Drawing.Color.Black;
            minesleftlabel.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            minesleftlabel.ForeColor = System.Drawing.Color.Red;
            minesleftlabel.Location = new System.Drawing.Point(14, 12);
            minesleftlabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            minesleftlabel.Name = "minesleftlabel";
            minesleftlabel.Size = new System.Drawing.Size(46, 24);
            minesleftlabel.TabIndex = 5;
            minesleftlabel.Text = "0";
            // 
            // restartgamebutton
            // 
            restartgamebutton.Font = new System.Drawing.Font("Segoe UI", 12F);
            restartgamebutton.Location = new System.Drawing.Point(91, 3);
            restartgamebutton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            restartgamebutton.Name = "restartgamebutton";
            restartgamebutton.Size = new System.Drawing.Size(98, 42);
            restartgamebutton.TabIndex = 4;
            restartgamebutton.Text = "Restart";
            restartgamebutton.UseVisualStyleBackColor = true;
            restartgamebutton.Click += restartgamebutton_Click;
            // 
            // panel
            // 
            panel.AutoScroll = true;
            panel.BackColor = System.Drawing.Color.DimGray;
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 48);
            panel.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(1313, 580);
            panel.TabIndex = 2;
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1313, 628);
            Controls.Add(panel);
            Controls.Add(controlpanel);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Name = "Form1";
            Text = "Mines";
            Load += Form1_Load;
            controlpanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Panel controlpanel;
        private System.Windows.Forms.Label minesleftlabel;
        private System.Windows.Forms.Button restartgamebutton;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Label timelabel;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.ComboBox difficultycombobox;
        private System.Windows.Forms.Button highscoresButton;
    }
}
