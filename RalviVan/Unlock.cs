/*
 * Shows a lock screen with a settings button and a panel that reports disk partition capacity.
 * Each time the form becomes visible, a background thread reads DiskInfo.GetPartInfo into the
 * shared total and use fields and queues a repaint of the panel on the UI thread. The panel's
 * Paint handler turns those fields into a percentage bar and three lines of text. When isErrorSize
 * is set, it draws an error message and shows the manual refresh button instead. Polling stops
 * after one good read, after several good reads while isfirst is set, after too many consecutive
 * failures, or when the form is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Threading;

namespace RalviVan
{
    public partial class Unlock : Form
    {
        //绘图水平偏移
        private int woffset = 5;
        //绘图垂直偏移
        private int hoffset = 5;

        /// <summary>
        /// Written by the polling thread and by the refresh click, and read in the panel's Paint.
        /// Both fields are zeroed after a failed read.
        /// </summary>
        private double total = 0;
        private double use = 0;
        //容量刷新延迟时间
        int delayTime=2000;
        //最大刷新失败次数，后停止刷新
        int MaxFailtime=5;
        //最大刷新次数
        int MaxRefreshCount=5;

        //刷新失败计数
        int counttimes = 0;
        //是否异常容量大小
        bool isErrorSize = false;
        /// <summary>
        /// When a caller sets this, polling continues after a success and ends after
        /// MaxRefreshCount + 1 good reads (six for a limit of 5). The loop then clears the flag, so
        /// the next showing stops after one good read.
        /// </summary>
        public bool isfirst = false;
       
        /// <summary>
        /// Kept across showings of the form and reset only when the isfirst limit is reached.
        /// </summary>
        int refreshCount = 0;

        public Unlock()
        {
            InitializeComponent();
        }

        private void Unlock_Load(object sender, EventArgs e)
        {
            ApplyResource();
        }
        /// <summary>
        /// Replaces the designer texts with localized ones. Unlock_Paint recenters label1 because
        /// its width changes with the language.
        /// </summary>
        private void ApplyResource()
        {
            this.label1.Text = LanguageResx.GetLanResx("encryptTip2");
            this.btset.ForText = LanguageResx.GetLanResx("set");
        }

        private void Btset_Click(object sender, EventArgs e)
        {
            if (encrySet != null)
            {
                // The sender passed is a new object rather than this form.
                encrySet(new object(), new EventArgs());
            }
        }

        void Unlock_Paint(object sender, PaintEventArgs e)
        {
            // Recenters the label on every paint. For example, a form width of 600 and a label
            // width of 152 give x = (600 + 5 - 152) / 2 = 226.
            label1.Location = new Point((this.Width + woffset - label1.Width)/2, label1.Location.Y);
            //英文显示不得下
            if (!DataInfoManager.isChinese())
            {
                // The move runs on every form paint, so it overrides the designer position of x =
                // 165 inside the panel.
                btRefreshSize.Location = new Point(280, btRefreshSize.Location.Y);
            }

            
        }

        private void DorderixPanel1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.Clear(Color.White);
                // Draws a copy of the shadow resource at the panel origin after clearing to white.
                // The copy is disposed once it has been drawn.
                using (Bitmap shadow = new Bitmap(global::RalviVan.Properties.Resources.shadow))
                {
                    g.DrawImage(shadow, 0, 0);
                }

                int progress = 0;
                
                // Guards the division, so a zero or failed total shows 0 percent.
                if (total != 0)
                {
                    // Truncates toward zero. For example, use 40 and total 120 give 4000 / 120 =
                    // 33.3, which is drawn as 33.
                    progress = (int)((use * 100) / total);
                }

                if (!isErrorSize)
                {
                    dorderixProgressBar1.SetProgressStep(progress);
                    Font bottomFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    Color bottomColor = Color.FromArgb(48, 58, 110);
                    SolidBrush bottomBrush = new SolidBrush(bottomColor);
                    string TipMsg = LanguageResx.GetLanResx("sizeTip1") + " " + total.ToString() + " " + LanguageResx.GetLanResx("sizeTip5");
                    SizeF tipSize = g.MeasureString(TipMsg, bottomFont);
                    g.DrawString(TipMsg, bottomFont, bottomBrush, new Point(60, 25));

                    string useMsg = "(" + LanguageResx.GetLanResx("sizeTip2") + " " + use.ToString() + " " + LanguageResx.GetLanResx("sizeTip5") + ")";
                    Color useColor = Color.FromArgb(123, 129, 149);
                    SolidBrush useBrush = new SolidBrush(useColor);
                    SizeF useSize = g.MeasureString(useMsg, bottomFont);
                    // Places the used amount 4 pixels right of the measured total text, on the
                    // same baseline.
                    Point usePoint = new Point(60 + (int)tipSize.Width + 4, 25);
                    g.DrawString(useMsg, bottomFont, useBrush, usePoint);

                    double rest = total - use;
                    string restMsg = LanguageResx.GetLanResx("sizeTip3") + " " + rest.ToString() + " " + LanguageResx.GetLanResx("sizeTip5");
                    Color restColor = Color.FromArgb(124, 143, 248);
                    SolidBrush restBrush = new SolidBrush(restColor);
                    SizeF restSize = g.MeasureString(restMsg, bottomFont);
                    // Right-aligns the remaining amount with a 60-pixel margin, mirroring the
                    // 60-pixel left margin of the total text.
                    Point restPoint = new Point(dorderixPanel1.Width - 60 - (int)restSize.Width, 25);
                    g.DrawString(restMsg, bottomFont, restBrush, restPoint);
                    bottomFont.Dispose();
                    bottomBrush.Dispose();
                    useBrush.Dispose();
                    restBrush.Dispose();
                    // The refresh button's visibility is toggled from inside Paint. A good result
                    // hides it and an error result shows it.
                    btRefreshSize.Visible = false;
                }
                else
                {
                    Font bottomFont = new Font("微软雅黑", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                    Color bottomColor = Color.FromArgb(48, 58, 110);
                    SolidBrush bottomBrush = new SolidBrush(bottomColor);
                    string TipMsg = LanguageResx.GetLanResx("sizeTip4");
                    g.DrawString(TipMsg, bottomFont, bottomBrush, new Point(60, 25));
                    bottomFont.Dispose();
                    bottomBrush.Dispose();
                    btRefreshSize.Visible = true;
                    // Empties the bar so an earlier percentage does not stay on screen beside the
                    // error text.
                    dorderixProgressBar1.SetProgressStep(0);
                }
                
            }
            catch (Exception ex)
            {
                // Any exception while painting is logged with class, method and line. The panel
                // keeps whatever was drawn before the failure.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message, false, "business");
            }
        }

      
        private void Unlock_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Starts a new thread on every change to visible. As a background thread, it does
                // not keep the process alive at exit.
                Thread myThread = new Thread(new ThreadStart(getSizeInfoTh));
                myThread.IsBackground = true;
                myThread.Start();
            }

        }
        void getSizeInfoTh()
        {
            // Resets so that failures from an earlier showing do not count toward the limit.
            counttimes = 0;
            // Visibility is checked before each read, so hiding the form ends the loop after the
            // current sleep.
            while (this.Visible)
            {
                bool result = DiskInfo.GetPartInfo( ref total, ref use);
                if (result)
                {
                    this.isErrorSize = false;
                    counttimes = 0;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "1111已用" + use + "总共" + total, false, "business");
                    
                    // Queues the repaint rather than drawing, because this runs on the worker
                    // thread.
                    RefreshPanel();

                    if (isfirst == true)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "刷" + refreshCount.ToString() + "次", false, "business");
                        refreshCount++;
                        if (refreshCount > MaxRefreshCount)
                        {
                            refreshCount = 0;
                            isfirst = false;
                            break;
                        }
                    }
                    else
                    {
                        // Without isfirst, a single good read ends polling.
                        break;
                    }
                }
                else
                {
                    // No repaint is queued on these failures. The panel keeps its last drawing
                    // until a success or the failure limit, while the zeroed fields would paint as
                    // 0 if the panel redraws.
                    total = 0;
                    use = 0;
                    counttimes++;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "未获取到已用容量" + counttimes.ToString() + "次" + total.ToString(), false, "business");
                    // After more than MaxFailtime failed reads in a row (six for a limit of 5) it
                    // gives up and leaves the panel in the error view with the manual refresh
                    // button.
                    if (counttimes > MaxFailtime)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "一直未获取到已用容量", false, "business");
                        this.isErrorSize = true;
                        RefreshPanel();
                        break;
                    }
                }
                // Waits delayTime milliseconds (2000) after every read that did not end the loop,
                // failures included.
                Thread.Sleep(delayTime);
                
            }
        }
        /// <summary>
        /// The worker thread must not touch controls, so the repaint is queued to the UI thread.
        /// BeginInvoke returns without waiting for it; once the form is closed there is nothing
        /// left to repaint.
        /// </summary>
        private void RefreshPanel()
        {
            MethodInvoker method = new MethodInvoker(RefreshPanelEvent);
            try
            {
                this.BeginInvoke(method);
            }
            catch (InvalidOperationException)
            {
            }
        }
        private void RefreshPanelEvent()
        {
            dorderixPanel1.Refresh();
        }


        /// <summary>
        /// Reads synchronously on the UI thread, then repaints: the sizes after a good read, the
        /// error text again after a failed one.
        /// </summary>
        private void btRefreshSize_Click(object sender, EventArgs e)
        {
            isErrorSize = !DiskInfo.GetPartInfo( ref total, ref use);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "容量获取失败刷新已用" + use + "总共" + total, false, "business");

            dorderixPanel1.Refresh();
        }

        /// <summary>
        /// Raised by the settings button. With no subscriber attached, the click has no effect.
        /// </summary>
        public event DataInfoManager.changePageEventHandle encrySet;
    }
}
