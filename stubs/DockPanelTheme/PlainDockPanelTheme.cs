// Stand-in for a DockPanelSuite theme package (ThemeVS2005/VS2015...), which are not served here.
// DockPanelSuite 3.1.1 ships only an internal default theme that DockPanel refuses to show with;
// this plain theme takes that theme's skin, palette, services and factories as they are.
using System;
using System.Reflection;
using WeifenLuo.WinFormsUI.Docking;

namespace Stubs
{
    public class PlainDockPanelTheme : ThemeBase
    {
        public PlainDockPanelTheme()
        {
            ThemeBase d = (ThemeBase)Activator.CreateInstance(typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            Skin = d.Skin;
            ColorPalette = d.ColorPalette;
            ImageService = d.ImageService;
            PaintingService = d.PaintingService;
            foreach (PropertyInfo p in typeof(DockPanelExtender).GetProperties())
            {
                if (p.CanWrite) p.SetValue(Extender, p.GetValue(d.Extender, null), null);
            }
        }
    }
}
