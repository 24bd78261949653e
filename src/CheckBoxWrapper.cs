/*
 * Check box that calls autoReload on an attached window, when one is set, each time its checked
 * state changes.
 */
using System;
using System.Windows.Forms;

namespace FlashShow
{
	class CheckBoxWrapper:CheckBox
	{
		public FlashWindow flashWindow;
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged (e);
			if(flashWindow!=null)
			{
				flashWindow.autoReload();
			}
		}
	}
}
