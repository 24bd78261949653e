/*
 * Dialog for entering or changing the descriptive fields of one picture. The constructor copies
 * the ImagePic values into text boxes. For a new picture it also seeds the title from the file
 * name and the time from the clock. Only btnOK_Click writes the values back, after it checks the
 * name against imageListW. The caller sets imageListW before the dialog is confirmed and reads
 * DialogResult to learn whether the picture changed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FlashShow.ConfigParse;
using FlashShow.Properties;

namespace FlashShow
{
    /// <summary>
    /// Edits one picture's details. The values go into the ImagePic only on OK, so Cancel leaves
    /// it as it was.
    /// </summary>
    public class ImageEditForm : Form
    {
        private PictureBox picPreview;
        private TextBox txtTitle;
        private TextBox txtFilename;
        private Label lblExtension;
        private TextBox txtUploader;
        private TextBox txtUploadTime;
        private TextBox txtNote;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The picture is changed in place on OK, so the caller sees the new values through its own
        /// reference.
        /// </summary>
        private readonly ImagePic _ip;
        private readonly bool _edit;
        internal ImageListWindow imageListW;

        /// <summary>
        /// The extension of the stored picture is fixed: when adding it follows
        /// ImageConvert.ImageFormat, when editing it is the current file's.
        /// </summary>
        public ImageEditForm(ImagePic ip, string filename, bool edit)
        {
            InitializeComponent();
            _ip = ip;
            _edit = edit;
            txtTitle.Text = ip.Title.value;
            txtUploader.Text = ip.UploaderName.value;
            txtUploadTime.Text = ip.UploadTime.value;
            txtNote.Text = ip.Note.value;
            // The box holds only the base name; the extension label is appended again in
            // btnOK_Click, so the user cannot change the file type.
            txtFilename.Text = Path.GetFileNameWithoutExtension(filename);
            if (edit)
            {
                lblExtension.Text = Path.GetExtension(filename);
                Text = "Modify Image";
            }
            else
            {
                // Example: a format of "JPEG" gives ".jpg"; any other value gives ".png".
                lblExtension.Text = ImageConvert.ImageFormat == "JPEG" ? ".jpg" : ".png";
                // A new picture starts with its base name as the title, so adding photo.jpg gives
                // the title photo, and it is stamped with the current local time in 24-hour form.
                txtTitle.Text = txtFilename.Text;
                txtUploadTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Text = "Add Image";
            }
        }

        /// <summary>
        /// Shown scaled; the caller disposes it.
        /// </summary>
        public Image PreviewImage
        {
            get { return picPreview.Image; }
            set { picPreview.Image = value; }
        }

        private void InitializeComponent()
        {
            picPreview = new PictureBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            //
            // picPreview
            //
            picPreview.BorderStyle = BorderStyle.FixedSingle;
            picPreview.Location = new Point(12, 12);
            picPreview.Name = "picPreview";
            picPreview.Size = new Size(160, 160);
            picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            txtTitle = addField(Resources.ImageMsg_Title, 12, 210);
            txtFilename = addField(Resources.ImageMsg_Filename, 40, 170);
            txtUploader = addField(Resources.ImageMsg_UploaderName, 68, 210);
            txtUploadTime = addField(Resources.ImageMsg_UploadTime, 96, 210);
            txtNote = addField(Resources.ImageMsg_Note, 124, 210);
            txtNote.Multiline = true;
            txtNote.Height = 48;
            //
            // lblExtension
            //
            lblExtension = new Label();
            lblExtension.AutoSize = true;
            lblExtension.Location = new Point(440, 43);
            lblExtension.Name = "lblExtension";
            //
            // btnOK
            //
            btnOK.Location = new Point(304, 184);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(385, 184);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // ImageEditForm
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(480, 219);
            Controls.Add(picPreview);
            Controls.Add(lblExtension);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImageEditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Places a caption at x 184 and its box at x 264 on the same row, with the caption 3
        /// pixels lower so it lines up with the box text. Both are added to Controls here, so
        /// InitializeComponent adds only the other controls.
        /// </summary>
        private TextBox addField(string label, int top, int width)
        {
            var text = new Label();
            text.AutoSize = true;
            text.Location = new Point(184, top + 3);
            text.Text = label + ":";
            var box = new TextBox();
            box.Location = new Point(264, top);
            box.Size = new Size(width, 20);
            Controls.Add(text);
            Controls.Add(box);
            return box;
        }

        /// <summary>
        /// An empty name, or one that another picture uses, is refused and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The length test below checks the base name, not this string, because the string is
            // never empty: a blank box still yields just the extension.
            string filename = txtFilename.Text + lblExtension.Text;
            if (txtFilename.Text.Length == 0)
            {
                MessageBox.Show("Please enter a file name!");
                return;
            }
            // A name already in the list is refused unless this is an edit that keeps its own
            // name. Editing a.jpg and leaving it a.jpg passes, while renaming it to b.jpg when
            // b.jpg already exists is refused.
            if (imageListW.verifyFilename(filename) && !(_edit && filename == _ip.Filename.value))
            {
                MessageBox.Show("The file name \"" + filename + "\" is already used!\nPlease enter another one.");
                return;
            }
            _ip.Title.value = txtTitle.Text;
            _ip.Filename.value = filename;
            _ip.UploaderName.value = txtUploader.Text;
            _ip.UploadTime.value = txtUploadTime.Text;
            _ip.Note.value = txtNote.Text;
            // Setting DialogResult closes the modal dialog; the returns above leave it open
            // because btnOK has no DialogResult of its own.
            DialogResult = DialogResult.OK;
        }
    }
}
