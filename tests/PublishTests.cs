/*
 * Publishes a show to a web page and checks the results. Each test adds a picture, runs the
 * publish menu item through Publish and answers the wizard and the save dialog. It then reads the
 * written page, the swf folder copied beside it and the stage size stored in the published
 * show.swf through FlashInfo. FillWizard builds the wizard answer most tests use; the last test
 * covers the two ways a publish is stopped.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using FlashShow.FlashProcess;
using Xunit;

namespace FlashShow.Tests
{
    /// <summary>
    /// Shares the serialised collection because publishing reads the same deployed folder the other
    /// tests write.
    /// </summary>
    [Collection("Program")]
    public class PublishTests
    {
        /// <summary>
        /// The answers are handed over in the order the publish dialogs appear.
        /// </summary>
        static void Publish(MainForm form, params Action<Form>[] answers)
        {
            Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "publishToolStripMenuItem").PerformClick(), answers);
        }

        /// <summary>
        /// sizeUnit is the index chosen in cbxPercent; index 0 writes plain pixel numbers into the
        /// page. The menu is always switched on and the browser always off before Publish is
        /// pressed.
        /// </summary>
        static Action<Form> FillWizard(int sizeUnit, int width, int height, bool detect, bool rawSize)
        {
            return Harness.Press("Publish", wizard =>
            {
                Harness.Get<ComboBox>(wizard, "cbxPercent").SelectedIndex = sizeUnit;
                Harness.Get<NumericUpDown>(wizard, "numWidth").Value = width;
                Harness.Get<NumericUpDown>(wizard, "numHeight").Value = height;
                Harness.Get<CheckBox>(wizard, "chkDetect").Checked = detect;
                Harness.Get<CheckBox>(wizard, "chkRawsize").Checked = rawSize;
                Harness.Get<CheckBox>(wizard, "chkMenu").Checked = true;
                Harness.Get<CheckBox>(wizard, "chkBrowser").Checked = false;
            });
        }

        [Fact]
        public void Publish_in_pixels_writes_the_page_the_listed_pictures_and_the_stage_size()
        {
            string folder = Harness.NewFolder("publish");
            string picture = Harness.Picture(folder, "tree.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, picture);
                // A file in original with no entry in image.xml; the exact listing checked later
                // shows that only listed pictures are published.
                File.WriteAllText(Path.Combine(Harness.Deploy, "material", "original", "stray.jpg"), "not listed");
                string site = Harness.NewFolder("site");
                // Publishes 640 by 480 in pixels, without detection and with raw size on.
                Publish(form, FillWizard(0, 640, 480, false, true), Harness.Files(Path.Combine(site, "show.htm")));

                string page = File.ReadAllText(Path.Combine(site, "show.htm"));
                Assert.Contains("'width', '640'", page);
                Assert.Contains(" height=\"480\"", page);
                Assert.Contains("'menu', 'True'", page);
                // With detection off the page asks for version 8,0,0,0 and carries no
                // version-check script.
                Assert.Contains("version=8,0,0,0", page);
                Assert.DoesNotContain("DetectFlashVer", page);
                Assert.Contains("function AC_FL_RunContent", File.ReadAllText(Path.Combine(site, "AC_RunActiveContent.js")));
                Assert.True(File.Exists(Path.Combine(site, "swf", "xml", "image.xml")));
                Assert.True(File.Exists(Path.Combine(site, "swf", "material", "thumb", "tree-s.jpg")));
                Assert.True(Directory.Exists(Path.Combine(site, "swf", "skin", "default")));
                // Only the one listed picture is found in the published original folder.
                Assert.Equal(new[] { Path.Combine(site, "swf", "material", "original", "tree.jpg") },
                    Directory.GetFiles(Path.Combine(site, "swf", "material", "original")));
                // Width and height are read back from the published player's header, which is also
                // compressed and has one frame.
                var swf = new FlashInfo(Path.Combine(site, "swf", "show.swf"));
                Assert.Equal(640, swf.Width);
                Assert.Equal(480, swf.Height);
                Assert.True(swf.IsCompressed);
                Assert.Equal(1, swf.FrameCount);
                // The main form is enabled again once publishing ends.
                Assert.True(form.Enabled);
            }
        }

        [Fact]
        public void Publish_with_detection_writes_the_version_check_and_percent_size()
        {
            string folder = Harness.NewFolder("detect");
            string picture = Harness.Picture(folder, "tree.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, picture);
                string site = Harness.NewFolder("site-detect");
                // Only the width is set here; the page shows 90% and a height of 100%, so the
                // wizard's untouched unit and height give those values.
                Publish(form, Harness.Press("Publish", wizard =>
                {
                    Harness.Get<NumericUpDown>(wizard, "numWidth").Value = 90;
                    Harness.Get<NumericUpDown>(wizard, "numMajor").Value = 9;
                    Harness.Get<NumericUpDown>(wizard, "numRevision").Value = 125;
                    Harness.Get<CheckBox>(wizard, "chkFullscreen").Checked = false;
                    Harness.Get<CheckBox>(wizard, "chkBrowser").Checked = false;
                }), Harness.Files(Path.Combine(site, "show.htm")));

                string page = File.ReadAllText(Path.Combine(site, "show.htm"));
                // Major 9 and revision 125, with the minor left at 0, give both the detection call
                // and the four-part version string.
                Assert.Contains("DetectFlashVer(9, 0, 125)", page);
                Assert.Contains("version=9,0,125,0", page);
                Assert.Contains("Get Flash Player", page);
                Assert.Contains("'width', '90%'", page);
                Assert.Contains(" height=\"100%\"", page);
                Assert.Contains("allowFullScreen=\"False\"", page);
                Assert.DoesNotContain("no version check", page);
                // A percent size leaves the stage width in the swf at 800 rather than 90.
                Assert.Equal(800, new FlashInfo(Path.Combine(site, "swf", "show.swf")).Width);
            }
        }

        [Fact]
        public void Publish_is_refused_into_the_show_folder_and_stopped_by_the_narrow_notice()
        {
            string folder = Harness.NewFolder("refuse");
            string picture = Harness.Picture(folder, "tree.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, picture);
                string show = Path.Combine(folder, "swf", "show.swf");
                // Save as moves the show into the swf subfolder of the test folder.
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "saveAsToolStripMenuItem").PerformClick(), Harness.Files(show));

                // The page's swf/ folder would be the show's own folder.
                Publish(form, FillWizard(1, 100, 100, false, false), Harness.Files(Path.Combine(folder, "show.htm")), Harness.Dismiss<Wizard>("OK"));
                Assert.False(File.Exists(Path.Combine(folder, "show.htm")));

                string site = Harness.NewFolder("site-narrow");
                // A 500 by 400 pixel size raises a notice over the wizard; Cancel stops the
                // publish before any save dialog appears.
                Publish(form, FillWizard(0, 500, 400, false, false), Harness.Dismiss<Wizard>("Cancel"));
                Assert.Empty(Directory.GetFileSystemEntries(site));
            }
        }
    }
}
