/*
 * Shows a small modal dialog that rebuilds one thumbnail. Width and height start from the existing
 * thumbnail file, or from ImageConvert's defaults when there is none, and quality starts from
 * ImageConvert.ThumbQuality. OK passes the three numbers, with both paths, to
 * ImageConvert.GetThumb; on success the dialog closes with OK, and on failure it shows a message
 * and stays open. Cancel or Escape closes it with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FlashShow
{
    /// <summary>
    /// Writes a picture's thumbnail again at a chosen size and JPEG quality.
    /// </summary>
    public class ThumbResize : Form
    {
        private NumericUpDown numWidth;
        private NumericUpDown numHeight;
        private NumericUpDown numQuality;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button btnOK;
        private Button btnCancel;

        private readonly string _picturePath;
        private readonly string _thumbPath;

        /// <summary>
        /// Starts from the current thumbnail's size, read from a copy in memory so that the file
        /// stays free for GetThumb to write over.
        /// </summary>
        public ThumbResize(string picturePath, string thumbPath)
        {
            // Must run first, because it creates the inputs whose values are set at the end.
            InitializeComponent();
            _picturePath = picturePath;
            _thumbPath = thumbPath;
            var size = new Size(ImageConvert.ThumbWidth, ImageConvert.ThumbHeight);
            if (File.Exists(thumbPath))
            {
                using (Image thumb = Image.FromStream(new MemoryStream(File.ReadAllBytes(thumbPath))))
                {
                    size = thumb.Size;
                }
            }
            numWidth.Value = size.Width;
            numHeight.Value = size.Height;
            numQuality.Value = ImageConvert.ThumbQuality;
        }

        private void InitializeComponent()
        {
            numWidth = new NumericUpDown();
            numHeight = new NumericUpDown();
            numQuality = new NumericUpDown();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            ((ISupportInitialize) (numWidth)).BeginInit();
            ((ISupportInitialize) (numHeight)).BeginInit();
            ((ISupportInitialize) (numQuality)).BeginInit();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 14);
            label1.Text = "Width:";
            //
            // numWidth
            //
            numWidth.Location = new Point(80, 12);
            numWidth.Maximum = new decimal(2000);
            numWidth.Minimum = new decimal(1);
            numWidth.Name = "numWidth";
            numWidth.Size = new Size(60, 20);
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(12, 40);
            label2.Text = "Height:";
            //
            // numHeight
            //
            numHeight.Location = new Point(80, 38);
            numHeight.Maximum = new decimal(2000);
            numHeight.Minimum = new decimal(1);
            numHeight.Name = "numHeight";
            numHeight.Size = new Size(60, 20);
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(12, 66);
            label3.Text = "Quality:";
            //
            // numQuality
            //
            numQuality.Location = new Point(80, 64);
            numQuality.Minimum = new decimal(1);
            numQuality.Name = "numQuality";
            numQuality.Size = new Size(60, 20);
            //
            // btnOK
            //
            btnOK.Location = new Point(12, 96);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(97, 96);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // ThumbResize
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(184, 131);
            Controls.Add(label1);
            Controls.Add(numWidth);
            Controls.Add(label2);
            Controls.Add(numHeight);
            Controls.Add(label3);
            Controls.Add(numQuality);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ThumbResize";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Resize Thumb";
            ((ISupportInitialize) (numWidth)).EndInit();
            ((ISupportInitialize) (numHeight)).EndInit();
            ((ISupportInitialize) (numQuality)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Width and height range from 1 to 2000, and quality from 1 to the control's default
            // maximum of 100.
            if (ImageConvert.GetThumb(_picturePath, _thumbPath, (int) numWidth.Value, (int) numHeight.Value, (int) numQuality.Value))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show("The thumbnail could not be made!");
        }
    }
}
