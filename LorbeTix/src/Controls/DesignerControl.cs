/*
 * Interactive layout surface for label items over an optional background image. Items live in one
 * list whose order is the draw order and, reversed, the hit-test order, so the last item is on top
 * and is the one clicked. Mouse handling is a small state machine: OnMouseDown sets the selection
 * and chooses between resizing one item or dragging all selected ones, OnMouseMove applies the
 * change from the point stored on the previous event, and OnMouseUp ends it. Selection changes and
 * deletions are reported through SelectedChanged and the cancelable Deleting event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace LorbeTix.Controls
{
    /// <summary>
    /// 快递单设计面板：显示背景图片、网格、标尺和水印，打印项可单击/Ctrl多选、拖动、拖右下角改变大小、方向键微调、Delete删除
    /// </summary>
    public class DesignerControl : UserControl
    {
        /// <summary>
        /// Spacing in pixels of both the grid lines and the ruler ticks.
        /// </summary>
        private const int GridStep = 10;
        /// <summary>
        /// Thickness of the top and left ruler strips, and also the length of the long ruler ticks.
        /// </summary>
        private const int RulerWidth = 16;

        private List<LabelItem> _labelItems = new List<LabelItem>();
        private string _backPictureFile;
        private Image _backPicture;
        /// <summary>
        /// Mouse position from the previous down or move event; drag deltas are measured from it,
        /// so it must be refreshed after every move.
        /// </summary>
        private Point _lastPoint;
        /// <summary>
        /// Set only while the left button holds an item's resize handle; it takes priority over
        /// dragging in OnMouseMove.
        /// </summary>
        private LabelItem _resizingItem;
        private bool _isDragging;
        private ToolTip _toolTip = new ToolTip();

        public event SelectedChangedHandler SelectedChanged;
        public event DeletingHandler Deleting;

        public DesignerControl()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.SetStyle(ControlStyles.Selectable, true);
        }

        #region 属性

        /// <summary>
        /// 打印项
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<LabelItem> LabelItems
        {
            get { return _labelItems; }
        }

        /// <summary>
        /// 选中的打印项
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<LabelItem> SelectedItems
        {
            // Builds a new list on each read by walking every item, so adding to or removing from
            // the returned list does not change the panel's items.
            get { return _labelItems.FindAll(o => o.IsSelected); }
        }

        /// <summary>
        /// 背景图片文件，文件不存在时不显示背景
        /// </summary>
        public string BackPictureFile
        {
            get { return _backPictureFile; }
            set
            {
                _backPictureFile = value;
                // The previous bitmap is released before being replaced; a missing or empty path
                // leaves no image but the path is still kept.
                if (_backPicture != null) _backPicture.Dispose();
                _backPicture = null;
                if (!string.IsNullOrEmpty(value) && File.Exists(value))
                {
                    // 先复制到内存，不锁住图片文件
                    using (Image img = Image.FromFile(value))
                    {
                        _backPicture = new Bitmap(img);
                    }
                }
                Invalidate();
            }
        }

        /// <summary>
        /// 背景图片的位置
        /// </summary>
        public Point BackPicLocation { get; set; }

        public bool IsShowBackPicture { get; set; }

        public bool IsShowGrid { get; set; }

        public bool IsDrawRuler { get; set; }

        /// <summary>
        /// 是否显示水印
        /// </summary>
        public bool IsPrintWatermark { get; set; }

        public string WatermarkText { get; set; }

        /// <summary>
        /// 鼠标停留时的提示
        /// </summary>
        public string TooltipText
        {
            get { return _toolTip.GetToolTip(this); }
            set { _toolTip.SetToolTip(this, value); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 删除选中的打印项，Deleting 事件可取消
        /// </summary>
        public void DeleteSelectedItems()
        {
            List<LabelItem> selected = SelectedItems;
            DeletingEventArgs e = new DeletingEventArgs(selected);
            // Handlers get the same list that is about to be removed and may set Cancel; with no
            // handler the deletion always goes ahead.
            if (Deleting != null) Deleting(e);
            if (e.Cancel) return;
            _labelItems.RemoveAll(o => o.IsSelected);
            // Raised even when nothing was selected; after the removal it always reports an empty
            // selection.
            OnSelectedChanged();
            Invalidate();
        }

        private void OnSelectedChanged()
        {
            if (SelectedChanged != null) SelectedChanged(new SelectedChangedEventArgs(SelectedItems));
        }

        private LabelItem HitItem(Point pt)
        {
            // Walks from the end because later items are drawn over earlier ones, so the item
            // visible on top wins the click.
            for (int i = _labelItems.Count - 1; i >= 0; i--)
            {
                if (_labelItems[i].HitTest(pt)) return _labelItems[i];
            }
            return null;
        }

        #endregion

        #region 绘制与鼠标键盘

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Paint order is background, grid, watermark, items, ruler, so items cover the
            // watermark and the ruler covers everything along the top and left edges.
            if (IsShowBackPicture && _backPicture != null)
            {
                g.DrawImage(_backPicture, BackPicLocation.X, BackPicLocation.Y, _backPicture.Width, _backPicture.Height);
            }
            if (IsShowGrid)
            {
                using (Pen pen = new Pen(Color.Gainsboro) { DashStyle = DashStyle.Dot })
                {
                    for (int x = GridStep; x < Width; x += GridStep) g.DrawLine(pen, x, 0, x, Height);
                    for (int y = GridStep; y < Height; y += GridStep) g.DrawLine(pen, 0, y, Width, y);
                }
            }
            if (IsPrintWatermark && !string.IsNullOrEmpty(WatermarkText))
            {
                using (Font font = new Font(this.Font.FontFamily, 36f, FontStyle.Bold))
                using (Brush brush = new SolidBrush(Color.FromArgb(60, Color.Gray)))
                {
                    // Saved and restored so the translation and rotation apply only to the
                    // watermark and the items are drawn unrotated.
                    GraphicsState state = g.Save();
                    g.TranslateTransform(Width / 2f, Height / 2f);
                    // Rotating the coordinates about the panel centre, then drawing at minus half
                    // the measured size, centres the text on the panel; alpha 60 of 255 keeps it
                    // faint.
                    g.RotateTransform(-30f);
                    SizeF size = g.MeasureString(WatermarkText, font);
                    g.DrawString(WatermarkText, font, brush, -size.Width / 2, -size.Height / 2);
                    g.Restore(state);
                }
            }
            foreach (LabelItem item in _labelItems)
            {
                item.Draw(g);
            }
            if (IsDrawRuler) DrawRuler(g);
        }

        /// <summary>
        /// 顶部和左侧的标尺，每格 10 像素，每 50 像素标数字
        /// </summary>
        private void DrawRuler(Graphics g)
        {
            g.FillRectangle(Brushes.WhiteSmoke, 0, 0, Width, RulerWidth);
            g.FillRectangle(Brushes.WhiteSmoke, 0, 0, RulerWidth, Height);
            using (Font font = new Font(this.Font.FontFamily, 7f))
            {
                for (int x = GridStep; x < Width; x += GridStep)
                {
                    // Short ticks are 4 px long, and at multiples of 50 the tick spans the whole
                    // 16 px strip: x=60 draws from y=12 to 16, x=50 from 0 to 16.
                    g.DrawLine(Pens.Gray, x, RulerWidth - (x % 50 == 0 ? RulerWidth : 4), x, RulerWidth);
                    if (x % 50 == 0) g.DrawString(x.ToString(), font, Brushes.Gray, x + 1, 0);
                }
                for (int y = GridStep; y < Height; y += GridStep)
                {
                    g.DrawLine(Pens.Gray, RulerWidth - (y % 50 == 0 ? RulerWidth : 4), y, RulerWidth, y);
                    if (y % 50 == 0) g.DrawString(y.ToString(), font, Brushes.Gray, 0, y + 1);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus here is what routes the arrow and Delete keys to OnKeyDown.
            this.Focus();
            LabelItem item = HitItem(e.Location);
            bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
            if (item == null)
            {
                // A click on empty space without Ctrl clears the selection, raising
                // SelectedChanged only if something was selected.
                if (!ctrl && SelectedItems.Count > 0)
                {
                    _labelItems.ForEach(o => o.IsSelected = false);
                    OnSelectedChanged();
                }
            }
            else
            {
                if (ctrl)
                {
                    item.IsSelected = !item.IsSelected;
                }
                else if (!item.IsSelected)
                {
                    // A plain click on an unselected item makes it the only selection; clicking
                    // one that is already selected skips this and keeps the group, so it can be
                    // dragged together.
                    _labelItems.ForEach(o => o.IsSelected = false);
                    item.IsSelected = true;
                }
                // Raised on every click on an item, even when the selection did not change.
                OnSelectedChanged();
                // A Ctrl click that deselects the item starts neither drag nor resize, and clicks
                // with other buttons only select.
                if (e.Button == MouseButtons.Left && item.IsSelected)
                {
                    if (item.HitResizeTest(e.Location))
                    {
                        _resizingItem = item;
                        item.StartResize(e.Location);
                    }
                    else
                    {
                        _isDragging = true;
                    }
                }
            }
            _lastPoint = e.Location;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_resizingItem != null)
            {
                _resizingItem.ResizeTo(e.Location, this.ClientSize);
                Invalidate();
            }
            else if (_isDragging)
            {
                foreach (LabelItem item in SelectedItems)
                {
                    // Every selected item moves by the delta since the last event, with ClientSize
                    // passed along.
                    item.Move(e.X - _lastPoint.X, e.Y - _lastPoint.Y, this.ClientSize);
                }
                Invalidate();
            }
            else
            {
                LabelItem item = HitItem(e.Location);
                // With no resize or drag under way, the cursor shows the diagonal resize arrow
                // over a resize handle and the move cursor elsewhere on an item.
                this.Cursor = item == null ? Cursors.Default : (item.HitResizeTest(e.Location) ? Cursors.SizeNWSE : Cursors.SizeAll);
            }
            _lastPoint = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_resizingItem != null) _resizingItem.StopResize();
            _resizingItem = null;
            _isDragging = false;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                // Claiming the arrow keys as input keys stops them being used as focus navigation,
                // so OnKeyDown receives them.
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            int dx = 0, dy = 0;
            switch (e.KeyCode)
            {
                // Goes through DeleteSelectedItems, so the Deleting event can still cancel it.
                case Keys.Delete: DeleteSelectedItems(); return;
                case Keys.Left: dx = -1; break;
                case Keys.Right: dx = 1; break;
                case Keys.Up: dy = -1; break;
                case Keys.Down: dy = 1; break;
                default: return;
            }
            foreach (LabelItem item in SelectedItems)
            {
                // Each arrow press nudges every selected item by one pixel.
                item.Move(dx, dy, this.ClientSize);
            }
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the in-memory background copy and the tooltip are disposed here; the label
                // items are not.
                if (_backPicture != null) _backPicture.Dispose();
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

    /// <summary>
    /// 删除打印项前的事件参数，设置 Cancel 可取消删除
    /// </summary>
    public class DeletingEventArgs : EventArgs
    {
        public DeletingEventArgs(List<LabelItem> labelItems)
        {
            // This is the snapshot from SelectedItems taken at deletion time, not a live view of
            // the panel.
            LabelItems = labelItems;
        }

        /// <summary>
        /// 将要删除的打印项
        /// </summary>
        public List<LabelItem> LabelItems { get; private set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// 选中项改变的事件参数
    /// </summary>
    public class SelectedChangedEventArgs : EventArgs
    {
        public SelectedChangedEventArgs(List<LabelItem> selectedItems)
        {
            SelectedItems = selectedItems;
        }

        public List<LabelItem> SelectedItems { get; private set; }
    }
}
