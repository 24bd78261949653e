using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FlashShow.Tests
{
    /// <summary>
    /// The program keeps one show under HOME, so its tests run one at a time, in one collection.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ShowZipBesideHost>
    {
    }

    /// <summary>
    /// Puts Show.zip beside the running executable (the test host), where the program looks for
    /// it, for as long as the tests run.
    /// </summary>
    public sealed class ShowZipBesideHost : IDisposable
    {
        private readonly string zip = Path.Combine(Application.StartupPath, "Show.zip");

        public ShowZipBesideHost()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Show.zip"), zip, true);
        }

        public void Dispose()
        {
            File.Delete(zip);
        }
    }

    /// <summary>
    /// Starts the program as Program.Main does, with HOME set to a scratch folder by
    /// test.runsettings; reaches its parts and answers its dialogs.
    /// </summary>
    static class Harness
    {
        public static readonly string Deploy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CydaTro", "MediaShow", "deploy");
        public static readonly string Scratch = Path.Combine(Path.GetTempPath(), "flashshow-tests");

        public static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static string NewFolder(string name)
        {
            string path = Path.Combine(Scratch, name);
            if (Directory.Exists(path)) Directory.Delete(path, true);
            Directory.CreateDirectory(path);
            return path;
        }

        public static T Get<T>(object target, string field)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null) return (T) info.GetValue(target);
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null) return info.Invoke(target, args);
            }
        }

        /// <summary>
        /// Runs trigger and hands each modal form it opens, in turn, to the next answer. A form
        /// with no answer left, or one still open after a minute, is closed and the test fails.
        /// </summary>
        public static void Answer(Action trigger, params Action<Form>[] answers)
        {
            var queue = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>();
            var unexpected = new List<string>();
            var clock = Stopwatch.StartNew();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
                if (clock.Elapsed.TotalSeconds > 60)
                {
                    unexpected.AddRange(open.Select(f => "timed out: " + f.Text));
                    open.ForEach(f => f.DialogResult = DialogResult.Cancel);
                    return;
                }
                Form form = open.LastOrDefault(f => !seen.Contains(f));
                if (form == null) return;
                seen.Add(form);
                if (queue.Count > 0)
                {
                    // Later, so that a dialog which the answer opens can be answered too.
                    Action<Form> answer = queue.Dequeue();
                    form.BeginInvoke((MethodInvoker) (() =>
                    {
                        try { answer(form); } catch (Exception ex) { unexpected.Add(ex.ToString()); }
                    }));
                }
                else
                {
                    unexpected.Add(form.Text + ": " + string.Join(" ", FindAll<Control>(form).Select(c => c.Text)));
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                trigger();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Empty(unexpected);
            Assert.Empty(queue);
        }

        /// <summary>
        /// Answers a file dialog with the given files, as if typed into its file name box.
        /// </summary>
        public static Action<Form> Files(params string[] files)
        {
            return form =>
            {
                var dialog = Get<FileDialog>(form, "owner");
                StopThumbnails(dialog);
                Get<ComboBox>(dialog, "fileNameComboBox").Text = files.Length == 1 ? files[0] : string.Join(" ", files.Select(f => "\"" + f + "\""));
                Call(dialog, "OnClickOpenSaveButton", null, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Mono's file dialog makes picture thumbnails on a thread that holds a lock while it waits
        /// for this one, and closing the dialog takes that lock: so the thumbnails are stopped, and
        /// one on its way is let through, before the dialog is answered.
        /// </summary>
        static void StopThumbnails(FileDialog dialog)
        {
            object creator = Get<object>(Get<object>(dialog, "mwfFileView"), "thumbCreator");
            if (creator == null) return;
            creator.GetType().GetField("stopped", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(creator, true);
            object gate = Get<object>(creator, "lockobject");
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < 200 || !System.Threading.Monitor.TryEnter(gate)) Application.DoEvents();
            System.Threading.Monitor.Exit(gate);
        }

        public static Action<Form> Press(string button, Action<Form> fill = null)
        {
            return form =>
            {
                if (fill != null) fill(form);
                FindAll<Button>(form).First(b => b.Text == button).PerformClick();
            };
        }

        /// <summary>
        /// Presses a message box's button, then cancels the dialog that showed it.
        /// </summary>
        public static Action<Form> Dismiss<T>(string button) where T : Form
        {
            return message =>
            {
                Press(button)(message);
                Application.OpenForms.OfType<T>().Single().DialogResult = DialogResult.Cancel;
            };
        }

        public static IEnumerable<T> FindAll<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T) yield return (T) child;
                foreach (T found in FindAll<T>(child)) yield return found;
            }
        }

        public static string Xml(string name)
        {
            return File.ReadAllText(Path.Combine(Deploy, "xml", name));
        }

        public static string Picture(string folder, string name, ImageFormat format, int width = 200, int height = 100)
        {
            string path = Path.Combine(folder, name);
            using (var bitmap = new Bitmap(width, height))
            {
                using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(path, format);
            }
            return path;
        }

        /// <summary>
        /// Adds pictures as Edit > Batch Add does.
        /// </summary>
        public static void BatchAdd(MainForm form, params string[] files)
        {
            Answer(() => Get<ToolStripMenuItem>(form, "batchAddToolStripMenuItem").PerformClick(), Files(files));
        }

        /// <summary>
        /// Selects a tile as a click on it does.
        /// </summary>
        public static ImageListWindow Select(MainForm form, int index)
        {
            var list = Get<ImageListWindow>(form, "imageListWindow");
            var tile = Get<ImageListView.ImageListView>(list, "imageListView").Items(index);
            Call(tile, "ListItem_MouseDown", tile, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            return list;
        }
    }
}
