/*
 * Combo box that reloads an attached FlashWindow whenever its selection changes.
 */
using System;
using System.Windows.Forms;

namespace FlashShow
{
    class ComboBoxWrapper : ComboBox
    {
        public FlashWindow flashWindow = null;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The base call raises SelectedIndexChanged for subscribers before the reload runs.
            base.OnSelectedIndexChanged(e);

            if (flashWindow != null)
            {
                flashWindow.autoReload();
            }
        }
    }
}
