/*
 * Main window that connects the three docked panels to one shared ConfigXML. On load it unpacks
 * the show template, checks the player file, builds the flash, image list and settings panels, and
 * loads the starting show. Opening a show replaces that ConfigXML, and saving writes it to a new
 * path; both hand it on again through showConfig. The Edit menu and toolbar forward straight to
 * the image list panel's handlers, and View toggles panels or reloads the flash panel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FlashShow {
    public partial class MainForm : Form {
        /// <summary>
        /// These are created in MainForm_Load, not the constructor, so they stay null if loading
        /// closes the form early.
        /// </summary>
        private FlashWindow flashWindow;
        private ImageListWindow imageListWindow;
        private SettingsWindow settingsWindow;
        private ConfigXML configXML;

        public MainForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Unpacks the show template and checks its player before anything is shown. Without
        /// Show.zip (Zip.extract has told the user) or with a changed show.swf the form closes.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e) {
            Zip.extract();
            if (!File.Exists(Path.Combine(Application.StartupPath, "Show.zip"))) {
                Close();
                return;
            }
            // The player file in the deploy folder under the user's documents folder is checked
            // and then loaded as the starting show.
            string showFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CydaTro", "MediaShow", "deploy", "show.swf");
            if (!new MD5verify().verifyMD5(showFile)) {
                MessageBox.Show("The program file is damaged!\nSafe to exit.");
                Close();
                return;
            }
            // The image list and settings panels take flashWindow in their constructors, so it is
            // built first.
            flashWindow = new FlashWindow(showFile);
            flashWindow.mainform = this;
            imageListWindow = new ImageListWindow(this, flashWindow);
            settingsWindow = new SettingsWindow(this, flashWindow);
            flashWindow.Show(dockPanel, DockState.Document);
            imageListWindow.Show(dockPanel, DockState.DockLeft);
            settingsWindow.Show(dockPanel, DockState.DockRight);
            loadShow(showFile);
        }

        private void loadShow(string filename) {
            // Each load builds a new ConfigXML from the chosen file and replaces the previous one.
            configXML = new ConfigXML(filename);
            showConfig();
        }

        /// <summary>
        /// Hands configXML on to every panel, after a load or after Save As moved it.
        /// </summary>
        private void showConfig() {
            flashWindow.configXML = configXML;
            // The flash panel receives the object first and then loads whatever show path
            // configXML reports at that moment.
            flashWindow.load(configXML.ShowFilePath);
            imageListWindow.loadImageList(configXML);
            settingsWindow.loadSettings(configXML);
        }

        /// <summary>
        /// The View menu's check marks follow the panels; they call this when shown or hidden.
        /// </summary>
        internal void synStateMenuButton() {
            // A panel counts as shown only once it exists and is not hidden, so calls made during
            // startup leave both items unchecked.
            imageListToolStripMenuItem.Checked = imageListWindow != null && !imageListWindow.IsHidden;
            settingsToolStripMenuItem.Checked = settingsWindow != null && !settingsWindow.IsHidden;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            var o = new OpenFileDialog();
            o.Filter = "Flash Show (*.swf)|*.swf";
            o.Title = "Open Show";
            // Cancelling the dialog leaves the current show loaded.
            if (o.ShowDialog() == DialogResult.OK)
                loadShow(o.FileName);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            var s = new SaveFileDialog();
            s.Filter = "Flash Show (*.swf)|*.swf";
            s.Title = "Save Show As";
            // The dialog starts with the current show's file name. On OK the config is written to
            // the chosen path and every panel reloads from configXML.
            s.FileName = Path.GetFileName(configXML.ShowFilePath);
            if (s.ShowDialog() == DialogResult.OK) {
                configXML.saveConfig(s.FileName);
                showConfig();
            }
        }

        private void publishToolStripMenuItem_Click(object sender, EventArgs e) {
            // The wizard is given the live configXML rather than a copy, and it is disposed once
            // its modal run ends.
            var wizard = new Wizard();
            wizard.Config = configXML;
            wizard.ShowDialog(this);
            wizard.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Menu items and toolbar buttons share these handlers, which pass their own sender and
        /// event args on to the image list panel's button handlers.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e) {
            imageListWindow.addBtn_Click(sender, e);
        }

        private void batchAddToolStripMenuItem_Click(object sender, EventArgs e) {
            imageListWindow.btnBatchAdd_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e) {
            imageListWindow.editBtn_Click(sender, e);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
            imageListWindow.delBtn_Click(sender, e);
        }

        private void clearAllToolStripMenuItem_Click(object sender, EventArgs e) {
            imageListWindow.clearBtn_Click(sender, e);
        }

        private void imageListToolStripMenuItem_Click(object sender, EventArgs e) {
            togglePanel(imageListWindow);
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
            togglePanel(settingsWindow);
        }

        /// <summary>
        /// Shows a hidden panel in dockPanel and hides a visible one, so each View click flips the
        /// panel's state.
        /// </summary>
        private void togglePanel(DockContent panel) {
            if (panel.IsHidden)
                panel.Show(dockPanel);
            else
                panel.Hide();
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e) {
            flashWindow.reload();
        }

        private void autoRefreshToolStripMenuItem_Click(object sender, EventArgs e) {
            // With CheckOnClick, Checked has already flipped before Click fires, so the flash
            // panel receives the new state.
            flashWindow.AutoRefresh = autoRefreshToolStripMenuItem.Checked;
        }
    }
}
