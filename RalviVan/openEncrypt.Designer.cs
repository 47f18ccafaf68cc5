namespace RalviVan
{
    partial class openEncrypt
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

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.btReturn = new DorderixButton();
            this.ckEncrypt = new DorderixCheck();
            this.label3 = new System.Windows.Forms.Label();
            this.dorderixPassWord1 = new DorderixPassWord();
            this.dorderixPassWord2 = new DorderixPassWord();
            this.btCancel = new DorderixButton();
            this.btSave = new DorderixButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dorderixLabel1 = new DorderixLabel(this.components);
            this.panel1.SuspendLayout();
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
            this.btReturn.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btReturn.ButtonbackImage = global::RalviVan.Properties.Resources._return;
            this.btReturn.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btReturn.ButtonImageSize = new System.Drawing.Size(32, 32);
            this.btReturn.ButtonMouseDownBackColor = System.Drawing.Color.White;
            this.btReturn.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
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
            // ckEncrypt
            // 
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
            this.ckEncrypt.UseVisualStyleBackColor = true;
            this.ckEncrypt.CheckedChanged += new System.EventHandler(this.CkEncrypt_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.label3.Location = new System.Drawing.Point(85, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "密码";
            // 
            // dorderixPassWord1
            // 
            this.dorderixPassWord1._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord1._TextSize = new System.Drawing.Size(365, 30);
            this.dorderixPassWord1._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixPassWord1.EmptyTextTip = "请输入密码";
            this.dorderixPassWord1.EmptyTextTip2 = "（4-12位数字、字母或其组合，不支持特殊符号）";
            this.dorderixPassWord1.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord1.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixPassWord1.EmptyTextTipFont2 = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixPassWord1.EmptyTextTipLocation = new System.Drawing.Point(0, 4);
            this.dorderixPassWord1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixPassWord1.IsRoundRect = false;
            this.dorderixPassWord1.Location = new System.Drawing.Point(85, 174);
            this.dorderixPassWord1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPassWord1.Name = "dorderixPassWord1";
            this.dorderixPassWord1.Radius = 3;
            this.dorderixPassWord1.Size = new System.Drawing.Size(436, 50);
            this.dorderixPassWord1.TabIndex = 8;
            // 
            // dorderixPassWord2
            // 
            this.dorderixPassWord2._BorderColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord2._ErrorBorderColor = System.Drawing.Color.FromArgb(255, 119, 119);
            this.dorderixPassWord2._TextSize = new System.Drawing.Size(300, 30);
            this.dorderixPassWord2._UnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.dorderixPassWord2.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.dorderixPassWord2.EmptyTextTip = "请确认密码";
            this.dorderixPassWord2.EmptyTextTip2 = null;
            this.dorderixPassWord2.EmptyTextTipColor = System.Drawing.Color.FromArgb(234, 235, 240);
            this.dorderixPassWord2.EmptyTextTipFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixPassWord2.EmptyTextTipFont2 = null;
            this.dorderixPassWord2.EmptyTextTipLocation = new System.Drawing.Point(0, 4);
            this.dorderixPassWord2.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dorderixPassWord2.IsRoundRect = false;
            this.dorderixPassWord2.Location = new System.Drawing.Point(85, 230);
            this.dorderixPassWord2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPassWord2.Name = "dorderixPassWord2";
            this.dorderixPassWord2.Radius = 3;
            this.dorderixPassWord2.Size = new System.Drawing.Size(436, 50);
            this.dorderixPassWord2.TabIndex = 9;
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btCancel.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btCancel.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btCancel.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btCancel.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btCancel.ButtonBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonBackColorLeft = System.Drawing.Color.FromArgb(171, 125, 67);
            this.btCancel.ButtonbackImage = null;
            this.btCancel.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btCancel.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btCancel.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(123, 129, 149);
            this.btCancel.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(132, 91, 40);
            this.btCancel.ButtonMouseDownImage = null;
            this.btCancel.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(93, 100, 123);
            this.btCancel.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(177, 125, 67);
            this.btCancel.ButtonMouseOverImage = null;
            this.btCancel.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btCancel.EnableBackColor = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btCancel.EnableBackColorLeft = System.Drawing.Color.FromArgb(222, 208, 191);
            this.btCancel.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btCancel.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btCancel.EnableForColor = System.Drawing.Color.White;
            this.btCancel.EnableImage = null;
            this.btCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btCancel.ForBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btCancel.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btCancel.ForText = "取消";
            this.btCancel.ForTextPosition = new System.Drawing.Point(51, 15);
            this.btCancel.HasBorder = false;
            this.btCancel.HasThick = false;
            this.btCancel.Highlight = false;
            this.btCancel.IsChangingColor = false;
            this.btCancel.IsLeftAlign = false;
            this.btCancel.IsRoundBtn = false;
            this.btCancel.IsRoundRect = true;
            this.btCancel.IsShowHoverHand = false;
            this.btCancel.Location = new System.Drawing.Point(136, 403);
            this.btCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btCancel.MaxLineLenght = 23;
            this.btCancel.Name = "btCancel";
            this.btCancel.Radius = 6;
            this.btCancel.Size = new System.Drawing.Size(144, 50);
            this.btCancel.TabIndex = 11;
            this.btCancel.Load += new System.EventHandler(this.BtCancel_Load);
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // btSave
            // 
            this.btSave.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btSave.BorderBackColor = System.Drawing.Color.FromArgb(192, 155, 155);
            this.btSave.BorderBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.BorderMouseDownBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btSave.BorderMouseDownBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.BorderMouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btSave.BorderMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 119, 240);
            this.btSave.ButtonBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btSave.ButtonbackImage = null;
            this.btSave.ButtonImagePosition = new System.Drawing.Point(0, 0);
            this.btSave.ButtonImageSize = new System.Drawing.Size(25, 25);
            this.btSave.ButtonMouseDownBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonMouseDownBackColorLeft = System.Drawing.Color.FromArgb(95, 120, 248);
            this.btSave.ButtonMouseDownImage = null;
            this.btSave.ButtonMouseOverBackColor = System.Drawing.Color.FromArgb(85, 168, 223);
            this.btSave.ButtonMouseOverBackColorLeft = System.Drawing.Color.FromArgb(73, 102, 255);
            this.btSave.ButtonMouseOverImage = null;
            this.btSave.ColorThick = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btSave.EnableBackColor = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btSave.EnableBackColorLeft = System.Drawing.Color.FromArgb(207, 212, 236);
            this.btSave.EnableBorderColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.btSave.EnableBorderColorLeft = System.Drawing.Color.FromArgb(53, 53, 53);
            this.btSave.Enabled = false;
            this.btSave.EnableForColor = System.Drawing.Color.White;
            this.btSave.EnableImage = null;
            this.btSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSave.ForBackColor = System.Drawing.Color.White;
            this.btSave.ForMouseDownBackColor = System.Drawing.Color.White;
            this.btSave.ForMouseOverBackColor = System.Drawing.Color.White;
            this.btSave.ForText = "保存";
            this.btSave.ForTextPosition = new System.Drawing.Point(51, 15);
            this.btSave.HasBorder = false;
            this.btSave.HasThick = false;
            this.btSave.Highlight = false;
            this.btSave.IsChangingColor = true;
            this.btSave.IsLeftAlign = false;
            this.btSave.IsRoundBtn = false;
            this.btSave.IsRoundRect = true;
            this.btSave.IsShowHoverHand = false;
            this.btSave.Location = new System.Drawing.Point(324, 403);
            this.btSave.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btSave.MaxLineLenght = 23;
            this.btSave.Name = "btSave";
            this.btSave.Radius = 6;
            this.btSave.Size = new System.Drawing.Size(144, 50);
            this.btSave.TabIndex = 12;
            this.btSave.Click += new System.EventHandler(this.BtSave_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ckEncrypt);
            this.panel1.Location = new System.Drawing.Point(50, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 100);
            this.panel1.TabIndex = 13;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
            // 
            // dorderixLabel1
            // 
            this.dorderixLabel1.ForeColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.dorderixLabel1.ForText = "dorderixLabel1";
            this.dorderixLabel1.LineDistance = 5;
            this.dorderixLabel1.Location = new System.Drawing.Point(85, 295);
            this.dorderixLabel1.Name = "dorderixLabel1";
            this.dorderixLabel1.Size = new System.Drawing.Size(420, 21);
            this.dorderixLabel1.TabIndex = 14;
            this.dorderixLabel1.Text = "dorderixLabel1";
            // 
            // openEncrypt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(595, 515);
            this.Controls.Add(this.dorderixLabel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.dorderixPassWord2);
            this.Controls.Add(this.dorderixPassWord1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btReturn);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "openEncrypt";
            this.Text = "openEncrypt";
            this.Load += new System.EventHandler(this.OpenEncrypt_Load);
            this.VisibleChanged += new System.EventHandler(this.OpenEncrypt_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OpenEncrypt_Paint);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DorderixButton btReturn;
        private DorderixCheck ckEncrypt;
        private System.Windows.Forms.Label label3;
        private DorderixPassWord dorderixPassWord1;
        private DorderixPassWord dorderixPassWord2;
        private DorderixButton btCancel;
        private DorderixButton btSave;
        private System.Windows.Forms.Panel panel1;
        private DorderixLabel dorderixLabel1;
    }
}
