namespace GarmeNo
{
    partial class TagEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pathLbl = new System.Windows.Forms.Label();
            this.pathTB = new System.Windows.Forms.TextBox();
            this.titleLbl = new System.Windows.Forms.Label();
            this.titleTB = new System.Windows.Forms.TextBox();
            this.artistLbl = new System.Windows.Forms.Label();
            this.artistTB = new System.Windows.Forms.TextBox();
            this.albumLbl = new System.Windows.Forms.Label();
            this.albumTB = new System.Windows.Forms.TextBox();
            this.trackLbl = new System.Windows.Forms.Label();
            this.trackTB = new System.Windows.Forms.TextBox();
            this.yearLbl = new System.Windows.Forms.Label();
            this.yearTB = new System.Windows.Forms.TextBox();
            this.genreLbl = new System.Windows.Forms.Label();
            this.genreTB = new System.Windows.Forms.TextBox();
            this.commentLbl = new System.Windows.Forms.Label();
            this.commentTB = new System.Windows.Forms.TextBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pathLbl
            // 
            this.pathLbl.BackColor = System.Drawing.Color.Transparent;
            this.pathLbl.Location = new System.Drawing.Point(12, 15);
            this.pathLbl.Name = "pathLbl";
            this.pathLbl.Size = new System.Drawing.Size(95, 13);
            this.pathLbl.TabIndex = 0;
            // 
            // pathTB
            // 
            this.pathTB.Location = new System.Drawing.Point(108, 12);
            this.pathTB.ReadOnly = true;
            this.pathTB.Name = "pathTB";
            this.pathTB.Size = new System.Drawing.Size(300, 20);
            this.pathTB.TabIndex = 1;
            // 
            // titleLbl
            // 
            this.titleLbl.BackColor = System.Drawing.Color.Transparent;
            this.titleLbl.Location = new System.Drawing.Point(12, 41);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(95, 13);
            this.titleLbl.TabIndex = 2;
            // 
            // titleTB
            // 
            this.titleTB.Location = new System.Drawing.Point(108, 38);
            this.titleTB.Name = "titleTB";
            this.titleTB.Size = new System.Drawing.Size(300, 20);
            this.titleTB.TabIndex = 3;
            // 
            // artistLbl
            // 
            this.artistLbl.BackColor = System.Drawing.Color.Transparent;
            this.artistLbl.Location = new System.Drawing.Point(12, 67);
            this.artistLbl.Name = "artistLbl";
            this.artistLbl.Size = new System.Drawing.Size(95, 13);
            this.artistLbl.TabIndex = 4;
            // 
            // artistTB
            // 
            this.artistTB.Location = new System.Drawing.Point(108, 64);
            this.artistTB.Name = "artistTB";
            this.artistTB.Size = new System.Drawing.Size(300, 20);
            this.artistTB.TabIndex = 5;
            // 
            // albumLbl
            // 
            this.albumLbl.BackColor = System.Drawing.Color.Transparent;
            this.albumLbl.Location = new System.Drawing.Point(12, 93);
            this.albumLbl.Name = "albumLbl";
            this.albumLbl.Size = new System.Drawing.Size(95, 13);
            this.albumLbl.TabIndex = 6;
            // 
            // albumTB
            // 
            this.albumTB.Location = new System.Drawing.Point(108, 90);
            this.albumTB.Name = "albumTB";
            this.albumTB.Size = new System.Drawing.Size(300, 20);
            this.albumTB.TabIndex = 7;
            // 
            // trackLbl
            // 
            this.trackLbl.BackColor = System.Drawing.Color.Transparent;
            this.trackLbl.Location = new System.Drawing.Point(12, 119);
            this.trackLbl.Name = "trackLbl";
            this.trackLbl.Size = new System.Drawing.Size(95, 13);
            this.trackLbl.TabIndex = 8;
            // 
            // trackTB
            // 
            this.trackTB.Location = new System.Drawing.Point(108, 116);
            this.trackTB.Name = "trackTB";
            this.trackTB.Size = new System.Drawing.Size(80, 20);
            this.trackTB.TabIndex = 9;
            // 
            // yearLbl
            // 
            this.yearLbl.BackColor = System.Drawing.Color.Transparent;
            this.yearLbl.Location = new System.Drawing.Point(12, 145);
            this.yearLbl.Name = "yearLbl";
            this.yearLbl.Size = new System.Drawing.Size(95, 13);
            this.yearLbl.TabIndex = 10;
            // 
            // yearTB
            // 
            this.yearTB.Location = new System.Drawing.Point(108, 142);
            this.yearTB.Name = "yearTB";
            this.yearTB.Size = new System.Drawing.Size(80, 20);
            this.yearTB.TabIndex = 11;
            // 
            // genreLbl
            // 
            this.genreLbl.BackColor = System.Drawing.Color.Transparent;
            this.genreLbl.Location = new System.Drawing.Point(12, 171);
            this.genreLbl.Name = "genreLbl";
            this.genreLbl.Size = new System.Drawing.Size(95, 13);
            this.genreLbl.TabIndex = 12;
            // 
            // genreTB
            // 
            this.genreTB.Location = new System.Drawing.Point(108, 168);
            this.genreTB.Name = "genreTB";
            this.genreTB.Size = new System.Drawing.Size(300, 20);
            this.genreTB.TabIndex = 13;
            // 
            // commentLbl
            // 
            this.commentLbl.BackColor = System.Drawing.Color.Transparent;
            this.commentLbl.Location = new System.Drawing.Point(12, 197);
            this.commentLbl.Name = "commentLbl";
            this.commentLbl.Size = new System.Drawing.Size(95, 13);
            this.commentLbl.TabIndex = 14;
            // 
            // commentTB
            // 
            this.commentTB.Location = new System.Drawing.Point(108, 194);
            this.commentTB.Multiline = true;
            this.commentTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentTB.Name = "commentTB";
            this.commentTB.Size = new System.Drawing.Size(300, 60);
            this.commentTB.TabIndex = 15;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(252, 266);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 16;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(333, 266);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 17;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // TagEditor
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(420, 301);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.commentTB);
            this.Controls.Add(this.commentLbl);
            this.Controls.Add(this.genreTB);
            this.Controls.Add(this.genreLbl);
            this.Controls.Add(this.yearTB);
            this.Controls.Add(this.yearLbl);
            this.Controls.Add(this.trackTB);
            this.Controls.Add(this.trackLbl);
            this.Controls.Add(this.albumTB);
            this.Controls.Add(this.albumLbl);
            this.Controls.Add(this.artistTB);
            this.Controls.Add(this.artistLbl);
            this.Controls.Add(this.titleTB);
            this.Controls.Add(this.titleLbl);
            this.Controls.Add(this.pathTB);
            this.Controls.Add(this.pathLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TagEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tag Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
