/*
 * Implements a vertical slider: a full-width bar 42 pixels tall on white, positioned from value as
 * a percentage of the control height. Pressing the mouse records the pointer's screen Y; each move
 * of at least SlideStep pixels shifts the bar one step, clamped to the control, and turns the bar
 * centre back into a value for setValue. setValue clamps to MinValue and MaxValue, stores through
 * SAValue, which repaints, and raises SASValueChange. The mouse handlers are attached in the Load
 * handler, so dragging works only after Load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RalviVan
{
    public class SAScoll : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Screen Y of the pointer at the last applied step; it moves by SlideStep per step, not to
        /// the pointer itself.
        /// </summary>
        private int TempCursor;
        public int MinValue = 0;
        public int MaxValue = 100;
        public int CurrentValue = 20;
        private int barHeight = 42;
        private Rectangle rect = new Rectangle();
        private Boolean OnDraw = false;
        private System.Drawing.Color barColor = Color.Red;
        private int value = 0;
        /// <summary>
        /// Bar rectangle from the last paint; drag steps start from its Y.
        /// </summary>
        private Rectangle BarRec = new Rectangle();
        private int SlideStep = 2;
        private Point BarLocation = new Point();
        private System.ComponentModel.IContainer components = null;
        public event SASValueChangeDelegate SASValueChange;

        public SAScoll()
        {
            InitializeComponent();
        }

        private void SAScoll_MouseUp(object sender, MouseEventArgs e)
        {
            OnDraw = false;
        }

        public System.Drawing.Color BarColor
        {
            get
            {
                return barColor;
            }
            set
            {
                barColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Stores and repaints without clamping or raising SASValueChange; setValue does both.
        /// </summary>
        public int SAValue
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Clamps to MinValue..MaxValue and raises SASValueChange with the stored value, even when
        /// unchanged. With MaxValue 100, 130 stores and reports 100.
        /// </summary>
        public void setValue(int var)
        {
            if (var > MaxValue)
            {
                this.SAValue = MaxValue;
                if (SASValueChange != null)
                {
                    SASValueChange(this, MaxValue);
                }
            }
            else if (var < MinValue)
            {
                this.SAValue = MinValue;
                if (SASValueChange != null)
                {
                    SASValueChange(this, MinValue);
                }
            }
            else
            {
                this.SAValue = var;
                if (SASValueChange != null)
                {
                    SASValueChange(this, var);
                }
            }
        }

        private void SAScoll_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnDraw == true)
            {
                // At most one step is applied per MouseMove, so a 10-pixel jump moves the bar 2
                // pixels and later moves catch up.
                if (Cursor.Position.Y > TempCursor)
                {
                    if (Cursor.Position.Y >= TempCursor + SlideStep)
                    {
                        TempCursor += SlideStep;
                        // Keeps the bar's bottom edge inside the control.
                        if (BarRec.Y + SlideStep > this.Height - BarRec.Height)
                        {
                            BarLocation = new Point(BarRec.Location.X, this.Height - BarRec.Height);
                        }
                        else
                        {
                            BarLocation = new Point(BarRec.Location.X, BarRec.Location.Y + SlideStep);
                        }
                    }
                }
                else if (Cursor.Position.Y < TempCursor)
                {
                    if (Cursor.Position.Y <= TempCursor - SlideStep)
                    {
                        TempCursor -= SlideStep;
                        if (BarRec.Location.Y - SlideStep < 0)
                        {
                            BarLocation = new Point(BarRec.Location.X, 0);
                        }
                        else
                        {
                            BarLocation = new Point(BarRec.Location.X, BarRec.Location.Y - SlideStep);
                        }
                    }
                }
                // Value from the bar centre: Height 200, MaxValue 100 and bar Y 100 give (100 +
                // 21) * 0.5 = 60. The next two checks pin the ends to exactly 0 and MaxValue.
                // Without a full step, BarLocation keeps its previous position.
                value = (int)((BarLocation.Y + BarRec.Height / 2) * ((double)MaxValue / (double)this.Height));
                if (BarLocation.Y == 0) value = 0;
                if (BarLocation.Y == this.Height - barHeight) value = MaxValue;
                setValue(value);
            }
        }

        public void SAScoll_MouseDown(object sender, MouseEventArgs e)
        {
            // Screen coordinates, matching Cursor.Position in MouseMove.
            TempCursor = Cursor.Position.Y;
            OnDraw = true;
        }

        private void SAScoll_Load_1(object sender, EventArgs e)
        {
            rect = new Rectangle(0, 0, this.Width, barHeight);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SAScoll_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SAScoll_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SAScoll_MouseUp);
        }

        private void SAScoll_Paint_1(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen pen = new Pen(barColor);
            pen.Width = 0;

            int barTop;
            // Value is read as a percentage of Height with the bar centred on it, then clamped:
            // value 60 on height 200 gives 120 - 21 = 99. BarRec still holds the previous paint's
            // rectangle here.
            barTop = value * this.Height / 100 - BarRec.Height / 2;
            if (barTop < 0) barTop = 0;
            if (barTop > this.Height - BarRec.Height) barTop = this.Height - BarRec.Height;

            Rectangle rectfill = new Rectangle(0, 0, this.Width, this.Height);
            // The whole control is cleared to white, then the bar is outlined and filled with
            // radius 1 paths.
            g.FillRectangle(Brushes.White, rectfill);
            BarRec = new Rectangle(new Point(0, barTop), new Size(this.Width, barHeight));
            DrawRoundRectangle(g, pen, BarRec, 1);
            using (SolidBrush brush = new SolidBrush(barColor))
            {
                FillRoundRectangle(g, brush, BarRec, 1);
            }
            pen.Dispose();
        }

        /// <summary>
        /// 以指定的边色和圆角半径绘制一个圆角矩形
        /// </summary>
        /// <param name="g">GDI+ Graphics 对象引用</param>
        /// <param name="pen">轮廓颜色的 Pen 对象引用</param>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="cornerRadius">圆角半径</param>
        public static void DrawRoundRectangle(Graphics g, Pen pen, Rectangle rect, int cornerRadius)
        {
            // The path comes from DataInfoManager and is disposed once drawn.
            using (GraphicsPath path = DataInfoManager.CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// 以指定的填充属性和圆角半径填充一个圆角矩形
        /// </summary>
        /// <param name="g">GDI+ Graphics 对象引用</param>
        /// <param name="brush">用来填充矩形的 Brush 对象引用</param>
        /// <param name="rect">矩形区域大小</param>
        /// <param name="cornerRadius">圆角半径</param>
        public static void FillRoundRectangle(Graphics g, Brush brush, Rectangle rect, int cornerRadius)
        {
            using (GraphicsPath path = DataInfoManager.CreateRoundedRectanglePath(rect, cornerRadius))
            {
                g.FillPath(brush, path);
            }
        }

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
            this.SuspendLayout();
            // 
            // SAScoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SAScoll";
            this.Load += new System.EventHandler(this.SAScoll_Load_1);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SAScoll_Paint_1);
            this.ResumeLayout(false);
        }
    }
}
