/*
 * Checks start-up and the show-level commands. Starting clears and refills the deploy folder and
 * previews the unpacked player. Settings changes are written to configure.xml at once, and refresh
 * or auto-refresh rebuilds the preview control. Open and save as switch every panel to another
 * show folder, and the view menu hides and restores panels while its check marks follow. Movie and
 * Setting reach into the flash and settings windows by control name.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FlashShow.ConfigParse;
using Xunit;

namespace FlashShow.Tests
{
    [Collection("Program")]
    public class StartTests
    {
        /// <summary>
        /// Gives the path the preview control was loaded with.
        /// </summary>
        static string Movie(MainForm form)
        {
            return Harness.Get<FlashWrapper>(Harness.Get<FlashWindow>(form, "flashWindow"), "flashObj").Movie;
        }

        /// <summary>
        /// Finds a control of the settings window by its name.
        /// </summary>
        static T Setting<T>(MainForm form, string name) where T : Control
        {
            return Harness.Get<T>(Harness.Get<SettingsWindow>(form, "settingsWindow"), name);
        }

        [Fact]
        public void Start_unpacks_the_show_writes_its_settings_and_previews_it()
        {
            Directory.CreateDirectory(Harness.Deploy);
            // A leftover file that start-up must remove from the deploy folder.
            File.WriteAllText(Path.Combine(Harness.Deploy, "old.txt"), "from an earlier run");

            using (var form = Harness.Start())
            {
                string show = Path.Combine(Harness.Deploy, "show.swf");
                Assert.False(File.Exists(Path.Combine(Harness.Deploy, "old.txt")));
                // Read while another reader holds it open, as the preview may.
                using (File.OpenRead(show))
                    Assert.True(new MD5verify().verifyMD5(show));
                // Start-up writes all three xml files, and a missing one is named in the failure
                // message.
                foreach (string xml in new[] { "configure.xml", "image.xml", "languages.xml" })
                    Assert.True(File.Exists(Path.Combine(Harness.Deploy, "xml", xml)), xml);
                Assert.Equal(show, Movie(form));
                // The settings panel starts on the default skin, and publishing stays disabled
                // while no picture is listed.
                Assert.Equal("default", Setting<ComboBox>(form, "cbxSkin").SelectedItem);
                Assert.False(Harness.Get<ToolStripButton>(form, "publishToolStripButton").Enabled);
            }
        }

        [Fact]
        public void A_changed_show_player_fails_the_check()
        {
            string show = Path.Combine(Harness.NewFolder("damaged"), "show.swf");
            // A four-byte stub is not the packaged player, so the check fails.
            File.WriteAllBytes(show, new byte[] { (byte) 'F', (byte) 'W', (byte) 'S', 8 });
            Assert.False(new MD5verify().verifyMD5(show));
        }

        [Fact]
        public void Settings_changes_go_into_configure_xml()
        {
            using (var form = Harness.Start())
            {
                // The settings are written as soon as the controls change, with no save step.
                Setting<ComboBox>(form, "cbxToolbarMode").SelectedItem = config_toolbarModeParam.Simple;
                Setting<CheckBox>(form, "chkSupportDownload").Checked = true;

                string xml = Harness.Xml("configure.xml");
                Assert.Contains("<ToolbarMode value=\"Simple\" />", xml);
                Assert.Contains("<SupportDownload value=\"true\" />", xml);
            }
        }

        [Fact]
        public void Refresh_rebuilds_the_preview_and_auto_refresh_follows_settings()
        {
            using (var form = Harness.Start())
            {
                var flash = Harness.Get<FlashWindow>(form, "flashWindow");
                var before = Harness.Get<FlashWrapper>(flash, "flashObj");
                Harness.Get<ToolStripMenuItem>(form, "refreshToolStripMenuItem").PerformClick();
                var refreshed = Harness.Get<FlashWrapper>(flash, "flashObj");
                // Refresh builds a new wrapper object but loads the same movie path.
                Assert.NotSame(before, refreshed);
                Assert.Equal(before.Movie, refreshed.Movie);

                Setting<CheckBox>(form, "chkShowTips").Checked = false;
                // With auto refresh off, changing a setting keeps the same wrapper.
                Assert.Same(refreshed, Harness.Get<FlashWrapper>(flash, "flashObj"));

                Harness.Get<ToolStripMenuItem>(form, "autoRefreshToolStripMenuItem").PerformClick();
                // The menu item toggles AutoRefresh on, and after that the same setting change
                // rebuilds the preview.
                Assert.True(flash.AutoRefresh);
                Setting<CheckBox>(form, "chkShowTips").Checked = true;
                Assert.NotSame(refreshed, Harness.Get<FlashWrapper>(flash, "flashObj"));
            }
        }

        [Fact]
        public void Open_loads_another_show_into_all_panels()
        {
            string folder = Harness.NewFolder("other");
            string show = Path.Combine(folder, "show.swf");
            // Builds the configuration for a second show folder in code, with the Slide play mode
            // and one picture, and saves it before the program starts.
            var other = new ConfigXML(show);
            other.show_Config.PlayMode.value = config_playModeParam.Slide;
            var pic = new ImagePic();
            pic.Filename.value = "tree.jpg";
            other.show_PictureList.Image.Add(pic);
            other.saveConfig();
            // Supplies the listed picture's file so the entry is not missing.
            Harness.Picture(Path.Combine(folder, "material", "original"), "tree.jpg", ImageFormat.Jpeg);

            using (var form = Harness.Start())
            {
                // The player is copied in only after start, because the deployed show.swf exists
                // only once start-up has unpacked it.
                File.Copy(Path.Combine(Harness.Deploy, "show.swf"), show);
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick(), Harness.Files(show));

                Assert.Equal(show, Movie(form));
                var view = Harness.Get<ImageListView.ImageListView>(Harness.Get<ImageListWindow>(form, "imageListWindow"), "imageListView");
                Assert.Equal("tree.jpg", view.Items(0).Filename);
                Assert.Equal(config_playModeParam.Slide, Setting<ComboBox>(form, "cbxPlayMode").SelectedItem);
                // Publishing is enabled because the opened show lists a picture.
                Assert.True(Harness.Get<ToolStripMenuItem>(form, "publishToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void Save_as_copies_the_show_and_goes_on_there()
        {
            string picture = Harness.Picture(Harness.NewFolder("save-source"), "tree.jpg", ImageFormat.Jpeg);
            string show = Path.Combine(Harness.NewFolder("saved"), "copy.swf");
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, picture);
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "saveAsToolStripMenuItem").PerformClick(), Harness.Files(show));

                string folder = Path.GetDirectoryName(show);
                // Save as copies the player byte for byte, together with the skin and both
                // material folders.
                Assert.Equal(File.ReadAllBytes(Path.Combine(Harness.Deploy, "show.swf")), File.ReadAllBytes(show));
                Assert.True(Directory.Exists(Path.Combine(folder, "skin", "default")));
                Assert.True(File.Exists(Path.Combine(folder, "material", "original", "tree.jpg")));
                Assert.True(File.Exists(Path.Combine(folder, "material", "thumb", "tree-s.jpg")));
                Assert.Equal(show, Movie(form));

                Setting<CheckBox>(form, "chkLogoVisible").Checked = false;
                // Once the show is saved elsewhere, settings go to the new folder's configure.xml
                // while the deploy copy keeps the old value.
                Assert.Contains("<LogoVisible value=\"false\" />", File.ReadAllText(Path.Combine(folder, "xml", "configure.xml")));
                Assert.Contains("<LogoVisible value=\"true\" />", Harness.Xml("configure.xml"));
            }
        }

        [Fact]
        public void View_menu_hides_and_shows_the_panels_and_follows_them()
        {
            using (var form = Harness.Start())
            {
                var imageList = Harness.Get<ToolStripMenuItem>(form, "imageListToolStripMenuItem");
                var settings = Harness.Get<ToolStripMenuItem>(form, "settingsToolStripMenuItem");
                Assert.True(imageList.Checked && settings.Checked);

                imageList.PerformClick();
                // Processes pending window messages so the panel's hidden state is up to date
                // before it is read.
                Application.DoEvents();
                Assert.True(Harness.Get<ImageListWindow>(form, "imageListWindow").IsHidden);
                // Only the clicked item loses its check mark.
                Assert.False(imageList.Checked);
                Assert.True(settings.Checked);

                imageList.PerformClick();
                settings.PerformClick();
                // The second click restores the image list, while the settings panel is hidden in
                // the same pass.
                Application.DoEvents();
                Assert.False(Harness.Get<ImageListWindow>(form, "imageListWindow").IsHidden);
                Assert.True(imageList.Checked);
                Assert.False(settings.Checked);
            }
        }
    }
}
