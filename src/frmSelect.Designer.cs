namespace KmgRecorder
{
    partial class frmSelect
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelect));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lbAction = new System.Windows.Forms.Label();
            this.pnlAbsBottom = new System.Windows.Forms.Panel();
            this.lbHelp = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lbTop = new System.Windows.Forms.Label();
            this.pbSize = new System.Windows.Forms.PictureBox();
            this.pnlAbsBottom.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSize)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lbAction
            // 
            this.lbAction.BackColor = System.Drawing.Color.Transparent;
            this.lbAction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbAction.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbAction.Font = new System.Drawing.Font("Wingdings", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbAction.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbAction.Location = new System.Drawing.Point(-12, 0);
            this.lbAction.Name = "lbAction";
            this.lbAction.Size = new System.Drawing.Size(50, 36);
            this.lbAction.TabIndex = 0;
            this.lbAction.Text = "\uF06C";
            this.lbAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAction.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbAction_MouseDown);
            // 
            // pnlAbsBottom
            // 
            this.pnlAbsBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlAbsBottom.Controls.Add(this.lbHelp);
            this.pnlAbsBottom.Controls.Add(this.panel3);
            this.pnlAbsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAbsBottom.Location = new System.Drawing.Point(0, 227);
            this.pnlAbsBottom.Name = "pnlAbsBottom";
            this.pnlAbsBottom.Size = new System.Drawing.Size(340, 36);
            this.pnlAbsBottom.TabIndex = 3;
            // 
            // lbHelp
            // 
            this.lbHelp.BackColor = System.Drawing.Color.Transparent;
            this.lbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbHelp.Font = new System.Drawing.Font("Arial Black", 13.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHelp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lbHelp.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.lbHelp.Location = new System.Drawing.Point(268, 0);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(34, 36);
            this.lbHelp.TabIndex = 3;
            this.lbHelp.Text = "?";
            this.lbHelp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbHelp.Click += new System.EventHandler(this.lbHelp_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lbAction);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(302, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(38, 36);
            this.panel3.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlBottom.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 223);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(340, 4);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBottom_MouseDown);
            this.pnlBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlBottom_MouseMove);
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlRight.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(336, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(4, 223);
            this.pnlRight.TabIndex = 5;
            this.pnlRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlRight_MouseDown);
            this.pnlRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlRight_MouseMove);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlLeft.Cursor = System.Windows.Forms.Cursors.SizeWE;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(4, 223);
            this.pnlLeft.TabIndex = 6;
            this.pnlLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseDown);
            this.pnlLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlLeft_MouseMove);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlTop.Controls.Add(this.pbClose);
            this.pnlTop.Controls.Add(this.lbTop);
            this.pnlTop.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(4, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(332, 22);
            this.pnlTop.TabIndex = 7;
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseDown);
            this.pnlTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlTop_MouseMove);
            // 
            // pbClose
            // 
            this.pbClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbClose.Image = ((System.Drawing.Image)(resources.GetObject("pbClose.Image")));
            this.pbClose.Location = new System.Drawing.Point(318, 3);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(17, 17);
            this.pbClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbClose.TabIndex = 9;
            this.pbClose.TabStop = false;
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            // 
            // lbTop
            // 
            this.lbTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lbTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbTop.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTop.ForeColor = System.Drawing.Color.White;
            this.lbTop.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbTop.Location = new System.Drawing.Point(0, 4);
            this.lbTop.Name = "lbTop";
            this.lbTop.Size = new System.Drawing.Size(46, 16);
            this.lbTop.TabIndex = 0;
            this.lbTop.Text = "lbTop";
            this.lbTop.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbTop_MouseDoubleClick);
            this.lbTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbTop_MouseDown);
            this.lbTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbTop_MouseMove);
            // 
            // pbSize
            // 
            this.pbSize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pbSize.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pbSize.Image = ((System.Drawing.Image)(resources.GetObject("pbSize.Image")));
            this.pbSize.Location = new System.Drawing.Point(201, 129);
            this.pbSize.Name = "pbSize";
            this.pbSize.Size = new System.Drawing.Size(14, 14);
            this.pbSize.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbSize.TabIndex = 10;
            this.pbSize.TabStop = false;
            this.pbSize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbSize_MouseDown);
            this.pbSize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbSize_MouseMove);
            // 
            // frmSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(340, 263);
            this.Controls.Add(this.pbSize);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlAbsBottom);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1032, 828);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(46, 64);
            this.Name = "frmSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmSelect";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Gray;
            this.Load += new System.EventHandler(this.frmSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelect_KeyDown);
            this.Resize += new System.EventHandler(this.frmSelect_Resize);
            this.pnlAbsBottom.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lbTop;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.PictureBox pbSize;
    }
}
