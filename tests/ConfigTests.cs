/*
 * Two xUnit tests check ConfigXML against folders made fresh under the scratch area. The first
 * gives a show with no settings yet its defaults and then checks a saved round trip and Save As.
 * The second checks that a configure.xml holding a bad value is replaced by defaults. The Program
 * collection runs them one at a time with the other program tests.
 */
using System.IO;
using FlashShow.ConfigParse;
using Xunit;

namespace FlashShow.Tests
{
    [Collection("Program")]
    public class ConfigTests
    {
        [Fact]
        public void A_new_show_gets_its_files_and_reads_saved_values_back()
        {
            string show = Path.Combine(Harness.NewFolder("config"), "show.swf");
            File.WriteAllText(show, "FWS");
            // The only skin folder is blue, and the first assert expects it to become the default
            // skin.
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(show), "skin", "blue"));
            var first = new ConfigXML(show);
            Assert.Equal("blue", first.show_Config.DefaultSkin.value);
            Assert.Equal("en", first.show_Config.Language.value);
            Assert.Equal("Title", first.show_Language.Lang[0].ImageMsg.Title.value);

            first.show_Config.SlideshowOptions.interval = 2.5f;
            first.show_Config.ScreenMode.value = config_screenModeParam.FullScreen;
            first.show_Config.ShowTips.value = false;
            var pic = new ImagePic();
            pic.Filename.value = "a.jpg";
            first.show_PictureList.Image.Add(pic);
            first.saveConfig();

            // A second ConfigXML on the same path sees only what saveConfig wrote to disk.
            var second = new ConfigXML(show);
            Assert.Equal(2.5f, second.show_Config.SlideshowOptions.interval);
            Assert.Equal(config_screenModeParam.FullScreen, second.show_Config.ScreenMode.value);
            Assert.False(second.show_Config.ShowTips.value);
            Assert.Equal("a.jpg", second.show_PictureList.Image[0].Filename.value);
            Assert.Equal(new[] { "en" }, second.AvailableLanguages);

            // Save As keeps what has not been saved yet.
            second.show_Config.ShowTips.value = true;
            // saveConfig(copy) writes the unsaved true into the copy's folder, and second still
            // holds it in memory afterwards.
            string copy = Path.Combine(Harness.NewFolder("config-copy"), "copy.swf");
            second.saveConfig(copy);
            Assert.True(second.show_Config.ShowTips.value);
            Assert.True(new ConfigXML(copy).show_Config.ShowTips.value);
        }

        [Fact]
        public void An_unreadable_configure_xml_falls_back_to_the_defaults()
        {
            string folder = Harness.NewFolder("broken");
            Directory.CreateDirectory(Path.Combine(folder, "xml"));
            // Sideways is not kept: the asserts show that every setting, not just PlayMode,
            // returns to its default, and that the file is written again with Normal.
            File.WriteAllText(Path.Combine(folder, "xml", "configure.xml"), "<root><PlayMode value=\"Sideways\" /></root>");

            // No show.swf is created here; the settings come from the xml folder beside the path.
            var config = new ConfigXML(Path.Combine(folder, "show.swf"));
            Assert.Equal(5.0f, config.show_Config.SlideshowOptions.interval);
            Assert.Equal(config_bgIconStyleParam.Style1, config.show_Config.BGIcon.value);
            Assert.True(config.show_Config.LogoVisible.value);
            Assert.Contains("<PlayMode value=\"Normal\" />", File.ReadAllText(Path.Combine(folder, "xml", "configure.xml")));
        }
    }
}
