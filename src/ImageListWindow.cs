/*
 * Shows the pictures listed in a loaded config as thumbnails in a dockable panel, and lets the
 * user add, batch add, edit, remove, clear, reorder and re-thumb them. loadImageList fills the
 * view from show_PictureList.Image in order, and from then on index i in the view and index i in
 * that list must describe the same picture. Added pictures are written under LargePicPath with a
 * JPEG thumbnail under SmallPicPath before their entry is appended to both lists. After a change,
 * the flash window is told to autoReload. The toolbar buttons and the context menu items share
 * their click handlers, and setButtonState ties the Edit and Remove controls, including those on
 * MainForm, to whether a picture is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FlashShow.ConfigParse;
using FlashShow.ImageListView;
using WeifenLuo.WinFormsUI.Docking;

namespace FlashShow {
    public class ImageListWindow : DockContent {
        private IContainer components;
        private Button btnAdd;
        private Button btnEdit;
        private Button btnDel;
        private Button btnRefresh;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem addImageToolStripMenuItem;
        private ToolStripMenuItem modifyToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private FlashShow.ImageListView.ImageListView imageListView;
        private Button btnClear;
        private ToolStripMenuItem clearToolStripMenuItem2;
        private Button btnBatchAdd;
        private ToolStripMenuItem batchAddToolStripMenuItem2;
        private ToolTip toolTip1;
        private ToolStripMenuItem resizeThumbToolStripMenuItem;

        /// <summary>
        /// Told to autoReload after add, edit, remove, clear and reorder, and to reload when
        /// Refresh is used.
        /// </summary>
        private readonly FlashWindow _fw;
        /// <summary>
        /// Supplies the status progress bar used by batch add and the Edit and Remove menu items
        /// that setButtonState switches together with this panel's own.
        /// </summary>
        private readonly MainForm _mf;

        /// <summary>
        /// Folder of the last file picked in either add dialog, reused as the next start folder. It
        /// stays null until a dialog first returns OK.
        /// </summary>
        private string _oldPath;
        /// <summary>
        /// Set by loadImageList. Most handlers read it, so a document must be loaded before they
        /// run.
        /// </summary>
        private ConfigXML c_config;

        /// <summary>
        /// When true, the dialog about a missing picture file is skipped. It takes the choice the
        /// user made in that dialog.
        /// </summary>
        private bool neverNotice;

        /// <summary>
        /// Leaves _mf and _fw null. The handlers that use them need the two-argument constructor.
        /// </summary>
        public ImageListWindow() {
            // Must run first, because the handlers below attach to the imageListView instance it
            // creates.
            InitializeComponent();
            imageListView.DoubleClick += imageListView_DoubleClick;
            imageListView.OrderChange += imageListView_OrderChange;
            imageListView.MouseDown += imageListView_MouseDown;
        }

        public ImageListWindow(MainForm mainform, FlashWindow flashwindow) : this() {
            _mf = mainform;
            _fw = flashwindow;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each context menu item reuses a button's click handler, except Batch Add, which forwards
        /// to btnBatchAdd_Click. Both routes therefore behave the same. The buttons sit in one row
        /// at y=5, and Resize Thumb starts disabled until contextMenu_Opening enables it.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            contextMenu = new ContextMenuStrip(components);
            addImageToolStripMenuItem = new ToolStripMenuItem();
            batchAddToolStripMenuItem2 = new ToolStripMenuItem();
            modifyToolStripMenuItem = new ToolStripMenuItem();
            removeToolStripMenuItem = new ToolStripMenuItem();
            clearToolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            refreshToolStripMenuItem = new ToolStripMenuItem();
            resizeThumbToolStripMenuItem = new ToolStripMenuItem();
            btnAdd = new Button();
            btnEdit = new Button();
            btnDel = new Button();
            btnRefresh = new Button();
            btnClear = new Button();
            btnBatchAdd = new Button();
            toolTip1 = new ToolTip(components);
            imageListView = new FlashShow.ImageListView.ImageListView();
            contextMenu.SuspendLayout();
            SuspendLayout();
            //
            // contextMenu
            //
            contextMenu.Items.AddRange(new ToolStripItem[] {
                addImageToolStripMenuItem,
                batchAddToolStripMenuItem2,
                modifyToolStripMenuItem,
                removeToolStripMenuItem,
                clearToolStripMenuItem2,
                toolStripMenuItem1,
                refreshToolStripMenuItem,
                resizeThumbToolStripMenuItem
            });
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(153, 186);
            contextMenu.Opening += contextMenu_Opening;
            //
            // addImageToolStripMenuItem
            //
            addImageToolStripMenuItem.Image = Properties.Resources.Add16;
            addImageToolStripMenuItem.Name = "addImageToolStripMenuItem";
            addImageToolStripMenuItem.Size = new Size(152, 22);
            addImageToolStripMenuItem.Text = "Add";
            addImageToolStripMenuItem.Click += addBtn_Click;
            //
            // batchAddToolStripMenuItem2
            //
            batchAddToolStripMenuItem2.Image = Properties.Resources.AddM16;
            batchAddToolStripMenuItem2.Name = "batchAddToolStripMenuItem2";
            batchAddToolStripMenuItem2.Size = new Size(152, 22);
            batchAddToolStripMenuItem2.Text = "Batch Add...";
            batchAddToolStripMenuItem2.Click += batchAddToolStripMenuItem2_Click;
            //
            // modifyToolStripMenuItem
            //
            modifyToolStripMenuItem.Image = Properties.Resources.Edit16;
            modifyToolStripMenuItem.Name = "modifyToolStripMenuItem";
            modifyToolStripMenuItem.Size = new Size(152, 22);
            modifyToolStripMenuItem.Text = "Modify";
            modifyToolStripMenuItem.Click += editBtn_Click;
            //
            // removeToolStripMenuItem
            //
            removeToolStripMenuItem.Image = Properties.Resources.Remove16;
            removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            removeToolStripMenuItem.Size = new Size(152, 22);
            removeToolStripMenuItem.Text = "Remove";
            removeToolStripMenuItem.Click += delBtn_Click;
            //
            // clearToolStripMenuItem2
            //
            clearToolStripMenuItem2.Image = Properties.Resources.Clear;
            clearToolStripMenuItem2.Name = "clearToolStripMenuItem2";
            clearToolStripMenuItem2.Size = new Size(152, 22);
            clearToolStripMenuItem2.Text = "Clear All";
            clearToolStripMenuItem2.Click += clearBtn_Click;
            //
            // toolStripMenuItem1
            //
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(149, 6);
            //
            // refreshToolStripMenuItem
            //
            refreshToolStripMenuItem.Image = Properties.Resources.Refresh;
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Size = new Size(152, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += refreshBtn_Click;
            //
            // resizeThumbToolStripMenuItem
            //
            resizeThumbToolStripMenuItem.Enabled = false;
            resizeThumbToolStripMenuItem.Name = "resizeThumbToolStripMenuItem";
            resizeThumbToolStripMenuItem.Size = new Size(152, 22);
            resizeThumbToolStripMenuItem.Text = "Resize Thumb";
            resizeThumbToolStripMenuItem.Click += resizeThumbToolStripMenuItem_Click;
            //
            // btnAdd
            //
            btnAdd.Image = Properties.Resources.Add16;
            btnAdd.Location = new Point(10, 5);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(23, 23);
            btnAdd.TabIndex = 1;
            toolTip1.SetToolTip(btnAdd, "Add Image");
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += addBtn_Click;
            //
            // btnEdit
            //
            btnEdit.Image = Properties.Resources.Edit16;
            btnEdit.Location = new Point(70, 5);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(23, 23);
            btnEdit.TabIndex = 2;
            toolTip1.SetToolTip(btnEdit, "Modify Image Information");
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += editBtn_Click;
            //
            // btnDel
            //
            btnDel.Image = Properties.Resources.Remove16;
            btnDel.Location = new Point(100, 5);
            btnDel.Name = "btnDel";
            btnDel.Size = new Size(23, 23);
            btnDel.TabIndex = 3;
            toolTip1.SetToolTip(btnDel, "Remove Image");
            btnDel.UseVisualStyleBackColor = true;
            btnDel.Click += delBtn_Click;
            //
            // btnRefresh
            //
            btnRefresh.Image = Properties.Resources.Refresh16;
            btnRefresh.Location = new Point(160, 5);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(23, 23);
            btnRefresh.TabIndex = 4;
            toolTip1.SetToolTip(btnRefresh, "Refresh");
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += refreshBtn_Click;
            //
            // btnClear
            //
            btnClear.Image = Properties.Resources.Clear;
            btnClear.Location = new Point(130, 5);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(23, 23);
            btnClear.TabIndex = 6;
            toolTip1.SetToolTip(btnClear, "Clear All Images");
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += clearBtn_Click;
            //
            // btnBatchAdd
            //
            btnBatchAdd.Image = Properties.Resources.AddM16;
            btnBatchAdd.Location = new Point(40, 5);
            btnBatchAdd.Name = "btnBatchAdd";
            btnBatchAdd.Size = new Size(23, 23);
            btnBatchAdd.TabIndex = 7;
            toolTip1.SetToolTip(btnBatchAdd, "Batch Add Images");
            btnBatchAdd.UseVisualStyleBackColor = true;
            btnBatchAdd.Click += btnBatchAdd_Click;
            //
            // imageListView
            //
            imageListView.AllowDrop = true;
            imageListView.AutoScroll = true;
            imageListView.AutoScrollMargin = new Size(0, 5);
            imageListView.BackColor = SystemColors.Window;
            imageListView.BorderStyle = BorderStyle.Fixed3D;
            imageListView.ContextMenuStrip = contextMenu;
            imageListView.Dock = DockStyle.Bottom;
            imageListView.Location = new Point(3, 128);
            imageListView.Name = "imageListView";
            imageListView.Size = new Size(286, 135);
            imageListView.TabIndex = 5;
            imageListView.TileHeight = 70;
            imageListView.TileMargin = new Padding(5);
            //
            // ImageListWindow
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(292, 266);
            Controls.Add(btnBatchAdd);
            Controls.Add(btnClear);
            Controls.Add(imageListView);
            Controls.Add(btnRefresh);
            Controls.Add(btnDel);
            Controls.Add(btnEdit);
            Controls.Add(btnAdd);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            HideOnClose = true;
            Name = "ImageListWindow";
            Padding = new Padding(3);
            TabText = "Image List";
            Text = "Image List";
            Resize += ImageListWindow_Resize;
            contextMenu.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Any mouse press re-reads the selection, where -1 means none, so Edit and Remove follow
        /// clicks that select or clear a picture.
        /// </summary>
        private void imageListView_MouseDown(object sender, MouseEventArgs e) {
            setButtonState(imageListView.SelectedIndex != -1);
        }

        /// <summary>
        /// For example, a client height of 266 gives the list a height of 231.
        /// </summary>
        private void ImageListWindow_Resize(object sender, EventArgs e) {
            // Leaves 35 pixels at the top for the button row placed at y=5 with height 23.
            imageListView.Height = ClientSize.Height - 35;
        }

        /// <summary>
        /// Only the flash window is reloaded. The thumbnail list is not rebuilt here.
        /// </summary>
        private void refreshBtn_Click(object sender, EventArgs e) {
            if (_fw != null) _fw.reload();
        }

        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            // Lets the main form update its menu and button state when this panel is shown or
            // hidden.
            if (_mf != null) _mf.synStateMenuButton();
        }

        /// <summary>
        /// Clearing first and then appending each entry in list order sets up the index alignment
        /// that editing, removing and reordering depend on. Missing files can raise notice dialogs
        /// while the loop runs.
        /// </summary>
        internal void loadImageList(ConfigXML obj) {
            c_config = obj;
            imageListView.ClearAll();
            for (int i = 0; i < c_config.show_PictureList.Image.Count; i++) {
                ImagePic image = c_config.show_PictureList.Image[i];
                addListItem(image);
            }
            // Reset on every load, so the missing-file notice reappears for each document until
            // the user suppresses it.
            neverNotice = false;
            // A fresh list has no selection, so Edit and Remove start disabled.
            setButtonState(false);
        }

        private void setButtonState(bool enable) {
            // Also touches MainForm menu items, so this needs the window built with a MainForm.
            _mf.removeToolStripMenuItem.Enabled = enable;
            removeToolStripMenuItem.Enabled = enable;
            btnDel.Enabled = enable;
            _mf.editToolStripMenuItem.Enabled = enable;
            modifyToolStripMenuItem.Enabled = enable;
            btnEdit.Enabled = enable;
        }

        /// <summary>
        /// The item is always appended at the end. Callers must therefore put its config entry at
        /// the matching position: loadImageList walks the list in order, and addImage adds to the
        /// config just before calling this.
        /// </summary>
        private void addListItem(ImagePic ip) {
            string imagepath = Path.Combine(c_config.LargePicPath, ip.Filename.value);
            ListItem li;
            if (File.Exists(imagepath)) {
                li = new ListItem(ImageConvert.GetPreview(imagepath));
            } else {
                li = new ListItem();
                // A missing file still yields a blank item, so view indices keep matching the
                // config list.
                if (!neverNotice) {
                    var notice = new ImageNotice("The picture file \"" + imagepath + "\" is not found!");
                    notice.ShowDialog(this);
                    // The choice stays in force for the rest of this load and for later adds,
                    // until loadImageList resets it.
                    neverNotice = notice.NeverNotice;
                }
            }
            // The metadata is copied whether or not the picture was found, so a blank item still
            // shows its title and file name.
            editListItem(li, ip);
            imageListView.Add(li);
        }

        /// <summary>
        /// Copies only the four fields the list item displays. Note and Thumb are not shown. The
        /// same mapping is used when an item is created and after an edit.
        /// </summary>
        private static void editListItem(ListItem li, ImagePic ip) {
            li.Title = ip.Title.value;
            li.Filename = ip.Filename.value;
            li.Uploader = ip.UploaderName.value;
            li.UploadTime = ip.UploadTime.value;
        }

        /// <summary>
        /// Keeps the config list in step after a drag in the list view. targetIndex counts
        /// positions after the removal, so for A,B,C, moving 0 to 2 gives B,C,A.
        /// </summary>
        private void imageListView_OrderChange(int oriIndex, int targetIndex) {
            // The entry is read before RemoveAt, because removal shifts the entries after it one
            // place to the left.
            var imgPic = c_config.show_PictureList.Image[oriIndex];
            c_config.show_PictureList.Image.RemoveAt(oriIndex);
            c_config.show_PictureList.Image.Insert(targetIndex, imgPic);
            _fw.autoReload();
        }

        internal void addBtn_Click(object sender, EventArgs e) {
            var o = new OpenFileDialog();
            string ImageFilter;
            // Entries come in description|pattern pairs. The first pair, which is selected by
            // default, accepts every supported extension at once.
            ImageFilter = "All Support Image File (*.BMP;*.DIB;*.RLE;*.JPG;*.JPEG;*.JPE;*.JFIE;*.GIF;*.TIF;*.TIFF;*.PNG)";
            ImageFilter += "|*.bmp;*.dib;*.rle;*.jpg;*.jpeg;*.jpe;*.jfie;*.gif;*.tif;*.tiff;*.png";
            ImageFilter += "|Bitmap (*.BMP;*.DIB;*.RLE)|*.bmp;*.dib;*.rle";
            ImageFilter += "|JPEG file (*.JPG;*.JPEG;*.JPE;*.JFIE)|*.jpg;*.jpeg;*.jpe;*.jfie";
            ImageFilter += "|TIFF file (*.TIF;*.TIFF)|*.tif;*.tiff";
            ImageFilter += "|PNG file (*.PNG)|*.png";
            o.Filter = ImageFilter;
            o.Title = "Add Image";
            if (_oldPath != null)
                o.InitialDirectory = _oldPath;
            if (o.ShowDialog() == DialogResult.OK) {
                _oldPath = Path.GetDirectoryName(o.FileName);
                // The loaded image serves as the dialog's preview and is then handed to addImage,
                // which disposes it. On cancel it is disposed here instead, releasing the file.
                var img = Image.FromFile(o.FileName);
                var ip = new ImagePic();
                // On OK, addImage uses ip.Filename.value as the stored name under LargePicPath.
                var iep = new ImageEditForm(ip, o.FileName, false);
                iep.PreviewImage = img;
                iep.imageListW = this;
                if (iep.ShowDialog() == DialogResult.OK) {
                    addImage(ip, o.FileName, img);
                    // Runs even when addImage showed an error, because addImage catches its own
                    // exceptions.
                    _fw.autoReload();
                } else
                    img.Dispose();
            }
        }

        /// <summary>
        /// Stores the picture and its thumbnail, then registers the entry. The caller passes
        /// ownership of img, and every path through this method disposes it.
        /// </summary>
        private void addImage(ImagePic ip, string filename, Image img) {
            string path = Path.Combine(c_config.LargePicPath, ip.Filename.value);
            // The thumbnail is always a JPEG named after the stored picture, e.g. "sunset.png"
            // gives "sunset-s.jpg".
            ip.Thumb.value = Path.GetFileNameWithoutExtension(ip.Filename.value) + "-s.jpg";
            string thumbpath = Path.Combine(c_config.SmallPicPath, ip.Thumb.value);

            try {
                // When the source already is the stored file, nothing is copied. Otherwise the
                // file is copied byte for byte if it is already in the configured format ("JPEG",
                // or PNG for any other value), and re-encoded if not.
                if (filename != path) {
                    // For example, with the format set to "JPEG", a .jpg source whose decoded
                    // format is JPEG is copied, while a PNG or GIF source is re-encoded through
                    // ImageConvert.Convert.
                    ImageFormat orif = ImageConvert.ImageFormat == "JPEG" ? ImageFormat.Jpeg : ImageFormat.Png;
                    if (img.RawFormat.Equals(orif))
                        File.Copy(filename, path, true);
                    else
                        ImageConvert.Convert(img, path);
                }
                // The thumbnail is made from the stored file, not from the source, so it matches
                // what was actually saved.
                ImageConvert.GetThumb(path, thumbpath);
                // Setting the attributes to Archive alone replaces any that came over with a copy,
                // such as read-only.
                File.SetAttributes(path, FileAttributes.Archive);
                // Image.FromFile keeps the file locked until disposal, so the image is released
                // only after the thumbnail has been made.
                img.Dispose();

                // The entry is added to the config and the view only after all files are written.
                // If any step throws, the message is shown and nothing is added.
                c_config.show_PictureList.Image.Add(ip);
                // Appended after the config Add, so both lists grow at the same index.
                addListItem(ip);
            } catch (Exception ex) {
                // Disposing here too releases the source file even when copying or conversion
                // failed.
                img.Dispose();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unlike single add, no edit dialog is shown. Each file gets its title from its name, a
        /// stored name that does not clash with existing entries, and empty uploader and note
        /// fields. The flash window is reloaded once, after the whole batch.
        /// </summary>
        internal void btnBatchAdd_Click(object sender, EventArgs e) {
            var o = new OpenFileDialog();
            string ImageFilter;
            ImageFilter = "All Support Image File (*.BMP;*.DIB;*.RLE;*.JPG;*.JPEG;*.JPE;*.JFIE;*.GIF;*.TIF;*.TIFF;*.PNG)";
            ImageFilter += "|*.bmp;*.dib;*.rle;*.jpg;*.jpeg;*.jpe;*.jfie;*.gif;*.tif;*.tiff;*.png";
            ImageFilter += "|Bitmap (*.BMP;*.DIB;*.RLE)|*.bmp;*.dib;*.rle";
            ImageFilter += "|JPEG file (*.JPG;*.JPEG;*.JPE;*.JFIE)|*.jpg;*.jpeg;*.jpe;*.jfie";
            ImageFilter += "|TIFF file (*.TIF;*.TIFF)|*.tif;*.tiff";
            ImageFilter += "|PNG file (*.PNG)|*.png";
            o.Filter = ImageFilter;
            o.Title = "Batch Add Images";
            o.Multiselect = true;
            if (_oldPath != null)
                o.InitialDirectory = _oldPath;
            if (o.ShowDialog() == DialogResult.OK) {
                // With Multiselect, FileName is the first selected file. Its folder is reused as
                // the start folder next time.
                _oldPath = Path.GetDirectoryName(o.FileName);
                var progbar = _mf.ProgressBar;
                progbar.Visible = true;
                progbar.Value = 0;
                for (int i = 0; i < o.FileNames.Length; i++) {
                    var filename = o.FileNames[i];
                    var ip = new ImagePic();
                    ip.Title.value = Path.GetFileNameWithoutExtension(filename);
                    // The stored extension follows the configured format, which is the format
                    // addImage copies or converts into.
                    string ext = ImageConvert.ImageFormat == "JPEG" ? ".jpg" : ".png";
                    // The suffix is repeated until the name is unused. For example, if
                    // "sunset.png" is taken, the name becomes "sunset(copy).png", and if that is
                    // taken too, "sunset(copy)(copy).png". Only names in the config are checked,
                    // not the files on disk.
                    string _filename = ip.Title.value;
                    while (verifyFilename(_filename + ext)) _filename += "(copy)";
                    ip.Filename.value = _filename + ext;
                    ip.UploaderName.value = "";
                    ip.Note.value = "";
                    // The local time is recorded in year-month-day and 24-hour form, such as
                    // "2000-01-31 13:05:00".
                    ip.UploadTime.value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // addImage takes ownership of the loaded image and disposes it.
                    addImage(ip, filename, Image.FromFile(filename));
                    // Percent done after each file, e.g. 2 of 4 files gives (2/4)*100 = 50.
                    progbar.Value = (int) (((float) (i + 1)/o.FileNames.Length)*100);
                }
                // Hidden after the loop, so the bar reads 100 only for a moment.
                progbar.Visible = false;
                _fw.autoReload();
            }
        }

        /// <summary>
        /// Returns true when an entry already uses this file name, in any letter case.
        /// </summary>
        internal bool verifyFilename(string s) {
            // A linear scan over every entry, run once per candidate name in batch add.
            foreach (var item in c_config.show_PictureList.Image) {
                if (string.Equals(item.Filename.value, s, StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A double-click takes the same path as Modify, acting on the current selection.
        /// </summary>
        private void imageListView_DoubleClick(object sender, EventArgs e) {
            editBtn_Click(null, null);
        }

        /// <summary>
        /// Edits the selected entry through a copy, renames its files when the stored name changed,
        /// and then writes the copy back into the same ImagePic object. The list therefore keeps
        /// its order and its references.
        /// </summary>
        internal void editBtn_Click(object sender, EventArgs e) {
            int index = imageListView.SelectedIndex;
            if (index != -1) {
                // The list view and show_PictureList.Image must hold the same pictures in the same
                // order, because an index into one is used as an index into the other. If the
                // count or the file name at this index disagrees, editing stops before either side
                // is touched.
                if (index >= c_config.show_PictureList.Image.Count || imageListView.Items(index).Filename != c_config.show_PictureList.Image[index].Filename.value) {
                    MessageBox.Show("Unexpected Error. \nPlease reopen the document.");
                    return;
                }
                var original = c_config.show_PictureList.Image[index];
                // Edits go into a copy, so a cancelled dialog leaves the config entry unchanged.
                // The copy is written back only after OK and, when the name changed, after both
                // files were copied.
                var edited = new ImagePic();
                duplicate(original, edited);
                string picpath = Path.Combine(c_config.LargePicPath, edited.Filename.value);
                var iep = new ImageEditForm(edited, picpath, true);
                // A 1x1 bitmap stands in when the file is missing, so there is always an image to
                // show and to dispose.
                iep.PreviewImage = File.Exists(picpath) ? Image.FromFile(picpath) : new Bitmap(1, 1);
                iep.imageListW = this;
                if (iep.ShowDialog() == DialogResult.OK) {
                    // The preview is disposed on both paths to release the lock on the stored file
                    // before it is copied or deleted.
                    iep.PreviewImage.Dispose();
                    // Only a change of stored name touches the disk. Changes to title, note and
                    // the other fields are written back without any file work.
                    if (edited.Filename.value != original.Filename.value) {
                        string fn1 = Path.Combine(c_config.LargePicPath, original.Filename.value);
                        string fn2 = Path.Combine(c_config.LargePicPath, edited.Filename.value);
                        string thumb1 = Path.Combine(c_config.SmallPicPath, original.Thumb.value);
                        // Same naming rule as addImage: the new stored name without its extension,
                        // plus "-s.jpg".
                        string thumb2_filename = Path.GetFileNameWithoutExtension(edited.Filename.value) + "-s.jpg";
                        string thumb2 = Path.Combine(c_config.SmallPicPath, thumb2_filename);

                        // A rename copies the picture and its thumbnail to the new names. The old
                        // files are deleted only when both copies succeed. On failure the method
                        // returns and the config entry and list item keep the old values.
                        if (renamePic(fn1, fn2) && renamePic(thumb1, thumb2)) {
                            // Thumb is changed only after both copies succeed, so a failed rename
                            // leaves the entry pointing at the old thumbnail.
                            edited.Thumb.value = thumb2_filename;
                            var deleteFiles = new List<string>();
                            deleteFiles.Add(fn1);
                            deleteFiles.Add(thumb1);
                            // The old files are removed only after both new copies exist.
                            FileExec.DeleteFiles(deleteFiles.ToArray());
                        } else {
                            return;
                        }
                    }
                    // Copied into the existing object rather than replacing it, so the config list
                    // keeps the same reference at this index.
                    duplicate(edited, original);
                    ListItem li = imageListView.Items(index);
                    editListItem(li, original);
                    // Redraws the item so the updated title and other fields appear.
                    li.Refresh();
                    _fw.autoReload();
                } else {
                    iep.PreviewImage.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes any existing target, then copies. A failure is shown to the user and reported as
        /// false.
        /// </summary>
        private static bool renamePic(string orifile, string targetfile) {
            bool success = true;
            try {
                if (File.Exists(targetfile))
                    File.Delete(targetfile);
                // This is a copy, not a move. The source stays until editBtn_Click deletes it
                // after both copies succeed.
                File.Copy(orifile, targetfile, true);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Copies all six fields by value into an existing object. It is used in both directions:
        /// to make the editable copy and to write it back.
        /// </summary>
        private static void duplicate(ImagePic oriImagePic, ImagePic targetImagePic) {
            targetImagePic.Filename.value = oriImagePic.Filename.value;
            targetImagePic.Title.value = oriImagePic.Title.value;
            targetImagePic.Note.value = oriImagePic.Note.value;
            targetImagePic.UploaderName.value = oriImagePic.UploaderName.value;
            targetImagePic.UploadTime.value = oriImagePic.UploadTime.value;
            targetImagePic.Thumb.value = oriImagePic.Thumb.value;
        }

        /// <summary>
        /// Uses the same alignment check as editing. It deletes the picture and thumbnail files,
        /// then removes the entry at the same index from the view and the config.
        /// </summary>
        internal void delBtn_Click(object sender, EventArgs e) {
            int index = imageListView.SelectedIndex;
            if (index != -1) {
                if (index >= c_config.show_PictureList.Image.Count || imageListView.Items(index).Filename != c_config.show_PictureList.Image[index].Filename.value) {
                    MessageBox.Show("Unexpected Error. \nPlease reopen the document.");
                    return;
                }
                var deleteFiles = new List<string>();
                string filename = c_config.show_PictureList.Image[index].Filename.value;
                // A null name is skipped, because Path.Combine does not accept null.
                if (filename != null)
                    deleteFiles.Add(Path.Combine(c_config.LargePicPath, filename));
                filename = c_config.show_PictureList.Image[index].Thumb.value;
                if (filename != null)
                    deleteFiles.Add(Path.Combine(c_config.SmallPicPath, filename));

                // The files are deleted before the entry is dropped from either list.
                FileExec.DeleteFiles(deleteFiles.ToArray());
                imageListView.Remove(index);
                // Removed from the view and the config at the same index to keep both lists
                // aligned.
                c_config.show_PictureList.Image.RemoveAt(index);
                _fw.autoReload();
                // The removed item was the selection, so nothing is selected afterwards.
                setButtonState(false);
            }
        }

        internal void clearBtn_Click(object sender, EventArgs e) {
            if (MessageBox.Show("Are you sure delete all images?", "Notice", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                // Both lists are emptied before any file is deleted.
                imageListView.ClearAll();
                c_config.show_PictureList.Image.Clear();
                // Deletes every file in both picture folders, including files no entry refers to.
                FileExec.DeleteFiles(Directory.GetFiles(c_config.LargePicPath));
                // The thumbnail folder is emptied the same way, whether or not files in it belong
                // to an entry.
                FileExec.DeleteFiles(Directory.GetFiles(c_config.SmallPicPath));
                _fw.autoReload();
                setButtonState(false);
            }
        }

        private void batchAddToolStripMenuItem2_Click(object sender, EventArgs e) {
            btnBatchAdd_Click(null, null);
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e) {
            // Resizing needs a selected picture, so the item is enabled only while one is
            // selected.
            resizeThumbToolStripMenuItem.Enabled = imageListView.SelectedIndex != -1;
        }

        /// <summary>
        /// Opens the thumbnail resize dialog for the selected picture's stored file and its
        /// thumbnail, after the same alignment check used by edit and remove.
        /// </summary>
        private void resizeThumbToolStripMenuItem_Click(object sender, EventArgs e) {
            int index = imageListView.SelectedIndex;
            if (index != -1) {
                if (index >= c_config.show_PictureList.Image.Count || imageListView.Items(index).Filename != c_config.show_PictureList.Image[index].Filename.value) {
                    MessageBox.Show("Unexpected Error. \nPlease reopen the file.");
                    return;
                }
                string path = Path.Combine(c_config.LargePicPath, c_config.show_PictureList.Image[index].Filename.value);
                string thumbpath = Path.Combine(c_config.SmallPicPath, c_config.show_PictureList.Image[index].Thumb.value);
                // Nothing is reloaded after the dialog closes. The list preview and the flash
                // window keep whatever they held before.
                var tre = new ThumbResize(path, thumbpath);
                tre.ShowDialog();
            }
        }
    }
}
