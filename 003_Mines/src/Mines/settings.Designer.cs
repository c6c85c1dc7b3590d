namespace Mines
{
    partial class settings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(settings));
            uploadscorescheckbox = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label4 = new System.Windows.Forms.Label();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            label2 = new System.Windows.Forms.Label();
            nametextbox = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            okbutton = new System.Windows.Forms.Button();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label3 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // uploadscorescheckbox
            // 
            uploadscorescheckbox.AutoSize = true;
            uploadscorescheckbox.Location = new System.Drawing.Point(10, 21);
            uploadscorescheckbox.Margin = new System.Windows.Forms.Padding(2);
            uploadscorescheckbox.Name = "uploadscorescheckbox";
            uploadscorescheckbox.Size = new System.Drawing.Size(158, 25);
            uploadscorescheckbox.TabIndex = 0;
            uploadscorescheckbox.Text = "Upload highscores";
            uploadscorescheckbox.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(linkLabel1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(nametextbox);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(uploadscorescheckbox);
            groupBox1.Font = new System.Drawing.Font("Segoe UI", 12F);
            groupBox1.Location = new System.Drawing.Point(7, 6);
            groupBox1.Margin = new System.Windows.Forms.Padding(2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(2);
            groupBox1.Size = new System.Drawing.Size(367, 186);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Scoreboard";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(10, 120);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(112, 21);
            label4.TabIndex = 1;
            label4.Text = "Highscores on:";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(129, 120);
            linkLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(88, 21);
            linkLabel1.TabIndex = 4;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "scoreboard.example";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = System.Drawing.Color.Red;
            label2.Location = new System.Drawing.Point(10, 90);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(289, 21);
            label2.TabIndex = 3;
            label2.Text = "Name is required to upload your scores!";
            // 
            // nametextbox
            // 
            nametextbox.Location = new System.Drawing.Point(10, 63);
            nametextbox.Margin = new System.Windows.Forms.Padding(2);
            nametextbox.MaxLength = 30;
            nametextbox.Name = "nametextbox";
            nametextbox.Size = new System.Drawing.Size(175, 29);
            nametextbox.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(10, 42);
            label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 21);
            label1.TabIndex = 1;
            label1.Text = "Your name:";
            // 
            // okbutton
            // 
            okbutton.BackColor = System.Drawing.SystemColors.Control;
            okbutton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            okbutton.Font = new System.Drawing.Font("Segoe UI", 12F);
            okbutton.Location = new System.Drawing.Point(331, 227);
            okbutton.Margin = new System.Windows.Forms.Padding(2);
            okbutton.Name = "okbutton";
            okbutton.Size = new System.Drawing.Size(110, 31);
            okbutton.TabIndex = 2;
            okbutton.Text = "Save";
            okbutton.UseVisualStyleBackColor = false;
            okbutton.Click += savebutton_Click;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label3);
            groupBox2.Font = new System.Drawing.Font("Segoe UI", 12F);
            groupBox2.Location = new System.Drawing.Point(7, 203);
            groupBox2.Margin = new System.Windows.Forms.Padding(2);
            groupBox2.Name = "groupBox2";
            groupBox2.Padding = new System.Windows.Forms.Padding(2);
            groupBox2.Size = new System.Drawing.Size(256, 54);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "Credits";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(7, 23);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(116, 21);
            label3.TabIndex = 0;
            label3.Text = "Icons by Icons8";
            label3.Click += label3_Click;
            // 
            // settings
            // 
            AcceptButton = okbutton;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.ControlDarkDark;
            ClientSize = new System.Drawing.Size(449, 265);
            Controls.Add(groupBox2);
            Controls.Add(okbutton);
            Controls.Add(groupBox1);
            Font = new System.Drawing.Font("Segoe UI", 9F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            Name = "settings";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Settings";
            Load += settings_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox uploadscorescheckbox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox nametextbox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button okbutton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
