/*
 * Shows a modal dialog that collects publish settings: size in pixels or percent, menu, full
 * screen, Flash version detection and browser preview. On Publish it writes a JavaScript helper
 * and an HTML page into a chosen folder, has the config object publish the SWF into a "swf"
 * subfolder, can rewrite the SWF's size in pixel mode, and can open the page. Config must be set
 * before Publish, or the click does nothing. Control values are copied into fields just before
 * publish() runs, and publish() reads only those fields. The HTML comes from a template resource
 * split on '$', where each segment index is a fixed slot.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FlashShow.ConfigParse;
using FlashShow.FlashProcess;
using FlashShow.Properties;

namespace FlashShow
{
    public class Wizard : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The fields from here to windowWidth hold the settings publish() reads; btnPublish_Click
        /// overwrites the setting fields from the controls each time, so their initial values only
        /// matter before the first publish.
        /// </summary>
        private bool allowFullScreen = true;
        private ComboBox cbxPercent;
        private CheckBox chkBrowser;
        private CheckBox chkDetect;
        private CheckBox chkFullscreen;
        private CheckBox chkMenu;
        private CheckBox chkRawsize;
        private ConfigXML c_config;
        private bool detectVersion = true;
        /// <summary>
        /// 0 means pixels and 1 means percent, matching cbxPercent's item order "Pixels",
        /// "Percent".
        /// </summary>
        private int isPercent = 1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private int majorVersion = 9;
        private int minorVersion;
        private bool menu = true;
        private NumericUpDown numHeight;
        private NumericUpDown numMajor;
        private NumericUpDown numMinor;
        private NumericUpDown numRevision;
        private NumericUpDown numWidth;
        private Button btnPublish;
        private Button btnCancel;
        private int revision = 125;
        /// <summary>
        /// Both limits are swapped onto the width and height spin boxes by
        /// cbxPercent_SelectedIndexChanged: 2000 for pixels, 100 for percent.
        /// </summary>
        private readonly decimal maxPixels = new decimal(new int[] {2000, 0, 0, 0});
        private readonly decimal maxPercent = new decimal(new int[] {100, 0, 0, 0});
        private int windowHeight = 100;
        private int windowWidth = 100;

        public Wizard()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Moving from no selection to index 1 raises SelectedIndexChanged, which applies the
            // percent limits, sets 100 x 100 and disables chkRawsize. chkMenu is not set here, so
            // it starts unchecked.
            cbxPercent.SelectedIndex = 1;
            chkFullscreen.Checked = true;
            // Going from unchecked to checked raises CheckedChanged, which enables the three
            // version boxes.
            chkDetect.Checked = true;
            chkRawsize.Checked = false;
            chkBrowser.Checked = true;
        }

        /// <summary>
        /// Write-only; btnPublish_Click returns without doing anything while this is null.
        /// </summary>
        internal ConfigXML Config
        {
            set { c_config = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cbxPercent = new ComboBox();
            numWidth = new NumericUpDown();
            numHeight = new NumericUpDown();
            chkMenu = new CheckBox();
            chkFullscreen = new CheckBox();
            chkDetect = new CheckBox();
            numMajor = new NumericUpDown();
            numMinor = new NumericUpDown();
            numRevision = new NumericUpDown();
            btnPublish = new Button();
            btnCancel = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            chkRawsize = new CheckBox();
            chkBrowser = new CheckBox();
            ((ISupportInitialize) (numWidth)).BeginInit();
            ((ISupportInitialize) (numHeight)).BeginInit();
            ((ISupportInitialize) (numMajor)).BeginInit();
            ((ISupportInitialize) (numMinor)).BeginInit();
            ((ISupportInitialize) (numRevision)).BeginInit();
            SuspendLayout();
            //
            // cbxPercent
            //
            cbxPercent.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxPercent.FormattingEnabled = true;
            cbxPercent.Items.AddRange(new object[] {"Pixels", "Percent"});
            cbxPercent.Location = new System.Drawing.Point(15, 25);
            cbxPercent.Name = "cbxPercent";
            cbxPercent.Size = new System.Drawing.Size(121, 21);
            cbxPercent.TabIndex = 0;
            cbxPercent.SelectedIndexChanged += new EventHandler(cbxPercent_SelectedIndexChanged);
            //
            // numWidth
            //
            numWidth.Location = new System.Drawing.Point(15, 65);
            numWidth.Maximum = new decimal(new int[] {2000, 0, 0, 0});
            numWidth.Name = "numWidth";
            numWidth.Size = new System.Drawing.Size(50, 20);
            numWidth.TabIndex = 1;
            numWidth.Value = new decimal(new int[] {100, 0, 0, 0});
            //
            // numHeight
            //
            numHeight.Location = new System.Drawing.Point(89, 64);
            numHeight.Maximum = new decimal(new int[] {2000, 0, 0, 0});
            numHeight.Name = "numHeight";
            numHeight.Size = new System.Drawing.Size(50, 20);
            numHeight.TabIndex = 2;
            numHeight.Value = new decimal(new int[] {100, 0, 0, 0});
            //
            // chkMenu
            //
            chkMenu.AutoSize = true;
            chkMenu.Location = new System.Drawing.Point(15, 97);
            chkMenu.Name = "chkMenu";
            chkMenu.Size = new System.Drawing.Size(90, 17);
            chkMenu.TabIndex = 3;
            chkMenu.Text = "Display Menu";
            chkMenu.UseVisualStyleBackColor = true;
            //
            // chkFullscreen
            //
            chkFullscreen.AutoSize = true;
            chkFullscreen.Location = new System.Drawing.Point(151, 97);
            chkFullscreen.Name = "chkFullscreen";
            chkFullscreen.Size = new System.Drawing.Size(107, 17);
            chkFullscreen.TabIndex = 4;
            chkFullscreen.Text = "Allow Full Screen";
            chkFullscreen.UseVisualStyleBackColor = true;
            //
            // chkDetect
            //
            chkDetect.AutoSize = true;
            chkDetect.Location = new System.Drawing.Point(15, 121);
            chkDetect.Name = "chkDetect";
            chkDetect.Size = new System.Drawing.Size(124, 17);
            chkDetect.TabIndex = 5;
            chkDetect.Text = "Detect Flash Version";
            chkDetect.UseVisualStyleBackColor = true;
            chkDetect.CheckedChanged += new EventHandler(chkDetect_CheckedChanged);
            //
            // numMajor
            //
            numMajor.Location = new System.Drawing.Point(86, 139);
            numMajor.Maximum = new decimal(new int[] {10, 0, 0, 0});
            numMajor.Name = "numMajor";
            numMajor.Size = new System.Drawing.Size(35, 20);
            numMajor.TabIndex = 6;
            numMajor.Value = new decimal(new int[] {8, 0, 0, 0});
            //
            // numMinor
            //
            numMinor.Location = new System.Drawing.Point(142, 139);
            numMinor.Maximum = new decimal(new int[] {10, 0, 0, 0});
            numMinor.Name = "numMinor";
            numMinor.Size = new System.Drawing.Size(33, 20);
            numMinor.TabIndex = 7;
            //
            // numRevision
            //
            numRevision.Location = new System.Drawing.Point(194, 139);
            numRevision.Maximum = new decimal(new int[] {1000, 0, 0, 0});
            numRevision.Name = "numRevision";
            numRevision.Size = new System.Drawing.Size(37, 20);
            numRevision.TabIndex = 8;
            //
            // btnPublish
            //
            btnPublish.Location = new System.Drawing.Point(83, 192);
            btnPublish.Name = "btnPublish";
            btnPublish.Size = new System.Drawing.Size(75, 23);
            btnPublish.TabIndex = 9;
            btnPublish.Text = "Publish";
            btnPublish.UseVisualStyleBackColor = true;
            btnPublish.Click += new EventHandler(btnPublish_Click);
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(187, 192);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 10;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(71, 67);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(14, 13);
            label1.TabIndex = 11;
            label1.Text = "X";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(145, 67);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(44, 13);
            label2.TabIndex = 12;
            label2.Text = "Percent";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(12, 9);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(61, 13);
            label3.TabIndex = 13;
            label3.Text = "Dimensions";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 49);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(38, 13);
            label4.TabIndex = 14;
            label4.Text = "Width:";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(86, 48);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(38, 13);
            label5.TabIndex = 15;
            label5.Text = "Height";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(33, 141);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(42, 13);
            label6.TabIndex = 16;
            label6.Text = "Version";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(126, 141);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(10, 13);
            label7.TabIndex = 17;
            label7.Text = ".";
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(178, 141);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(10, 13);
            label8.TabIndex = 18;
            label8.Text = ".";
            //
            // chkRawsize
            //
            chkRawsize.AutoSize = true;
            chkRawsize.Location = new System.Drawing.Point(151, 27);
            chkRawsize.Name = "chkRawsize";
            chkRawsize.Size = new System.Drawing.Size(113, 17);
            chkRawsize.TabIndex = 19;
            chkRawsize.Text = "Change SWF Size";
            chkRawsize.UseVisualStyleBackColor = true;
            //
            // chkBrowser
            //
            chkBrowser.AutoSize = true;
            chkBrowser.Location = new System.Drawing.Point(15, 168);
            chkBrowser.Name = "chkBrowser";
            chkBrowser.Size = new System.Drawing.Size(116, 17);
            chkBrowser.TabIndex = 20;
            chkBrowser.Text = "Preview in Browser";
            chkBrowser.UseVisualStyleBackColor = true;
            //
            // Wizard
            //
            AcceptButton = btnPublish;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(283, 228);
            Controls.Add(chkBrowser);
            Controls.Add(chkRawsize);
            Controls.Add(label8);
            Controls.Add(label7);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(btnCancel);
            Controls.Add(btnPublish);
            Controls.Add(numRevision);
            Controls.Add(numMinor);
            Controls.Add(numMajor);
            Controls.Add(chkDetect);
            Controls.Add(chkFullscreen);
            Controls.Add(chkMenu);
            Controls.Add(numHeight);
            Controls.Add(numWidth);
            Controls.Add(cbxPercent);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Wizard";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Publish Setting";
            ((ISupportInitialize) (numWidth)).EndInit();
            ((ISupportInitialize) (numHeight)).EndInit();
            ((ISupportInitialize) (numMajor)).EndInit();
            ((ISupportInitialize) (numMinor)).EndInit();
            ((ISupportInitialize) (numRevision)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Writes the JavaScript resource to jspath as is, then builds the page by walking the '$'
        /// segments and editing or skipping each one by its index.
        /// </summary>
        private void publish(string jspath, string htmlpath)
        {
            //template for AC_RunActive
            StreamWriter writer = File.CreateText(jspath);
            writer.Write(Resources.AC_RunActiveContent);
            writer.Close();
            //template for html file
            string[] segments = Resources.Template.Split('$');
            StringBuilder html = new StringBuilder(3072);
            for (int i = 0; i < segments.Length; i++)
            {
                switch (i)
                {
                    // These segments are kept only when version detection is on; continue skips
                    // the append and moves to the next segment.
                    case 1:
                    case 5:
                    case 8:
                    case 16:
                        if (detectVersion == false)
                        {
                            continue;
                        }
                        html.Append(segments[i]);
                        break;
                    case 3:
                        if (detectVersion == false)
                        {
                            continue;
                        }
                        // Splits on every '0' character and needs at least four pieces; for
                        // example "a0.0.0b" with version 10.1.52 becomes "a10.1.52b". Pieces after
                        // the fourth are dropped.
                        string[] vers = segments[i].Split('0');
                        html.Append(vers[0] + majorVersion + vers[1] + minorVersion + vers[2] + revision + vers[3]);
                        break;
                    // The reverse of the detection-only segments: kept only when detection is off.
                    case 6:
                        if (detectVersion == true)
                        {
                            continue;
                        }
                        html.Append(segments[i]);
                        break;
                    // With detection on, the literal "8,0,0,0" becomes the chosen version, for
                    // example 10,1,52 gives "10,1,52,0". With detection off, the text is appended
                    // unchanged.
                    case 9:
                    case 18:
                        if (detectVersion == true)
                        {
                            segments[i] = segments[i].Replace("8,0,0,0",
                                                    majorVersion + "," + minorVersion + "," + revision + ",0");
                        }
                        html.Append(segments[i]);
                        break;
                    // 10, 19 and 24 take the width; 11, 20 and 25 take the height. Every "100" in
                    // the segment is replaced, so 800 in pixel mode gives "800" and 50 in percent
                    // mode gives "50%".
                    case 10:
                    case 19:
                    case 24:
                    case 11:
                    case 20:
                    case 25:
                        int width;
                        switch (i)
                        {
                            case 10:
                            case 19:
                            case 24:
                                width = windowWidth;
                                break;
                            default:
                                width = windowHeight;
                                break;
                        }
                        if (isPercent == 0)
                        {
                            segments[i] = segments[i].Replace("100", width.ToString());
                        }
                        else
                        {
                            segments[i] = segments[i].Replace("100", width + "%");
                        }
                        html.Append(segments[i]);
                        break;
                    // bool.ToString() gives "True" or "False" with a capital letter, so "true"
                    // becomes one of those.
                    case 13:
                    case 21:
                    case 26:
                        html.Append(segments[i].Replace("true", menu.ToString()));
                        break;
                    case 14:
                    case 22:
                    case 27:
                        html.Append(segments[i].Replace("true", allowFullScreen.ToString()));
                        break;
                    default:
                        html.Append(segments[i]);
                        break;
                }
            }
            // File.CreateText overwrites any existing file at htmlpath.
            writer = File.CreateText(htmlpath);
            writer.Write(html.ToString());
            writer.Close();
        }

        /// <summary>
        /// Each Maximum is set before its Value. Setting 800 while the limit is still 100 would
        /// throw, and lowering the limit to 100 first clamps a larger current value.
        /// </summary>
        private void cbxPercent_SelectedIndexChanged(object sender, EventArgs e)
        {
            label2.Text = cbxPercent.Text;
            if (cbxPercent.SelectedIndex == 0)
            {
                numWidth.Maximum = maxPixels;
                numWidth.Value = new decimal(800);
                numHeight.Maximum = maxPixels;
                numHeight.Value = new decimal(600);
                // Resizing the SWF only applies to pixel values; changeRawSize also checks for
                // pixel mode.
                chkRawsize.Enabled = true;
            }
            else
            {
                numWidth.Maximum = maxPercent;
                numWidth.Value = new decimal(100);
                numHeight.Maximum = maxPercent;
                numHeight.Value = new decimal(100);
                chkRawsize.Enabled = false;
            }
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            if (c_config == null)
            {
                return;
            }
            // The warning applies only in pixel mode, for widths under 600 and the normal toolbar.
            // Cancel stops the publish.
            if (cbxPercent.SelectedIndex == 0 && numWidth.Value < 600 &&
                c_config.show_Config.ToolbarMode.value == config_toolbarModeParam.Normal)
            {
                if (
                    MessageBox.Show(
                        "If the width of Flash Show is less than 600px, recommend you to use the simple mode of Playback Control. \nDo you still want to use the normal mode?",
                        "Notice", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "HTML (*.htm;*.html)|*.htm;*.html";
            sfd.FileName = "show.htm";
            if (sfd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            string htmpath = sfd.FileName;
            string htmdir = Path.GetDirectoryName(htmpath);
            // The helper script sits beside the HTML page, and the SWF goes into a "swf" subfolder
            // of that folder.
            string abspath = Path.Combine(htmdir, "AC_RunActiveContent.js");
            string swfpath = Path.Combine(htmdir, @"swf\show.swf");

            // Refuses when the SWF's target folder equals the folder of ShowFilePath. This is a
            // plain string comparison, so paths that differ only in case or form count as
            // different.
            if (Path.GetDirectoryName(swfpath) == Path.GetDirectoryName(c_config.ShowFilePath))
            {
                MessageBox.Show("Please choose another folder!");
                return;
            }

            // The SWF is written first because changeRawSize returns early if the file does not
            // exist yet.
            c_config.publish(swfpath);
            // These copies must come before publish(), which reads only the fields.
            allowFullScreen = chkFullscreen.Checked;
            windowWidth = (int) numWidth.Value;
            windowHeight = (int) numHeight.Value;
            isPercent = cbxPercent.SelectedIndex;
            menu = chkMenu.Checked;
            detectVersion = chkDetect.Checked;
            majorVersion = (int) numMajor.Value;
            minorVersion = (int) numMinor.Value;
            revision = (int) numRevision.Value;
            publish(abspath, htmpath);
            changeRawSize(swfpath);
            if (chkBrowser.Checked)
            {
                try
                {
                    // If the page cannot be opened, a message is shown, and the dialog still ends
                    // with OK.
                    Process.Start(htmpath);
                }
                catch (Exception)
                {
                    MessageBox.Show("Unable to open the clicked link.");
                }
            }
            DialogResult = DialogResult.OK;
            // Hidden rather than disposed, so the caller can still read from the form or show it
            // again.
            Hide();
        }

        private void changeRawSize(string swfpath)
        {
            // The resize happens only in pixel mode with "Change SWF Size" checked, so width and
            // height are pixel values up to 2000.
            if (cbxPercent.SelectedIndex == 0)
            {
                if (chkRawsize.Checked)
                {
                    if (!File.Exists(swfpath))
                    {
                        return;
                    }
                    FlashInfo fInfo = new FlashInfo(swfpath);
                    fInfo.Width = (int) numWidth.Value;
                    fInfo.Height = (int) numHeight.Value;
                    fInfo.IsCompressed = true;
                    fInfo.FlushFile();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton with DialogResult Cancel, so pressing
            // Escape ends the dialog the same way.
            Close();
        }

        /// <summary>
        /// The version boxes are enabled only while detection is on. Their values are still copied
        /// on Publish, but publish() uses them only when detection is on.
        /// </summary>
        private void chkDetect_CheckedChanged(object sender, EventArgs e)
        {
            numMajor.Enabled = chkDetect.Checked;
            numMinor.Enabled = chkDetect.Checked;
            numRevision.Enabled = chkDetect.Checked;
        }
    }
}
