namespace RalviVan
{
    partial class encryptSet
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
            this.dorderixPanel1 = new DorderixPanel();
            this.btChangePsw = new DorderixButton();
            this.ckEncrypt = new DorderixCheck();
            this.btReturn = new DorderixButton();
            this.dorderixPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label1.Location = new System.Drawing.Point(253, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 27);
            this.label1.TabIndex = 0;
            this.label1.Text = "设置";
            // 
            // dorderixPanel1
            // 
            this.dorderixPanel1.BackColor = System.Drawing.Color.White;
            this.dorderixPanel1.Controls.Add(this.btChangePsw);
            this.dorderixPanel1.Controls.Add(this.ckEncrypt);
            this.dorderixPanel1.Location = new System.Drawing.Point(50, 54);
            this.dorderixPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPanel1.Name = "dorderixPanel1";
            this.dorderixPanel1.Size = new System.Drawing.Size(500, 100);
            this.dorderixPanel1.TabIndex = 10;
            this.dorderixPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.DorderixPanel1_Paint);
            // 
            // btChangePsw
            // 
            this.btChangePsw.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btChangePsw.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btChangePsw.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btChangePsw.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btChangePsw.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btChangePsw.ButtonBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonBackColorLeft = System.Drawing.Color.White;
            this.btChangePsw.ButtonbackImage = global::RalviVan.Properties.Resources.changepswNormal;
            this.btChangePsw.ButtonImagePosition = new System.Drawing.Point(0, 2);
            this.btChangePsw.ButtonImageSize = new System.Drawing.Size(12, 12);
            this.btChangePsw.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btChangePsw.ButtonMouseDownImage = global::RalviVan.Properties.Resources.changepswPress;
            this.btChangePsw.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.btChangePsw.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btChangePsw.ButtonMouseOverImage = global::RalviVan.Properties.Resources.changepswHover;
            this.btChangePsw.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btChangePsw.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btChangePsw.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btChangePsw.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btChangePsw.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btChangePsw.EnableForColor = System.Drawing.Color.White;
            this.btChangePsw.EnableImage = null;
            this.btChangePsw.ForBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btChangePsw.ForMouseDownBackColor = System.Drawing.Color.FromArgb(124, 143, 248);
            this.btChangePsw.ForMouseOverBackColor = System.Drawing.Color.FromArgb(174, 186, 255);
            this.btChangePsw.ForText = "更改密码";
            this.btChangePsw.ForTextPosition = new System.Drawing.Point(15, 0);
            this.btChangePsw.HasBorder = false;
            this.btChangePsw.HasThick = false;
            this.btChangePsw.Highlight = false;
            this.btChangePsw.IsChangingColor = false;
            this.btChangePsw.IsLeftAlign = false;
            this.btChangePsw.IsRoundBtn = false;
            this.btChangePsw.IsRoundRect = false;
            this.btChangePsw.IsShowHoverHand = false;
            this.btChangePsw.Location = new System.Drawing.Point(401, 42);
            this.btChangePsw.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btChangePsw.MaxLineLenght = 23;
            this.btChangePsw.Name = "btChangePsw";
            this.btChangePsw.Radius = 3;
            this.btChangePsw.Size = new System.Drawing.Size(65, 16);
            this.btChangePsw.TabIndex = 9;
            this.btChangePsw.Click += new System.EventHandler(this.BtChangePsw_Click);
            // 
            // ckEncrypt
            // 
            this.ckEncrypt.BackColor = System.Drawing.Color.White;
            this.ckEncrypt.bText = false;
            this.ckEncrypt.bUserMode = false;
            this.ckEncrypt.Checked = true;
            this.ckEncrypt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckEncrypt.clrCir = System.Drawing.Color.FromArgb(255, 255, 255);
            this.ckEncrypt.clrOpen = System.Drawing.Color.FromArgb(85, 168, 223);
            this.ckEncrypt.clrOpenleft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.ckEncrypt.clrShut = System.Drawing.Color.FromArgb(216, 216, 216);
            this.ckEncrypt.D = 24;
            this.ckEncrypt.iArc = 24;
            this.ckEncrypt.isChangeColor = true;
            this.ckEncrypt.Location = new System.Drawing.Point(110, 36);
            this.ckEncrypt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckEncrypt.Name = "ckEncrypt";
            this.ckEncrypt.Size = new System.Drawing.Size(56, 28);
            this.ckEncrypt.TabIndex = 6;
            this.ckEncrypt.Text = "dorderixCheck1";
            this.ckEncrypt.UseVisualStyleBackColor = false;
            this.ckEncrypt.CheckedChanged += new System.EventHandler(this.CkEncrypt_CheckedChanged);
            // 
            // btReturn
            // 
            this.btReturn.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btReturn.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btReturn.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btReturn.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btReturn.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btReturn.ButtonBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonBackColorLeft = System.Drawing.Color.White;
            this.btReturn.ButtonbackImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btReturn.ButtonImageSize = new System.Drawing.Size(32, 32);
            this.btReturn.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonMouseDownBackColorLeft = System.Drawing.Color.White;
            this.btReturn.ButtonMouseDownImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ButtonMouseOverBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btReturn.ButtonMouseOverImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btReturn.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btReturn.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btReturn.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btReturn.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btReturn.EnableForColor = System.Drawing.Color.White;
            this.btReturn.EnableImage = null;
            this.btReturn.ForBackColor = System.Drawing.Color.FromArgb(46, 149, 255);
            this.btReturn.ForMouseDownBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btReturn.ForMouseOverBackColor = System.Drawing.Color.FromArgb(0, 114, 227);
            this.btReturn.ForText = null;
            this.btReturn.ForTextPosition = new System.Drawing.Point(16, 16);
            this.btReturn.HasBorder = false;
            this.btReturn.HasThick = false;
            this.btReturn.Highlight = false;
            this.btReturn.IsChangingColor = false;
            this.btReturn.IsLeftAlign = false;
            this.btReturn.IsRoundBtn = false;
            this.btReturn.IsRoundRect = false;
            this.btReturn.IsShowHoverHand = false;
            this.btReturn.Location = new System.Drawing.Point(49, 5);
            this.btReturn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btReturn.MaxLineLenght = 23;
            this.btReturn.Name = "btReturn";
            this.btReturn.Radius = 3;
            this.btReturn.Size = new System.Drawing.Size(32, 32);
            this.btReturn.TabIndex = 2;
            this.btReturn.Click += new System.EventHandler(this.BtReturn_Click);
            // 
            // encryptSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.dorderixPanel1);
            this.Controls.Add(this.btReturn);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "encryptSet";
            this.Text = "encryptset";
            this.Load += new System.EventHandler(this.EncryptSet_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EncryptSet_Paint);
            this.dorderixPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private DorderixButton btReturn;
        private DorderixCheck ckEncrypt;
        private DorderixButton btChangePsw;
        private DorderixPanel dorderixPanel1;
    }
}
