/*
 * Modal notice with one message and a checkbox. The message is set once in the constructor, and
 * the caller reads NeverNotice after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FlashShow
{
    /// <summary>
    /// Tells of a missing picture; NeverNotice reads back "Do not show this again".
    /// </summary>
    public class ImageNotice : Form
    {
        private Label lblMessage;
        private CheckBox chkNever;
        private Button btnOK;

        public ImageNotice(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        public bool NeverNotice
        {
            get { return chkNever.Checked; }
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            chkNever = new CheckBox();
            btnOK = new Button();
            SuspendLayout();
            //
            // lblMessage
            //
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(360, 60);
            //
            // chkNever
            //
            chkNever.AutoSize = true;
            chkNever.Location = new Point(12, 84);
            chkNever.Name = "chkNever";
            chkNever.Text = "Do not show this again";
            chkNever.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(297, 80);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            //
            // ImageNotice
            //
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 115);
            Controls.Add(lblMessage);
            Controls.Add(chkNever);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ImageNotice";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Notice";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
