/*
 * Flash control subclass that passes every right-button-down message on as right-button-up before
 * base handling.
 */
using System.Windows.Forms;
using AxShockwaveFlashObjects;

namespace FlashShow
{
    internal class FlashWrapper : AxShockwaveFlash
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0204) //WM_RBUTTONDOWN
                m.Msg = 0x0205;  //WM_RBUTTONUP
            base.WndProc(ref m);
        }
    }
}
