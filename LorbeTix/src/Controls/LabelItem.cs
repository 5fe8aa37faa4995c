/*
 * A resizable, movable text label for a layout canvas, painted with GDI+. X, Y, Width and Height
 * all read and write the single _rect. Draw clamps the size, copies _rect into Bounds, and paints
 * a translucent box, a border, a bottom-right triangular resize handle and the text. HitTest and
 * HitResizeTest check points against that Bounds. Dragging follows StartDrag, then MoveTo calls
 * while IsMoving, then StopDrag. Resizing follows StartResize, then ResizeTo, then StopResize.
 * MoveTo, Move and ResizeTo keep the label inside a given Size.
 */
using System;
using System.Linq;
using System.Drawing; 

namespace LorbeTix.Controls
{
    [Serializable]
    public class LabelItem : BaseInfo
    {
        /// <summary>
        /// This is the single store for position and size; the overridden X and Y of BaseInfo map
        /// onto it.
        /// </summary>
        private System.Drawing.Rectangle _rect;
        /// <summary>
        /// Draw and ResizeTo enforce these minimum width and height values.
        /// </summary>
        private int _minWidth = 10;
        private int _minHeight = 10;
        /// <summary>
        /// Side length in pixels of the triangular resize handle and of its square hit area.
        /// </summary>
        private int _resizeL = 7;

        public LabelItem()
        {
            //初始化坐标和大小
            X = 10;
            Y = 10;
            Width = 150;
            Height = 20;
            //初始化字体
            FontFamily = "宋体";
        }
        public LabelItem(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            FontFamily = "宋体";
            
        }

        #region 属性

        /// <summary>
        /// 边框
        /// </summary>
        public Rectangle Rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        /// <summary>
        /// Overrides the BaseInfo coordinate so that it lives inside _rect.
        /// </summary>
        public override int X
        {
            get
            {
                return _rect.X;
            }
            set
            {
                _rect.X = value;
            }
        }

        public override int Y
        {
            get
            {
                return _rect.Y;
            }
            set
            {
                _rect.Y = value;
            }
        }

        public int Width
        {
            get
            {
                return _rect.Width;
            }
            set
            {
                _rect.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return _rect.Height;
            }
            set
            {
                _rect.Height = value;
            }
        }

        public string Name { get; set; }
        public string Caption { get; set; }
        public string Content { get; set; }
        public bool IsSelected { get; set; }
        public bool IsFixHeight { get; set; }
        /// <summary>
        /// 文本尺寸
        /// </summary>
        public float FontSize { get; set; }
        /// <summary>
        /// 加粗
        /// </summary>
        public bool IsBold { get; set; }
        /// <summary>
        /// 下划线
        /// </summary>
        public bool IsUnderLine { get; set; }
        /// <summary>
        /// 斜体
        /// </summary>
        public bool IsItalic { get; set; }
        /// <summary>
        /// 文字间距
        /// </summary>
        public float FontSpace { get; set; }
        public bool IsMoving { get; private set; }
        /// <summary>
        /// Distance from the pointer to the top-left corner, captured by StartDrag and used by
        /// MoveTo.
        /// </summary>
        int OffsetX { get; set; }
        int OffsetY { get; set; }
        public bool IsResizing { get; private set; }
        /// <summary>
        /// 字体类型
        /// </summary>
        public string FontFamily { get; set; }
        /// <summary>
        /// 文字对齐方式
        /// </summary>
        public TextAlign Align { get; set; }
        #endregion



        #region 方法

       


        

        public void Draw(Graphics g)
        {
            //由于宽度和高度是单独的变量,所以必须对其进行容错处理
            if (Width < _minWidth)
            {
                Width = _minWidth;
            }
            if (Height < _minHeight)
            {
                Height = _minHeight;
            }

            // An unset FontSize of 0 becomes 10, because a Font cannot be created with a size of
            // 0.
            if (this.FontSize==0)
                this.FontSize=10;

            //保存边框大小和位置
            if (this.Rect == Rectangle.Empty)
                this.Rect = new Rectangle(this.X, this.Y, this.Width, this.Height);

            //设置边框
            this.Bounds = this.Rect;

            //是否选中
            Pen penBorder;
            if (IsSelected)
            {
                penBorder = new Pen(Color.Red, 2.0f);
            }
            else
            {
                penBorder = new Pen(Color.Black, 1.0f);
            }
            // An alpha of 100 out of 255 lets content underneath show through the fill.
            SolidBrush brush = new SolidBrush(Color.FromArgb(100, Color.LightBlue));

            //绘制边框
            g.FillRectangle(brush, _rect);
            g.DrawRectangle(penBorder, _rect.X, _rect.Y, _rect.Width, _rect.Height);

            //绘制角标
            Point[] pts = new Point[3];
            // For a rect of (10,10,150,20) the corners are (160,23), (153,30) and (160,30).
            pts[0] = new Point(_rect.X + _rect.Width, _rect.Y + _rect.Height - _resizeL);
            pts[1] = new Point(_rect.X + _rect.Width - _resizeL, _rect.Y + _rect.Height);
            pts[2] = new Point(_rect.X + _rect.Width, _rect.Y + _rect.Height);

            if (IsSelected)
            {
                g.FillPolygon(Brushes.Red, pts);
            }
            else
            {
                g.FillPolygon(Brushes.Black, pts);
            }

            //绘制文字
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

            FontStyle fs = FontStyle.Regular;
            if (IsItalic)
            {
                fs = fs | FontStyle.Italic;
            }
            if (IsBold)
            {
                fs = fs | FontStyle.Bold;
            }
            if (IsUnderLine)
            {
                fs = fs | FontStyle.Underline;
            }

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;

            //设置文字水平居中
            sf.Alignment = StringAlignment.Center;



            // Align overrides the centered default; any other value keeps centering.
            switch (this.Align)
            {
                case TextAlign.Left:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case TextAlign.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case TextAlign.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;

            }

            string str;
          
            //显示字符串,如果Content不为空则显示Content,否则显示Caption
            if(string.IsNullOrEmpty(Content))
            {
                // Content is preferred when non-empty; a null Caption is drawn as an empty string.
                str = Caption ?? string.Empty;
            }
            else
            {
                str = Content;
            }
            
            //得到显示字体
            Font font = new Font(this.FontFamily, this.FontSize, fs);            

            if (this.FontSpace > 0)
            {
                float oneMMtoPx = 2.835F;
                // FontSpace is divided by this factor to get the gap. For example, FontSpace 5.67
                // gives a 2-unit gap.
                float fontSpace = FontSpace / oneMMtoPx;
                float x = _rect.X;
                float y = _rect.Y;
                float width = 0;//每次计算字符宽度
                //依次画每个字符,精度最大化
                for (int i = 0; i < str.Length; i++)
                {
                    if (i == 0)//第一个字符
                    {
                        x = this.X;
                    }
                    else
                    {
                        // The next x is the previous x plus the previous character's measured
                        // width plus the gap.
                        x = x + width + fontSpace;
                    }
                    width = g.MeasureString(str[i].ToString(), font).Width;
                    g.DrawString(str[i].ToString(), font, Brushes.Black, x, y);
                }
            }
            else
            {
                // Without spacing, DrawString lays out the whole string inside the rect using the
                // alignment chosen above.
                RectangleF txtRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
                g.DrawString(str, font, Brushes.Black, txtRect, sf);
            }

            //销毁字体
            font.Dispose();
            sf.Dispose();
        }

        //判断是否单击
        public bool HitTest(Point pt)
        {
            // This uses Bounds as last set by Draw, not the live _rect.
            return this.Bounds.Contains(pt);
        }

        public bool HitResizeTest(Point pt)
        {
            Rectangle rect;
            // For bounds of (10,10,150,20) the hit square is (153,23,7,7).
            rect = new Rectangle(this.Bounds.X + this.Bounds.Width - _resizeL, this.Bounds.Y + this.Bounds.Height - _resizeL, _resizeL, _resizeL);
            return rect.Contains(pt);
        }
        public void MoveTo(Point pt, Size size)
        {
            // Only an active drag moves the rect, but the clamping below always runs. The right
            // and bottom checks run last, so a label wider than the area ends with a negative X.
            // For example, width 150 in a 100-wide area gives X = -50.
            if (this.IsMoving)
            {
                this._rect.Location = new Point(pt.X - this.OffsetX, pt.Y - this.OffsetY);
            }
            if (_rect.X < 0)
            {
                _rect.X = 0;
            }
            if (_rect.Y < 0)
            {
                _rect.Y = 0;
            }
            if (_rect.Right > size.Width)
            {
                _rect.X = size.Width - _rect.Width;
            }
            if (_rect.Bottom > size.Height)
            {
                _rect.Y = size.Height - _rect.Height;
            }
        }

        public void StartDrag(Point pt)
        {
            // This offset keeps the grab point under the cursor. With the rect at (10,10) and a
            // press at (30,15), the offset is (20,5), and MoveTo at (100,50) places the rect at
            // (80,45).
            OffsetX = pt.X - Rect.X;
            OffsetY = pt.Y - Rect.Y;
            IsMoving = true;
        }

        public void StopDrag()
        {
            IsMoving = false;
        }

        public void Move(int offsetX, int offsetY, Size size)
        {
            this._rect.X += offsetX;
            this._rect.Y += offsetY;
            // Unlike MoveTo, the zero checks run last here, so an oversized label stays at 0 and
            // overhangs the right or bottom edge.
            if (_rect.Right > size.Width)
            {
                _rect.X = size.Width - _rect.Width;
            }
            if (_rect.Bottom > size.Height)
            {
                _rect.Y = size.Height - _rect.Height;
            }
            if (_rect.X < 0)
            {
                _rect.X = 0;
            }
            if (_rect.Y < 0)
            {
                _rect.Y = 0;
            }
        }

        public void ResizeTo(Point pt, Size size)
        {
            if (IsResizing)
            {
                // Width is measured from the left edge to the pointer, and height is left
                // unchanged when IsFixHeight is set. The minimum is applied first and the area
                // limit last. For example, X 10, pointer X 200 and area width 100 give width 190,
                // which is clamped to 90.
                _rect.Width = pt.X - _rect.X;
                if (!IsFixHeight)
                {
                    _rect.Height = pt.Y - _rect.Y;
                }
                if (_rect.Width < _minWidth)
                {
                    _rect.Width = _minWidth;
                }
                if (_rect.Height < _minHeight)
                {
                    _rect.Height = _minHeight;
                }
                if (_rect.Right > size.Width)
                {
                    _rect.Width = size.Width - _rect.X;
                }
                if (_rect.Bottom > size.Height)
                {
                    _rect.Height = size.Height - _rect.Y;
                }
            }
        }

        public void StartResize(Point pt)
        {
            IsResizing = true;
        }

        public void StopResize()
        {
            IsResizing = false;
        }
        #endregion

    }
}
