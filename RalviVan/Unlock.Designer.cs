namespace RalviVan
{
    partial class Unlock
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
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dorderixPanel1 = new DorderixPanel();
            this.btRefreshSize = new DorderixButton();
            this.dorderixProgressBar1 = new DorderixProgressBar();
            this.btset = new DorderixButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.dorderixPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(230, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "安全模式已启用";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::RalviVan.Properties.Resources.encrypt;
            this.pictureBox1.Location = new System.Drawing.Point(182, 30);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(238, 140);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // dorderixPanel1
            // 
            this.dorderixPanel1.Controls.Add(this.btRefreshSize);
            this.dorderixPanel1.Controls.Add(this.dorderixProgressBar1);
            this.dorderixPanel1.Location = new System.Drawing.Point(41, 391);
            this.dorderixPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPanel1.Name = "dorderixPanel1";
            this.dorderixPanel1.Size = new System.Drawing.Size(500, 100);
            this.dorderixPanel1.TabIndex = 4;
            this.dorderixPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DorderixPanel1_Paint);
            // 
            // btRefreshSize
            // 
            this.btRefreshSize.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btRefreshSize.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btRefreshSize.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btRefreshSize.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btRefreshSize.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btRefreshSize.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btRefreshSize.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btRefreshSize.ButtonBackColor = System.Drawing.Color.FromArgb(177, 141, 92);
            this.btRefreshSize.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btRefreshSize.ButtonbackImage = global::RalviVan.Properties.Resources.refreshSize;
            this.btRefreshSize.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btRefreshSize.ButtonImageSize = new System.Drawing.Size(12, 12);
            this.btRefreshSize.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(155, 118, 67);
            this.btRefreshSize.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btRefreshSize.ButtonMouseDownImage = global::RalviVan.Properties.Resources.refreshSize;
            this.btRefreshSize.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(177, 141, 92);
            this.btRefreshSize.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btRefreshSize.ButtonMouseOverImage = global::RalviVan.Properties.Resources.refreshSize;
            this.btRefreshSize.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btRefreshSize.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btRefreshSize.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btRefreshSize.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btRefreshSize.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btRefreshSize.EnableForColor = System.Drawing.Color.White;
            this.btRefreshSize.EnableImage = null;
            this.btRefreshSize.ForBackColor = System.Drawing.Color.FromArgb(46, 149, 255);
            this.btRefreshSize.ForMouseDownBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btRefreshSize.ForMouseOverBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btRefreshSize.ForText = null;
            this.btRefreshSize.ForTextPosition = new System.Drawing.Point(6, 6);
            this.btRefreshSize.HasBorder = false;
            this.btRefreshSize.HasThick = false;
            this.btRefreshSize.Highlight = false;
            this.btRefreshSize.IsChangingColor = false;
            this.btRefreshSize.IsLeftAlign = false;
            this.btRefreshSize.IsRoundBtn = false;
            this.btRefreshSize.IsRoundRect = false;
            this.btRefreshSize.IsShowHoverHand = false;
            this.btRefreshSize.Location = new System.Drawing.Point(165, 27);
            this.btRefreshSize.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btRefreshSize.MaxLineLenght = 23;
            this.btRefreshSize.Name = "btRefreshSize";
            this.btRefreshSize.Radius = 3;
            this.btRefreshSize.Size = new System.Drawing.Size(12, 12);
            this.btRefreshSize.TabIndex = 1;
            this.btRefreshSize.Visible = false;
            this.btRefreshSize.Click += new System.EventHandler(this.btRefreshSize_Click);
            // 
            // dorderixProgressBar1
            // 
            this.dorderixProgressBar1.BackColor = System.Drawing.Color.FromArgb(234, 235, 241);
            this.dorderixProgressBar1.BarColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.dorderixProgressBar1.BarColorLeft = System.Drawing.Color.Empty;
            this.dorderixProgressBar1.BorderColor = System.Drawing.Color.FromArgb(234, 235, 241);
            this.dorderixProgressBar1.HideProgressText = false;
            this.dorderixProgressBar1.IsChangeColor = false;
            this.dorderixProgressBar1.IsRoundRect = false;
            this.dorderixProgressBar1.Location = new System.Drawing.Point(60, 56);
            this.dorderixProgressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixProgressBar1.Name = "dorderixProgressBar1";
            this.dorderixProgressBar1.Radius = 0;
            this.dorderixProgressBar1.Size = new System.Drawing.Size(380, 7);
            this.dorderixProgressBar1.TabIndex = 0;
            // 
            // btset
            // 
            this.btset.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btset.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btset.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btset.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btset.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btset.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btset.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btset.ButtonBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btset.ButtonBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btset.ButtonbackImage = null;
            this.btset.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btset.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btset.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btset.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btset.ButtonMouseDownImage = null;
            this.btset.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btset.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 102, 255);
            this.btset.ButtonMouseOverImage = null;
            this.btset.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btset.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btset.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btset.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btset.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btset.EnableForColor = System.Drawing.Color.White;
            this.btset.EnableImage = null;
            this.btset.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btset.ForBackColor = System.Drawing.Color.White;
            this.btset.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btset.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btset.ForText = "设置";
            this.btset.ForTextPosition = new System.Drawing.Point(54, 15);
            this.btset.HasBorder = false;
            this.btset.HasThick = false;
            this.btset.Highlight = false;
            this.btset.IsChangingColor = true;
            this.btset.IsLeftAlign = false;
            this.btset.IsRoundBtn = false;
            this.btset.IsRoundRect = true;
            this.btset.IsShowHoverHand = false;
            this.btset.Location = new System.Drawing.Point(227, 237);
            this.btset.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btset.MaxLineLenght = 23;
            this.btset.Name = "btset";
            this.btset.Radius = 6;
            this.btset.Size = new System.Drawing.Size(144, 50);
            this.btset.TabIndex = 2;
            this.btset.Click += new System.EventHandler(this.Btset_Click);
            // 
            // Unlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.dorderixPanel1);
            this.Controls.Add(this.btset);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "Unlock";
            this.Text = "Unlock";
            this.Load += new System.EventHandler(this.Unlock_Load);
            this.VisibleChanged += new System.EventHandler(this.Unlock_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Unlock_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.dorderixPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DorderixButton btset;
        private DorderixPanel dorderixPanel1;
        private DorderixProgressBar dorderixProgressBar1;
        private DorderixButton btRefreshSize;
    }
}
