/*
 * A docked window that plays the movie at flashpath in a FlashWrapper control. load stores a new
 * path and calls reload, which first saves configuration, then disposes the player and adds a
 * fresh fill-docked one set to the same movie. autoReload rebuilds the player only when
 * AutoRefresh is set and otherwise just saves configuration.
 */
namespace FlashShow {
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    using ICSharpCode.SharpZipLib.Zip;

    public partial class FlashWindow : DockContent {
        internal string flashpath;
        internal bool AutoRefresh = false;
        internal ConfigXML configXML;
        internal MainForm mainform;

        private FlashWindow() 
        {
            InitializeComponent();
        }
        public FlashWindow(string filename) : this() {
            flashpath = filename;

            this.flashObj.Movie = flashpath;
        }

        internal void load(string filename) {
            flashpath = filename;
            reload();
        }
        internal void reload() {
            saveConfig();
            flashObj.Dispose();
            flashObj = new FlashWrapper();
            flashObj.Dock = DockStyle.Fill;
            this.Controls.Add(flashObj);
            
            flashObj.Movie = flashpath;
        }
        internal void autoReload() {
            if (AutoRefresh) {
                reload();
            } else {
                //保存一下配置文件
                saveConfig();
            }
        }
        private void saveConfig() {
            if (configXML != null) {
                configXML.saveConfig();
                // Publishing is enabled only while the picture list holds at least one image;
                // mainform must be set whenever configXML is, or this line throws.
                mainform.publishToolStripButton.Enabled = mainform.publishToolStripMenuItem.Enabled = configXML.show_PictureList.Image.Count > 0;
            }
        }
    }
}
