// Stand-in for VS2005Theme of the DockPanelSuite.ThemeVS2005 package, which is not served here.
// DockPanelSuite 3.x refuses DockContent.Show until DockPanel.Theme is set. This theme hands on the
// library's own plain factories (its internal DefaultTheme) and an auto-hide strip that keeps no
// room: under Mono the library's full-size strip paints over the left and right panels.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            var plain = (ThemeBase)Activator.CreateInstance(
                typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            foreach (var property in typeof(DockPanelExtender).GetProperties())
                property.SetValue(Extender, property.GetValue(plain.Extender, null), null);
            Extender.AutoHideStripFactory = new EmptyAutoHideStripFactory();
        }

        private class EmptyAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new EmptyAutoHideStrip(panel);
            }
        }

        private class EmptyAutoHideStrip : AutoHideStripBase
        {
            public EmptyAutoHideStrip(DockPanel panel) : base(panel) { }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }

            protected override int MeasureHeight()
            {
                return 0;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }
        }
    }
}
