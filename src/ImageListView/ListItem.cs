/*
 * A fixed-layout list entry that paints its own background, border, optional image and four text
 * lines (title, filename, uploader, upload time) on every paint. Mouse enter, leave and down swap
 * the border and fill colours between normal, hover and selected sets, then repaint at once
 * through CreateGraphics. While Selected is true, hover changes are ignored until UnSelect runs.
 * Mouse down and double click are passed on as ItemMouseDown and ItemDoubleClick, with the item as
 * sender.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace FlashShow.ImageListView {

    public partial class ListItem : System.Windows.Forms.UserControl {        
        /// <summary>
        /// Chaining to the parameterless constructor runs InitializeComponent and wires the mouse
        /// handlers before the image is stored.
        /// </summary>
        public ListItem(Image image) : this() {
            _image = image;
        }

        public ListItem() {
            InitializeComponent();
            _borderColor = _borderColorNormal;
            _fillColor = _fillColorNormal;
            // NoWrap keeps each label on one line, so text wider than its label rectangle is cut
            // off at the right edge instead of wrapping into the next line.
            sf.FormatFlags = StringFormatFlags.NoWrap;
            this.MouseEnter += new EventHandler(ListItem_MouseEnter);
            this.MouseLeave += new EventHandler(ListItem_MouseLeave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(ListItem_MouseDown);
            this.DoubleClick += new EventHandler(ListItem_DoubleClick);
        }

        private string _filename = "filename";
        private string _title = "title";
        private string _uploader = "uploader's name";
        private string _uploadtime = "upload time";        
        private Image _image;

        /// <summary>
        /// Each prefix is a resource string followed by a colon and a space, built once per
        /// instance and joined to its value in drawText.
        /// </summary>
        private readonly string prefixFilename = Properties.Resources.ImageMsg_Filename + ": ";
        private readonly string prefixTitle = Properties.Resources.ImageMsg_Title + ": ";
        private readonly string prefixUpload = Properties.Resources.ImageMsg_UploaderName + ": ";
        private readonly string prefixUploadtime = Properties.Resources.ImageMsg_UploadTime + ": ";

        #region Properties

        public string Title {
            get { return _title; }
            set { _title = value; }
        }

        public string Filename {
            get { return _filename; }
            set { _filename = value; }
        }

        public string Uploader {
            get { return _uploader; }
            set { _uploader = value; }
        }

        public string UploadTime {
            get { return _uploadtime; }
            set { _uploadtime = value; }
        }

        public Image Image {
            get { return _image; }
            set { _image = value; }
        }
        #endregion

        #region events

        EventHandler itemDoubleClick;
        /// <summary>
        /// The Synchronized attribute makes add and remove lock on this instance while the delegate
        /// is combined or removed.
        /// </summary>
        public event EventHandler ItemDoubleClick {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { itemDoubleClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { itemDoubleClick -= value; }
        }

        System.Windows.Forms.MouseEventHandler itemMouseDown;
        public event System.Windows.Forms.MouseEventHandler ItemMouseDown {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { itemMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { itemMouseDown -= value; }
        }
        #endregion events

        private readonly Color _borderColorHover = Color.FromArgb(56, 229, 255);
        private readonly Color _borderColorNormal = Color.FromArgb(203, 203, 203);
        private readonly Color _borderColorSelect = Color.FromArgb(0x56, 0x77, 0xE2);

        private readonly Color _fillColorHover = Color.FromArgb(216, 251, 255);
        private readonly Color _fillColorNormal = Color.FromArgb(0xF5, 0xF5, 0xF5);
        private readonly Color _fillColorSelect = Color.FromArgb(0x99, 0xBB, 0xFF);
        private Color _borderColor;
        private Color _fillColor;
        /// <summary>
        /// Sizes and offsets are in pixels: fonts are created with GraphicsUnit.Pixel, so the 12
        /// and 9 pixel fonts fit the 16 and 12 pixel line heights.
        /// </summary>
        private readonly float _fontsize = 9F;
        private readonly float _titlefontsize = 12F;
        private readonly float _titlelineheight = 16F;
        private readonly float _lineheight = 12f;
        private readonly int _imageLeft = 10;
        private readonly float _labelLeft = 70;
        private readonly float _upDownSpace = 5F;
        /// <summary>
        /// _space and _width are recomputed only in OnResize, so the text layout follows the size
        /// from the last resize.
        /// </summary>
        private float _space;
        private float _width;
        readonly StringFormat sf = new StringFormat();
        public bool Selected;

        #region events

        /// <summary>
        /// Returns to the normal colours and repaints immediately; does nothing when the item is
        /// not selected.
        /// </summary>
        public void UnSelect() {
            if (Selected) {
                _borderColor = _borderColorNormal;
                _fillColor = _fillColorNormal;
                using (var g = this.CreateGraphics()) drawBackground(g);
                Selected = false;
            }
        }


        private void ListItem_DoubleClick(object sender, EventArgs e) {
            if (itemDoubleClick != null) {
                itemDoubleClick.Invoke(this, e);
            }
        }

        /// <summary>
        /// Selection is applied before the event is raised, so ItemMouseDown handlers already see
        /// Selected as true; a press on an item that is already selected skips the repaint but
        /// still raises the event.
        /// </summary>
        private void ListItem_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (!Selected) {
                Selected = true;
                _borderColor = _borderColorSelect;
                _fillColor = _fillColorSelect;
                using (var g = this.CreateGraphics()) drawBackground(g);
            }
            if (itemMouseDown != null) {
                itemMouseDown(this, e);
            }
        }

        /// <summary>
        /// Leaving restores the normal colours only for unselected items; a selected item keeps its
        /// selection colours.
        /// </summary>
        private void ListItem_MouseLeave(object sender, EventArgs e) {
            if (!Selected) {
                _borderColor = _borderColorNormal;
                _fillColor = _fillColorNormal;
                using (var g = this.CreateGraphics()) drawBackground(g);
            }
        }

        private void ListItem_MouseEnter(object sender, EventArgs e) {
            if (!Selected) {
                _borderColor = _borderColorHover;
                _fillColor = _fillColorHover;
                using (var g = this.CreateGraphics()) drawBackground(g);
            }
        }
        private Rectangle _lastBounds= new Rectangle(0, 0, 0, 0);
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            _width = this.Width - _labelLeft - 5F;
            // Vertical gap between the four lines: the height left after both 5 pixel margins, the
            // title line and three text lines, split three ways, minus one. At the default 256 by
            // 70 size this gives (70 - 10 - 16 - 36) / 3 - 1, about 1.67, and _width is 256 - 70 -
            // 5 = 181.
            _space = (this.Height - _upDownSpace * 2F - _titlelineheight - _lineheight * 3F) / 3F-1f;
            // This invalidates a strip from 30px left of the nearer right edge, old or new, to
            // past the farther one. Going from 256 to 300 gives x=226 and width 79. On the first
            // resize _lastBounds is empty, so the strip covers the whole control.
            var rect = new Rectangle(Math.Min(this.Width,_lastBounds.Right)-30, 0, Math.Abs(this.Width-_lastBounds.Right)+35, this.Height);
            this.Invalidate(rect);
            _lastBounds = new Rectangle(0, 0, this.Width, this.Height);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            drawBackground(e.Graphics);
            base.OnPaint(e);
        }

        //绘制小文字
        private void drawText(System.Drawing.Graphics g) {
            float top = _upDownSpace;
            SolidBrush sb = new SolidBrush(Color.Black);
            var font = new Font("Microsoft Sans Serif", _titlefontsize, FontStyle.Bold, GraphicsUnit.Pixel);
            RectangleF rect = new RectangleF(_labelLeft, top, _width, _titlelineheight);
            g.DrawString(prefixTitle + _title, font, sb, rect, sf);

            // With the default size and _space about 1.67, the lines start at y = 5, 22.67, 36.33
            // and 50, so the last line ends at 62.
            top += _titlelineheight + _space;
            font.Dispose();
            font = new Font("Microsoft Sans Serif", _fontsize, FontStyle.Regular, GraphicsUnit.Pixel);
            rect = new RectangleF(_labelLeft, top, _width, _lineheight);
            g.DrawString(prefixFilename + _filename, font, sb, rect, sf);

            top += _lineheight + _space;
            rect = new RectangleF(_labelLeft, top, _width, _lineheight);
            g.DrawString(prefixUpload+ _uploader, font, sb, rect, sf);

            top += _lineheight + _space;
            rect = new RectangleF(_labelLeft, top, _width, _lineheight);
            g.DrawString(prefixUploadtime + _uploadtime, font, sb, rect, sf);
            font.Dispose();
            sb.Dispose();
        }

        //绘制背景
        private void drawBackground(System.Drawing.Graphics g) {
            // The rectangle is one pixel smaller than the control because DrawRectangle's outline
            // reaches one pixel past the given width and height, which would push the right and
            // bottom border outside the client area.
            var rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            using (var sb = new SolidBrush(_fillColor)) g.FillRectangle(sb, rect);
            using (Pen pen = new Pen(_borderColor, 1F)) g.DrawRectangle(pen, rect);

            if (_image != null) {
                // The image is drawn at its own size and centred vertically using integer
                // division: a 48 pixel image in a 70 pixel item starts at y = 11. An image taller
                // than the item gets a negative top and is clipped.
                int imageTop = (this.Height - _image.Height) / 2;
                g.DrawImage(_image, _imageLeft, imageTop, _image.Width, _image.Height);
            }
            // Text is drawn as part of the background, so every hover or selection repaint also
            // redraws the labels.
            drawText(g);
        }
        #endregion events
    }
}
