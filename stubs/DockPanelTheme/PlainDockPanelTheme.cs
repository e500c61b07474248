// Stand-in for a DockPanelSuite theme package (ThemeVS2005/VS2015...), which are not served here.
// DockPanelSuite 3.1.1 ships only an internal default theme that DockPanel refuses to show with;
// this plain theme takes that theme's skin, palette, services and factories as they are, but for
// the pane caption and strip, which the default theme leaves 0 high: here each pane has a title bar
// with its active window's title and a close button that closes that window as a real theme's does
// (DockPane.CloseActiveContent). Tool window panes show it as their caption, document panes (which
// DockPanelSuite gives no caption) as their strip; no tabs are drawn.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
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
            Extender.DockPaneCaptionFactory = new PlainTitleBarFactory();
            Extender.DockPaneStripFactory = new PlainTitleBarFactory();
        }

        private class PlainTitleBarFactory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new PlainDockPaneCaption(pane);
            }

            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new PlainDocumentStrip(pane);
            }
        }

        /// <summary>
        /// Makes a caption or strip the title bar of its pane: the active window's title and a close button.
        /// </summary>
        private static void MakeTitleBar(Control bar, DockPane pane)
        {
            bar.BackColor = SystemColors.ActiveCaption;
            bar.ForeColor = SystemColors.ActiveCaptionText;
            Button closeButton = new Button();
            closeButton.Text = "x";
            closeButton.Dock = DockStyle.Right;
            closeButton.Width = 22;
            closeButton.BackColor = SystemColors.Control;
            closeButton.ForeColor = SystemColors.ControlText;
            closeButton.TabStop = false;
            closeButton.Click += delegate { pane.CloseActiveContent(); };
            bar.Controls.Add(closeButton);
            bar.Paint += delegate(object sender, PaintEventArgs e)
            {
                if (pane.ActiveContent != null)
                {
                    TextRenderer.DrawText(e.Graphics, pane.ActiveContent.DockHandler.TabText, bar.Font,
                        new Rectangle(4, 0, bar.Width - closeButton.Width - 4, bar.Height), bar.ForeColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            };
        }

        /// <summary>
        /// The caption of a tool window pane.
        /// </summary>
        private class PlainDockPaneCaption : DockPaneCaptionBase
        {
            public PlainDockPaneCaption(DockPane pane) : base(pane)
            {
                MakeTitleBar(this, pane);
            }

            // Under Mono a button lower than about 24 pixels draws no text.
            protected override int MeasureHeight()
            {
                return Font.Height + 12;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Document panes have no caption in DockPanelSuite; their strip is the same title bar
        /// (no tabs). Tool window panes keep the default theme's empty strip.
        /// </summary>
        private class PlainDocumentStrip : DockPaneStripBase
        {
            public PlainDocumentStrip(DockPane pane) : base(pane)
            {
                MakeTitleBar(this, pane);
            }

            protected override int MeasureHeight()
            {
                return Appearance == DockPane.AppearanceStyle.Document ? Font.Height + 12 : 0;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override int HitTest(Point point)
            {
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                return new GraphicsPath();
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }
        }
    }
}
