/*
 * Exercises adding, editing, removing, reordering and resizing pictures against the running
 * program from start to finish. Each test starts the main form through Harness, makes picture
 * files on the fly and drives a menu item, button or handler. Any dialogs the action raises are
 * answered through Harness.Answer with file choices and button presses. The test then checks the
 * files under the deployed material/original and material/thumb folders, the entries in image.xml
 * and the state of the controls. All tests share the two folder paths built once from
 * Harness.Deploy.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlashShow.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, and all of them here read and
    /// write the one deployed folder.
    /// </summary>
    [Collection("Program")]
    public class PictureTests
    {
        /// <summary>
        /// Stored pictures keep the source's base name and always end in .jpg, even when the source
        /// had another format.
        /// </summary>
        static readonly string Original = Path.Combine(Harness.Deploy, "material", "original");
        /// <summary>
        /// Thumbnails carry a "-s" suffix before the extension, so sunset.jpg gets sunset-s.jpg.
        /// </summary>
        static readonly string Thumb = Path.Combine(Harness.Deploy, "material", "thumb");

        [Fact]
        public void Add_copies_a_jpeg_and_stores_its_thumbnail_and_entry()
        {
            string source = Harness.Picture(Harness.NewFolder("add"), "sunset.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                // The file dialog is answered with the source, and the dialog that follows is
                // closed with OK.
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "addToolStripMenuItem").PerformClick(),
                    Harness.Files(source),
                    Harness.Press("OK"));

                // Byte-for-byte equality shows a JPEG source is copied as it is, not re-encoded.
                Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(Original, "sunset.jpg")));
                Assert.True(File.Exists(Path.Combine(Thumb, "sunset-s.jpg")));
                Assert.Contains("<Filename value=\"sunset.jpg\" />", Harness.Xml("image.xml"));
                // Publishing becomes possible once the list holds a picture; StartTests checks
                // that it starts disabled.
                Assert.True(Harness.Get<ToolStripButton>(form, "publishToolStripButton").Enabled);
            }
        }

        [Fact]
        public void Add_converts_another_format_and_refuses_a_name_in_use()
        {
            string folder = Harness.NewFolder("convert");
            string png = Harness.Picture(folder, "sunset.png", ImageFormat.Png);
            using (var form = Harness.Start())
            {
                var list = Harness.Get<ImageListWindow>(form, "imageListWindow");
                // Calls the list window's add handler directly, with a null sender and null
                // arguments, instead of going through the menu.
                Harness.Answer(() => list.addBtn_Click(null, null), Harness.Files(png), Harness.Press("OK"));
                // The PNG is stored under a .jpg name, and its RawFormat proves the content was
                // converted, not just renamed.
                using (var stored = Image.FromFile(Path.Combine(Original, "sunset.jpg")))
                    Assert.Equal(ImageFormat.Jpeg, stored.RawFormat);

                // A second add of the same PNG would need the name sunset.jpg, which is already
                // taken, so a notice over the ImageEditForm has to be dismissed with OK.
                Harness.Answer(() => list.addBtn_Click(null, null),
                    Harness.Files(png),
                    Harness.Press("OK"),
                    Harness.Dismiss<ImageEditForm>("OK"));
                // A single entry in the configuration's picture list shows the second add was
                // refused outright rather than given a new name.
                Assert.Single(Harness.Get<ConfigXML>(form, "configXML").show_PictureList.Image);
            }
        }

        [Fact]
        public void Batch_add_makes_names_unique_and_moves_the_progress_bar()
        {
            string folder = Harness.NewFolder("batch");
            string jpg = Harness.Picture(folder, "tree.jpg", ImageFormat.Jpeg);
            string png = Harness.Picture(folder, "tree.png", ImageFormat.Png);
            string upper = Harness.Picture(Harness.NewFolder("batch-upper"), "Tree.bmp", ImageFormat.Bmp);
            using (var form = Harness.Start())
            {
                // Traced names: tree.jpg keeps its name; tree.png converts to tree.jpg, which is
                // taken, so it becomes tree(copy).jpg; Tree.bmp becomes Tree.jpg and then
                // Tree(copy).jpg, and both clash case-insensitively, so it ends as
                // Tree(copy)(copy).jpg.
                Harness.BatchAdd(form, jpg, png, upper);

                Assert.True(File.Exists(Path.Combine(Original, "tree.jpg")));
                Assert.True(File.Exists(Path.Combine(Original, "tree(copy).jpg")));
                // The renamed copy's thumbnail follows its new name, not the source's.
                Assert.True(File.Exists(Path.Combine(Thumb, "tree(copy)-s.jpg")));
                Assert.Contains("<Filename value=\"tree(copy).jpg\" />", Harness.Xml("image.xml"));
                // A name that differs only in letter case would be the same file on Windows.
                Assert.Contains("<Filename value=\"Tree(copy)(copy).jpg\" />", Harness.Xml("image.xml"));
                // After the batch the bar is left full and hidden again.
                Assert.Equal(100, form.ProgressBar.Value);
                Assert.False(form.ProgressBar.Visible);
            }
        }

        [Fact]
        public void Modify_renames_the_picture_and_its_thumbnail()
        {
            string source = Harness.Picture(Harness.NewFolder("modify"), "sunset.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, source);
                // Selecting the first tile returns the image list window, which the later edit
                // works on.
                var list = Harness.Select(form, 0);
                // The edit dialog gets a new name without an extension, and the .jpg is kept; the
                // note is set in the same dialog.
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "editToolStripMenuItem").PerformClick(),
                    Harness.Press("OK", edit =>
                    {
                        Harness.Get<TextBox>(edit, "txtFilename").Text = "dawn";
                        Harness.Get<TextBox>(edit, "txtNote").Text = "early";
                    }));

                Assert.True(File.Exists(Path.Combine(Original, "dawn.jpg")));
                Assert.True(File.Exists(Path.Combine(Thumb, "dawn-s.jpg")));
                // The old original and thumbnail must be gone, so a rename is a move rather than a
                // copy.
                Assert.False(File.Exists(Path.Combine(Original, "sunset.jpg")));
                Assert.False(File.Exists(Path.Combine(Thumb, "sunset-s.jpg")));
                string xml = Harness.Xml("image.xml");
                Assert.Contains("<Filename value=\"dawn.jpg\" />", xml);
                Assert.Contains("<Thumb value=\"dawn-s.jpg\" />", xml);
                Assert.Contains("<Note value=\"early\" />", xml);
                // The view's item is updated too, not only the files and image.xml.
                Assert.Equal("dawn.jpg", Harness.Get<ImageListView.ImageListView>(list, "imageListView").Items(0).Filename);
            }
        }

        [Fact]
        public void Remove_deletes_one_picture_and_clear_all_the_rest()
        {
            string folder = Harness.NewFolder("remove");
            string a = Harness.Picture(folder, "a.jpg", ImageFormat.Jpeg);
            string b = Harness.Picture(folder, "b.jpg", ImageFormat.Jpeg);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, a, b);
                var list = Harness.Select(form, 0);
                // Deletes the selected first picture through the list window's delete handler.
                list.delBtn_Click(null, null);

                Assert.False(File.Exists(Path.Combine(Original, "a.jpg")));
                Assert.False(File.Exists(Path.Combine(Thumb, "a-s.jpg")));
                // Both the file and its entry go, while the second picture stays listed.
                Assert.DoesNotContain("a.jpg", Harness.Xml("image.xml"));
                Assert.Contains("b.jpg", Harness.Xml("image.xml"));

                // Clearing all asks for confirmation; once Yes is given, every file in both
                // folders, every Image element and every tile must be gone.
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "clearAllToolStripMenuItem").PerformClick(), Harness.Press("Yes"));
                Assert.Empty(Directory.GetFiles(Original));
                Assert.Empty(Directory.GetFiles(Thumb));
                Assert.DoesNotContain("<Image>", Harness.Xml("image.xml"));
                Assert.Equal(0, Harness.Get<ImageListView.ImageListView>(list, "imageListView").Count);
            }
        }

        [Fact]
        public void Reorder_by_drag_is_kept_in_image_xml()
        {
            string folder = Harness.NewFolder("reorder");
            string[] files = new[] { "a.jpg", "b.jpg", "c.jpg" }.Select(n => Harness.Picture(folder, n, ImageFormat.Jpeg)).ToArray();
            using (var form = Harness.Start())
            {
                // Adds a, b and c in that order, which is the starting order of image.xml.
                Harness.BatchAdd(form, files);
                var view = Harness.Get<ImageListView.ImageListView>(Harness.Get<ImageListWindow>(form, "imageListWindow"), "imageListView");
                // What the list view reports after a tile is dropped.
                view.OrderChange(0, 2);

                string xml = Harness.Xml("image.xml");
                // Moving index 0 to index 2 turns a, b, c into b, c, a; the xml text is passed as
                // the failure message so a wrong order can be seen.
                Assert.True(xml.IndexOf("b.jpg") < xml.IndexOf("c.jpg") && xml.IndexOf("c.jpg") < xml.IndexOf("a.jpg"), xml);

                // After a click that started no drag, files dragged in from outside are refused.
                Harness.Select(form, 0);
                // Invokes the view's mouse-up handler by name, simulating one left click at (5,
                // 5).
                Harness.Call(view, "ImageListView_MouseUp", view, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // A file-drop payload from outside, with all effects allowed and Move as the
                // current effect; the drag-over handler has to set Effect to None.
                var outside = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "x.jpg" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.Move);
                Harness.Call(view, "ImageListView_DragOver", view, outside);
                Assert.Equal(DragDropEffects.None, outside.Effect);
            }
        }

        [Fact]
        public void Resize_thumb_writes_the_chosen_size()
        {
            // A 400 by 100 source, so the picture is far wider than it is tall.
            string source = Harness.Picture(Harness.NewFolder("resize"), "wide.jpg", ImageFormat.Jpeg, 400, 100);
            using (var form = Harness.Start())
            {
                Harness.BatchAdd(form, source);
                var list = Harness.Select(form, 0);
                // The resize handler is reached by name through Harness.Call, and the dialog it
                // opens is filled before OK is pressed.
                Harness.Answer(() => Harness.Call(list, "resizeThumbToolStripMenuItem_Click", null, null),
                    Harness.Press("OK", resize =>
                    {
                        // For this 400 by 100 picture the dialog proposes a width of 120.
                        Assert.Equal(120, Harness.Get<NumericUpDown>(resize, "numWidth").Value);
                        Harness.Get<NumericUpDown>(resize, "numWidth").Value = 60;
                        Harness.Get<NumericUpDown>(resize, "numHeight").Value = 45;
                    }));

                // The thumbnail comes out exactly 60 by 45, not scaled to the picture's 4:1 shape,
                // so the chosen values are written as given.
                using (var thumb = Image.FromFile(Path.Combine(Thumb, "wide-s.jpg")))
                    Assert.Equal(new Size(60, 45), thumb.Size);
            }
        }

        [Fact]
        public void Missing_pictures_are_noticed_until_the_user_says_not_again()
        {
            string folder = Harness.NewFolder("missing");
            // Builds a show folder whose image.xml lists two pictures with no files behind them.
            Directory.CreateDirectory(Path.Combine(folder, "xml"));
            File.WriteAllText(Path.Combine(folder, "xml", "image.xml"),
                "<root><Image><Filename value=\"gone.jpg\" /></Image><Image><Filename value=\"lost.jpg\" /></Image></root>");
            using (var form = Harness.Start())
            {
                string show = Path.Combine(folder, "show.swf");
                // The player copied in is the one unpacked into the deploy folder at start.
                File.Copy(Path.Combine(Harness.Deploy, "show.swf"), show);
                string notice = null;
                // Open takes the show from the file dialog; the missing-file notice is read, told
                // not to appear again and closed with OK.
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick(),
                    Harness.Files(show),
                    Harness.Press("OK", n =>
                    {
                        notice = Harness.Get<Label>(n, "lblMessage").Text;
                        Harness.Get<CheckBox>(n, "chkNever").Checked = true;
                    }));

                // The notice names the full path the missing picture would have under the opened
                // show's material/original.
                Assert.Contains(Path.Combine(folder, "material", "original", "gone.jpg"), notice);
                // Both entries stay in the view even though their files are missing.
                Assert.Equal(2, Harness.Get<ImageListView.ImageListView>(Harness.Get<ImageListWindow>(form, "imageListWindow"), "imageListView").Count);

                // The details of a missing picture can still be edited.
                Harness.Select(form, 0);
                Harness.Answer(() => Harness.Get<ToolStripMenuItem>(form, "editToolStripMenuItem").PerformClick(),
                    Harness.Press("OK", edit => Harness.Get<TextBox>(edit, "txtNote").Text = "lost"));
                // The note goes into the opened show's own image.xml, not the deploy copy.
                Assert.Contains("<Note value=\"lost\" />", File.ReadAllText(Path.Combine(folder, "xml", "image.xml")));
            }
        }
    }
}
