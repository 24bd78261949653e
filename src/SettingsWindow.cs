/*
 * Builds a settings panel of seven drop-down rows and nine checkboxes, stacked top to bottom by a
 * running offset, each bound by a lambda to one field of show_Config. Until loadSettings sets
 * c_config, the change handlers store nothing. While loadSettings copies the show's values in, the
 * wrappers are detached from the flash window, and they are attached again only at the end. The
 * skin and language lists are refilled from the show on each load, while the enum lists are filled
 * once from their types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FlashShow.ConfigParse;
using WeifenLuo.WinFormsUI.Docking;

namespace FlashShow {
    /// <summary>
    /// Edits the show's settings. Each control's own change handler writes its value into
    /// show_Config; the wrapper then calls flashWindow.autoReload(), which saves configure.xml and,
    /// with Auto Refresh on, reloads the preview.
    /// </summary>
    public class SettingsWindow : DockContent {
        private ComboBoxWrapper cbxSkin;
        private ComboBoxWrapper cbxLanguage;
        private ComboBoxWrapper cbxPlayMode;
        private ComboBoxWrapper cbxScreenMode;
        private ComboBoxWrapper cbxShowMode;
        private ComboBoxWrapper cbxToolbarMode;
        private ComboBoxWrapper cbxBGIcon;
        private CheckBoxWrapper chkLogoVisible;
        private CheckBoxWrapper chkThumbVisible;
        private CheckBoxWrapper chkShortcutSupport;
        private CheckBoxWrapper chkThumbListMouseSensor;
        private CheckBoxWrapper chkThumbListVisible;
        private CheckBoxWrapper chkColorPickerVisible;
        private CheckBoxWrapper chkSupportDownload;
        private CheckBoxWrapper chkPictureBorderVisible;
        private CheckBoxWrapper chkShowTips;

        private readonly FlashWindow _fw;
        private readonly MainForm _mf;
        /// <summary>
        /// Null until loadSettings ends, and null again while it runs; the handlers test it so that
        /// no value is stored outside a loaded show.
        /// </summary>
        private ConfigXML c_config;
        /// <summary>
        /// Vertical position for the next control: each combo row adds 27, each checkbox 22, and
        /// one 6-pixel gap separates the groups, so the seven rows end at 197 and the first
        /// checkbox sits at 203.
        /// </summary>
        private int _top = 8;

        public SettingsWindow(MainForm mainform, FlashWindow flashwindow) {
            _mf = mainform;
            _fw = flashwindow;
            InitializeComponent();
        }

        /// <summary>
        /// Row order follows call order, since each add call places its control at _top and then
        /// advances it.
        /// </summary>
        private void InitializeComponent() {
            SuspendLayout();
            cbxSkin = addComboBox("Skin:", new object[0], v => c_config.show_Config.DefaultSkin.value = (string) v);
            cbxLanguage = addComboBox("Language:", new object[0], v => c_config.show_Config.Language.value = (string) v);
            cbxPlayMode = addComboBox("Play mode:", Enum.GetValues(typeof(config_playModeParam)), v => c_config.show_Config.PlayMode.value = (config_playModeParam) v);
            cbxScreenMode = addComboBox("Screen mode:", Enum.GetValues(typeof(config_screenModeParam)), v => c_config.show_Config.ScreenMode.value = (config_screenModeParam) v);
            cbxShowMode = addComboBox("Show mode:", Enum.GetValues(typeof(config_showModeParam)), v => c_config.show_Config.ShowMode.value = (config_showModeParam) v);
            cbxToolbarMode = addComboBox("Toolbar mode:", Enum.GetValues(typeof(config_toolbarModeParam)), v => c_config.show_Config.ToolbarMode.value = (config_toolbarModeParam) v);
            cbxBGIcon = addComboBox("Background icon:", Enum.GetValues(typeof(config_bgIconStyleParam)), v => c_config.show_Config.BGIcon.value = (config_bgIconStyleParam) v);
            _top += 6;
            chkLogoVisible = addCheckBox("Show logo", v => c_config.show_Config.LogoVisible.value = v);
            chkThumbVisible = addCheckBox("Show thumbnails", v => c_config.show_Config.ThumbVisible.value = v);
            chkShortcutSupport = addCheckBox("Keyboard shortcuts", v => c_config.show_Config.ShortcutSupport.value = v);
            chkThumbListMouseSensor = addCheckBox("Thumbnail list follows the mouse", v => c_config.show_Config.ThumbListMouseSensor.value = v);
            chkThumbListVisible = addCheckBox("Show thumbnail list", v => c_config.show_Config.ThumbListVisible.value = v);
            chkColorPickerVisible = addCheckBox("Show color picker", v => c_config.show_Config.ColorPickerVisible.value = v);
            chkSupportDownload = addCheckBox("Allow download", v => c_config.show_Config.SupportDownload.value = v);
            chkPictureBorderVisible = addCheckBox("Show picture border", v => c_config.show_Config.PictureBorderVisible.value = v);
            chkShowTips = addCheckBox("Show tips", v => c_config.show_Config.ShowTips.value = v);
            //
            // SettingsWindow
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(220, 460);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            HideOnClose = true;
            Name = "SettingsWindow";
            TabText = "Settings";
            Text = "Settings";
            ResumeLayout(false);
        }

        /// <summary>
        /// A labelled drop-down list of values. Its change is stored only while a show is loaded,
        /// so that filling the list writes nothing.
        /// </summary>
        private ComboBoxWrapper addComboBox(string label, Array values, Action<object> store) {
            var text = new Label();
            text.AutoSize = true;
            text.Location = new Point(8, _top + 3);
            text.Text = label;
            var box = new ComboBoxWrapper();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Location = new Point(100, _top);
            box.Size = new Size(110, 21);
            // Items are boxed values, enum members for the mode lists; loadSettings later selects
            // one by passing a value of the same type, which matches by equality.
            foreach (object value in values)
                box.Items.Add(value);
            // Fires on selections made in code as well, such as those in loadSettings; the null
            // test skips a cleared selection, which the enum casts in the stores could not unbox.
            box.SelectedIndexChanged += (sender, e) => {
                if (c_config != null && box.SelectedItem != null) store(box.SelectedItem);
            };
            Controls.Add(text);
            Controls.Add(box);
            _top += 27;
            return box;
        }

        private CheckBoxWrapper addCheckBox(string label, Action<bool> store) {
            var box = new CheckBoxWrapper();
            box.AutoSize = true;
            box.Location = new Point(8, _top);
            box.Text = label;
            box.CheckedChanged += (sender, e) => {
                if (c_config != null) store(box.Checked);
            };
            Controls.Add(box);
            _top += 22;
            return box;
        }

        /// <summary>
        /// Fills the controls from the show's settings. The wrappers are detached meanwhile, so
        /// the fill neither saves nor reloads.
        /// </summary>
        internal void loadSettings(ConfigXML config) {
            // Cleared before any control is touched, so each change handler raised by the
            // assignments below stores nothing.
            c_config = null;
            attach(null);
            Config c = config.show_Config;
            fillList(cbxSkin, config.AvailableSkins, c.DefaultSkin.value);
            fillList(cbxLanguage, config.AvailableLanguages, c.Language.value);
            cbxPlayMode.SelectedItem = c.PlayMode.value;
            cbxScreenMode.SelectedItem = c.ScreenMode.value;
            cbxShowMode.SelectedItem = c.ShowMode.value;
            cbxToolbarMode.SelectedItem = c.ToolbarMode.value;
            cbxBGIcon.SelectedItem = c.BGIcon.value;
            chkLogoVisible.Checked = c.LogoVisible.value;
            chkThumbVisible.Checked = c.ThumbVisible.value;
            chkShortcutSupport.Checked = c.ShortcutSupport.value;
            chkThumbListMouseSensor.Checked = c.ThumbListMouseSensor.value;
            chkThumbListVisible.Checked = c.ThumbListVisible.value;
            chkColorPickerVisible.Checked = c.ColorPickerVisible.value;
            chkSupportDownload.Checked = c.SupportDownload.value;
            chkPictureBorderVisible.Checked = c.PictureBorderVisible.value;
            chkShowTips.Checked = c.ShowTips.value;
            // Restored only after every control shows the new show's values, so the first change
            // that is kept is the user's own.
            c_config = config;
            attach(_fw);
        }

        /// <summary>
        /// Rebuilds a list from a possibly null array, then selects selected; after Clear nothing
        /// is selected, so a null value or one missing from values leaves the box blank.
        /// </summary>
        private static void fillList(ComboBox box, string[] values, string selected) {
            box.Items.Clear();
            if (values != null)
                box.Items.AddRange(values);
            box.SelectedItem = selected;
        }

        /// <summary>
        /// Hands flashWindow to every wrapper among the direct child controls and skips the labels;
        /// passing null detaches them all.
        /// </summary>
        private void attach(FlashWindow flashWindow) {
            foreach (Control control in Controls) {
                if (control is ComboBoxWrapper)
                    ((ComboBoxWrapper) control).flashWindow = flashWindow;
                else if (control is CheckBoxWrapper)
                    ((CheckBoxWrapper) control).flashWindow = flashWindow;
            }
        }

        /// <summary>
        /// With HideOnClose set, closing the panel only hides it, so closing ends up here too, and
        /// the main form is told on each show and each hide.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            base.OnVisibleChanged(e);
            if (_mf != null) _mf.synStateMenuButton();
        }
    }
}
