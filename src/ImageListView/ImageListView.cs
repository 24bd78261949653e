/*
 * Hosts ListItem controls as a vertical, scrollable stack of equal-height tiles and lets the user
 * reorder them by dragging. Add and Remove keep _items and Controls in step and call ReLayout,
 * which places tile i at the top margin plus i times the row pitch _space, shifted by the scroll
 * offset. A left-button press on a tile records drag_item and a drag box, and leaving that box
 * snapshots the tile midpoints and starts DoDragDrop. DragOver then maps the cursor to an
 * insertion slot, draws a marker line and drives scrollTimer near the edges, while DragDrop moves
 * the item and raises OrderChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FlashShow.ImageListView
{
    public class ImageListView : UserControl
    {
        private readonly List<ListItem> _items = new List<ListItem>();
        /// <summary>
        /// Height in pixels of the bands at the top and bottom of the client area where hovering
        /// during a drag auto-scrolls.
        /// </summary>
        private const int DragScrollArea =35;
        /// <summary>
        /// maxInterval and minInterval bound the scroll timer period in milliseconds, and minArea
        /// is the distance from the edge within which the fastest period is used.
        /// </summary>
        private const int maxInterval = 300;
        private const int minArea = 5;
        private const int minInterval = 40;
        private IContainer components;
        private Timer scrollTimer;
        private readonly Pen _markPen;
        /// <summary>
        /// Midpoint y of each tile in content coordinates, captured when a drag starts and read by
        /// GetAnchor until the next drag.
        /// </summary>
        private int[] _anchorList;
        /// <summary>
        /// Row pitch: one tile height plus the top margin that separates tiles.
        /// </summary>
        private int _space;
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Content y of the marker line currently drawn, so clearMark knows which band to repaint.
        /// </summary>
        private int old_mark;
        private ListItem drag_item;
        private EventHandler _doubleClickHandler;
        private int _tileHeight = 70;
        private Padding _tileMargin = new Padding(5, 5, 5, 5);

        public ImageListView()
        {
            InitializeComponent();
            // The bottom auto-scroll margin leaves the same gap under the last tile as above the
            // first.
            AutoScrollMargin = new Size(0, _tileMargin.Bottom);
            _space = _tileHeight + _tileMargin.Top;
            MouseMove += ImageListView_MouseMove;
            MouseUp += ImageListView_MouseUp;
            QueryContinueDrag += ImageListView_QueryContinueDrag;
            DragOver += ImageListView_DragOver;
            DragDrop += ImageListView_DragDrop;
            _markPen = CreatePen(Color.Black);
        }

        public Padding TileMargin
        {
            get { return _tileMargin; }
            set
            {
                _tileMargin = value;
                _space = _tileHeight + _tileMargin.Top;
            }
        }

        public int TileHeight
        {
            get { return _tileHeight; }
            set
            {
                _tileHeight = value;
                _space = _tileHeight + _tileMargin.Top;
            }
        }


        public int Count
        {
            get { return _items.Count; }
        }

        public ListItem SelectedItem
        {
            get
            {
                foreach (var listItem in _items)
                {
                    if (listItem.Selected)
                        return listItem;
                }
                return null;
            }
        }


        public int SelectedIndex
        {
            get
            {
                foreach (var listItem in _items)
                {
                    if(listItem.Selected)
                    {
                        return GetIndexFromList(listItem);
                    }
                }
                return -1;
            }
        }




        /// <summary>
        /// Pen for the insertion marker, 2 pixels wide, with the small triangle path used as a
        /// stroke cap at both ends.
        /// </summary>
        private static Pen CreatePen(Color color)
        {
            var shadowMarker = new GraphicsPath();
            shadowMarker.AddLines(new[] {new Point(0, 0), new Point(1, 1), new Point(-1, 1), new Point(0, 0)});
            var customCap = new CustomLineCap(null, shadowMarker) {WidthScale = 1.0f};
            return new Pen(color, 2) {CustomStartCap = customCap, CustomEndCap = customCap};
        }


        #region event

        internal delegate void OrderChangeHandler(int oriIndex, int targetIndex);

        /// <summary>
        /// Called after a drop with the item's old index and its index after reinsertion.
        /// </summary>
        internal OrderChangeHandler OrderChange;


        /// <summary>
        /// Hides Control.DoubleClick, so subscribers receive double clicks on tiles, with the
        /// ListItem as sender, rather than on the control's background.
        /// </summary>
        public new event EventHandler DoubleClick
        {
            add
            {
                _doubleClickHandler += value;
            }
            remove
            {
                _doubleClickHandler -= value;
            }
        }

        /// <summary>
        /// Stretches every tile to the client width minus the horizontal margins.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            foreach (ListItem item in _items)
            {
                item.Width = ClientSize.Width - _tileMargin.Left - _tileMargin.Right;
            }
            base.OnResize(e);
        }

        /// <summary>
        /// A press on the empty area clears every selection.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            foreach (ListItem item in _items)
            {
                if (item.Selected)
                    item.UnSelect();
            }
            base.OnMouseDown(e);
        }

        private void ImageListView_MouseUp(object sender, MouseEventArgs e)
        {
            // Without a box or an item, later moves cannot start a drag and outside data is refused.
            dragBoxFromMouseDown = Rectangle.Empty;
            drag_item = null;
        }

        private void ImageListView_MouseMove(object sender, MouseEventArgs e)
        {
            // Drags start only with the left button, only after a tile press set drag_item, and
            // only once the pointer leaves the drag box.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) return;
            if (drag_item == null)
                return;
            if (dragBoxFromMouseDown == Rectangle.Empty || dragBoxFromMouseDown.Contains(e.X, e.Y)) return;
            _anchorList = GetAnchorList();
            // A move keeps its item for DragDrop, which Mono may raise after DoDragDrop returns.
            if (DoDragDrop(drag_item, DragDropEffects.Move) == DragDropEffects.None) drag_item = null;
        }

        /// <summary>
        /// Tile i spans margin.Top + i*_space to that plus its height, so its midpoint with
        /// 70-pixel tiles and 5-pixel margins is 40 for tile 0 and 115 for tile 1.
        /// </summary>
        private int[] GetAnchorList()
        {
            var temp = new List<int>();
            for (var i = 0; i < _items.Count; i++)
            {
                temp.Add(i*_space + _items[i].Height/2 + _tileMargin.Top);
            }
            return temp.ToArray();
        }

        /// <summary>
        /// Cancels the drag as soon as the cursor leaves the client area (edges count as inside),
        /// also erasing the marker and stopping auto-scroll.
        /// </summary>
        private void ImageListView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            var p = PointToClient(MousePosition);
            if (p.X >= 0 && p.X <= ClientSize.Width && p.Y >= 0 && p.Y <= ClientSize.Height) return;
            e.Action = DragAction.Cancel;
            clearMark();
            scrollTimer.Stop();
        }

        private void ImageListView_DragDrop(object sender, DragEventArgs e)
        {
            scrollTimer.Stop();
            clearMark();
            #region 拖拽改变顺序
            if (e.Effect != DragDropEffects.Move || drag_item == null) return;
            int oriIndex = GetIndexFromList(drag_item);
            _items.Remove(drag_item);
            // The anchor list still describes the order before removal, so the slot counts the
            // dragged item.
            int targetIndex = GetAnchor(PointToClient(MousePosition));
            // Removing the item shifts later slots up by one: dragging index 1 to slot 4 inserts
            // it at 3, just after the old item 3.
            if (oriIndex < targetIndex)
            {
                targetIndex--;
            }
            _items.Insert(targetIndex, drag_item);
            drag_item =null;
            ReLayout();
            if (OrderChange != null)
            {
                OrderChange(oriIndex, targetIndex);
            }
            #endregion
        }

        private void ImageListView_DragOver(object sender, DragEventArgs e)
        {
            if (drag_item == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            var point = PointToClient(MousePosition);
            var oriIndex = GetIndexFromList(drag_item);
            var anchor = GetAnchor(point);
            // Dropping into the slot just above or just below the item itself would leave the
            // order unchanged, so no move is offered.
            if (oriIndex == anchor || oriIndex == anchor - 1)
            {
                e.Effect = DragDropEffects.None;
                clearMark();
            }
            else
            {
                e.Effect = DragDropEffects.Move;
                // Marker sits halfway through the gap above slot anchor: with margin 5 and pitch
                // 75, slot 1 gives 2 + 75 = 77, between tile 0 ending at 75 and tile 1 starting at
                // 80.
                var y = _tileMargin.Top/2 + anchor*_space;
                drawMark(y);
            }
            if (!scrollTimer.Enabled)
                scrollTimer.Start();
            // Only the sign of Tag is read later: positive scrolls up, and near the bottom 1 -
            // height is non-positive, which scrolls down.
            if (point.Y <= DragScrollArea)
            {
                scrollTimer.Tag = 1;
                // The nearer the edge, the shorter the period and so the faster the scroll.
                scrollTimer.Interval = GetInterval(point.Y);
            }
            else if (point.Y >= ClientSize.Height - DragScrollArea)
            {
                scrollTimer.Tag = 1 - ClientSize.Height;
                scrollTimer.Interval = GetInterval(Math.Abs(point.Y - ClientSize.Height));
            }
            else
                scrollTimer.Stop();
        }


        /// <summary>
        /// Repaints a 10-pixel band around the old marker; Update forces the repaint at once, so
        /// the line is gone before drawMark draws the next one.
        /// </summary>
        private void clearMark()
        {
            var rect = new Rectangle(0, old_mark - 5 + DisplayRectangle.Y, ClientSize.Width, 10);
            Invalidate(rect);
            Update();
            old_mark = 0;
        }

        /// <summary>
        /// Draws straight onto the control rather than in OnPaint, and redraws only when the slot's
        /// y changes.
        /// </summary>
        private void drawMark(int y)
        {
            var g = CreateGraphics();
            if (old_mark != y)
            {
                clearMark();
                g.DrawLine(_markPen, new Point(_tileMargin.Left, y + DisplayRectangle.Y),
                    new Point(ClientSize.Width - _tileMargin.Right, y + DisplayRectangle.Y));
            }
            old_mark = y;
            g.Dispose();
        }

        /// <summary>
        /// Scrolling up brings the tile above the slot into view, and scrolling down brings the
        /// tile at the slot into view, one tile per tick.
        /// </summary>
        private void scrollTimer_Tick(object sender, EventArgs e)
        {
            var y = (int) scrollTimer.Tag;
            var anchor = GetAnchor(PointToClient(MousePosition));
            if (anchor == -1) return;
            if (y > 0)
            {
                if (anchor > 0)
                    ScrollControlIntoView(_items[anchor - 1]);
            }
            else
            {
                if (anchor < _items.Count)
                    ScrollControlIntoView(_items[anchor]);
            }
        }

        /// <summary>
        /// Converts to content coordinates and returns the first tile whose midpoint is at or below
        /// y, or the tile count past the last midpoint, giving an insertion slot from 0 to Count.
        /// </summary>
        private int GetAnchor(Point p)
        {
            var y = p.Y - DisplayRectangle.Y;
            int i;
            for (i = 0; i < _anchorList.Length; i++)
            {
                if (y <= _anchorList[i])
                    break;
            }
            return i;
        }


        public int GetIndexFromList(ListItem li)
        {
            return _items.IndexOf(li);
        }

        public void Add(ListItem listItem)
        {
            prepareItem(listItem);
            _items.Add(listItem);
            Controls.Add(listItem);
            ReLayout();
        }

        /// <summary>
        /// Forces the tile height and routes the tile's mouse events to this control, so presses,
        /// moves and releases on a tile drive the drag.
        /// </summary>
        private void prepareItem(ListItem item)
        {
            item.Height = _tileHeight;
            item.ItemDoubleClick += item_DoubleClick;
            item.ItemMouseDown += item_MouseDown;
            item.MouseMove += ImageListView_MouseMove;
            item.MouseUp += ImageListView_MouseUp;
        }

        /// <summary>
        /// The drag box is centred on the press point in the tile's own coordinates and sized by
        /// the system drag threshold.
        /// </summary>
        private void item_MouseDown(object sender, MouseEventArgs e)
        {
            scrollTimer.Stop();
            drag_item = (ListItem)sender;
            foreach (ListItem item in _items)
            {
                if (item.Selected && drag_item != item)
                    item.UnSelect();
            }
            var dragSize = SystemInformation.DragSize;
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                     e.Y - (dragSize.Height / 2)), dragSize);
            // Calling the base implementation raises MouseDown without running this class's
            // override, which would unselect the pressed tile.
            base.OnMouseDown(e);
        }

        private void item_DoubleClick(object sender, EventArgs e)
        {
            if (_doubleClickHandler != null)
                _doubleClickHandler(sender, e);
        }

        /// <summary>
        /// Indexes outside the list are ignored.
        /// </summary>
        public void Remove(int index)
        {
            if (index < 0 || index >= _items.Count)
                return;
            Remove(_items[index]);
        }

        public void Remove(ListItem listItem)
        {
            if (listItem == null)
                return;
            Controls.Remove(listItem);
            _items.Remove(listItem);
            ReLayout();
        }

        public void ClearAll()
        {
            foreach (ListItem listItem in _items)
            {
                Controls.Remove(listItem);
            }
            _items.Clear();
        }

        /// <summary>
        /// An index outside the list throws, as with the List indexer.
        /// </summary>
        public ListItem Items(int index)
        {
            return _items[index];
        }

        /// <summary>
        /// DisplayRectangle.Y is the scroll offset, negative once scrolled, so adding it turns
        /// content positions into client positions.
        /// </summary>
        public void ReLayout()
        {
            SuspendLayout();
            for (var i = 0; i < _items.Count; i++)
            {
                var item = _items[i];
                item.Left = _tileMargin.Left;
                item.Top = getTopPosition(i) + DisplayRectangle.Y;
                item.Width = ClientSize.Width - _tileMargin.Left - _tileMargin.Right;
            }
            ResumeLayout();
        }

        private int getTopPosition(int i)
        {
            return _tileMargin.Top + i*(_tileHeight + _tileMargin.Top);
        }

        /// <summary>
        /// Maps distance from the edge to a timer period: 5 or less gives 40 ms, 20 gives
        /// 15/30*260+40 = 170 ms, and 35 gives 300 ms.
        /// </summary>
        private static int GetInterval(int y)
        {
            if (y <= minArea)
                return minInterval;
            return (int) (((y - minArea)/30f)*(maxInterval - minInterval) + minInterval);
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The marker pen belongs to this control and is released here.
            if (disposing) _markPen.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the scroll timer, enables AllowDrop so drag events fire, and turns on
        /// AutoScroll, which makes DisplayRectangle carry the scroll offset.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.scrollTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // scrollTimer
            // 
            this.scrollTimer.Tick += new System.EventHandler(this.scrollTimer_Tick);
            this.scrollTimer.Interval = 200;
            // 
            // ImageListView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Name = "ImageListView";
            this.Size = new System.Drawing.Size(359, 135);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
