/*
 * A panel that imitates the user's Windows desktop as the backdrop for previewing the help windows
 * of a D2HTarget. It reads the wallpaper and its layout from the current user's Control
 * Panel\Desktop registry key, and shows a screenshot of the taskbar in a nested panel. Each
 * D2HWindow maps to one D2HWindowPreviewForm child. On resize, the forms and the taskbar are
 * scaled by the ratio of the pane's size to the primary screen's size. Setting Target previews
 * every form for four help formats and hides them otherwise. For Manual, Help20 and Help3 it shows
 * an information label in place of the taskbar. The taskbar is added to the pane only in
 * InitialzeAppearance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HWindowsPreviewPane : Panel
    {
        private const string DesktopKey = @"Control Panel\Desktop";
        private const string WallpaperValueKey = "Wallpaper";
        private const string TileWallpaperValueKey = "TileWallpaper";
        private const string WallpaperStyleValueKey = "WallpaperStyle";
        private Label _infoText;
        private Label _infoImage;
        private D2HTarget _target;
        private TaskbarPreview _taskbar;
        private Dictionary<D2HWindow, D2HWindowPreviewForm> _forms;

        public D2HWindowsPreviewPane()
        {
            _forms = new Dictionary<D2HWindow, D2HWindowPreviewForm>();
            _taskbar = new TaskbarPreview();

            // The information icon label is docked left, as wide as the icon plus 10 pixels, and
            // stays hidden until UpdatePreview finds info text.
            _infoImage = new Label();
            _infoImage.Visible = false;
            _infoImage.Dock = DockStyle.Left;
            _infoImage.BackColor = SystemColors.Control;
            _infoImage.Image = SystemIcons.Information.ToBitmap();
            _infoImage.ImageAlign = ContentAlignment.MiddleCenter;
            _infoImage.ClientSize = new Size(SystemIcons.Information.Width + 10, 0);
            Controls.Add(_infoImage);

            _infoText = new Label();
            _infoText.Visible = false;
            _infoText.Dock = DockStyle.Fill;
            _infoText.BackColor = SystemColors.Control;
            _infoText.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(_infoText);
        }

        public void InitialzeAppearance()
        {
            // add taskbar
            Controls.Add(_taskbar);
            // The taskbar must take its screenshot before ScaleSize runs, because ScaleSize
            // multiplies the stored size, and that size is empty until then.
            _taskbar.InitializeAppearance();
            _taskbar.ScaleSize(GetScaleFactor());

            // update pane appearance to match windows
            BackColor = SystemColors.Desktop;
            // The Desktop color shows through when no wallpaper image could be loaded and the
            // image is null.
            BackgroundImage = GetWallpaperImage();
            BackgroundImageLayout = GetWallpaperLayout();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HTarget Target
        {
            get { return _target; }
            set { _target = value; UpdatePreview(); }
        }

        public void AddPreview(D2HWindowPreviewForm form)
        {
            Controls.Add(form);

            // Dictionary.Add throws if a form is already registered for the same window.
            _forms.Add(form.Window, form);
            form.Rescale(GetScaleFactor());
        }

        public void DeletePreview(D2HWindow window)
        {
            D2HWindowPreviewForm form = GetPreviewForm(window);
            if (form == null)
                return;

            // The map entry is removed before the form is closed and disposed, so later lookups no
            // longer find the disposed form.
            _forms.Remove(window);
            form.Close();
            form.Dispose();
        }

        public void ShowPreview(D2HWindow window)
        {
            // Nothing happens unless the target type supports preview and the window has a
            // registered form.
            if (!CanPreview)
                return;

            D2HWindowPreviewForm form = GetPreviewForm(window);
            if (form == null)
                return;

            // Setting CanPreview lets ActivatePreview activate this form later.
            form.CanPreview = true;
            form.Preview(_target);
        }

        public void HidePreview(D2HWindow window)
        {
            D2HWindowPreviewForm form = GetPreviewForm(window);
            if (form == null)
                return;

            form.CanPreview = false;
            form.Hide();
        }

        public void ActivatePreview(D2HWindow window)
        {
            // The icon is cleared on all forms first, so at most the activated form can show one.
            foreach (D2HWindowPreviewForm f in _forms.Values)
                f.ShowIcon = false;

            D2HWindowPreviewForm activeForm = GetPreviewForm(window);
            if (activeForm != null && activeForm.CanPreview)
                activeForm.SetActive();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // For example, a 960x540 pane on a 1920x1080 screen gives a factor of 0.5 by 0.5.
            SizeF factor = GetScaleFactor();
            foreach (D2HWindowPreviewForm f in _forms.Values)
                f.Rescale(factor);

            _taskbar.ScaleSize(factor);
        }

        private void UpdatePreview()
        {
            if (CanPreview)
            {
                foreach (D2HWindowPreviewForm f in _forms.Values)
                    f.Preview(_target);
            }
            else
            {
                foreach (D2HWindowPreviewForm f in _forms.Values)
                    f.Hide();
            }

            _infoText.Text = GetInfoText();

            // A non-empty info message shows the icon and text labels and hides the taskbar. An
            // empty message does the reverse.
            bool showInfo = (_infoText.Text != String.Empty);
            _infoText.Visible = showInfo;
            _infoImage.Visible = showInfo;
            _taskbar.Visible = !showInfo;
        }

        private bool CanPreview
        {
            get
            {
                if (_target == null)
                    return false;

                // Only WinHelp, NetHelp, HtmlHelp and JavaHelp can be previewed. Every other type
                // hides the preview forms.
                switch (_target.Type)
                {
                    case TargetType.WinHelp:
                    case TargetType.NetHelp:
                    case TargetType.HtmlHelp:
                    case TargetType.JavaHelp:
                        return true;

                    default:
                        return false;
                }
            }
        }

        private D2HWindowPreviewForm GetPreviewForm(D2HWindow window)
        {
            D2HWindowPreviewForm form = null;
            if (window != null && _forms.ContainsKey(window))
                form = _forms[window];

            return form;
        }

        private string GetInfoText()
        {
            string info = String.Empty;

            if (_target != null)
            {
                switch (_target.Type)
                {
                    case TargetType.Manual:
                        info = Properties.Resources.sPreviewManual;
                        break;

                    case TargetType.Help20:
                        info = Properties.Resources.sPreviewHelp20;
                        break;

                    case TargetType.Help3:
                        info = Properties.Resources.sPreviewHelp3;
                        break;

                    default: 
                        info = String.Empty;
                        break;
                }
            }

            return info;
        }

        private SizeF GetScaleFactor()
        {
            Size sz = Screen.PrimaryScreen.Bounds.Size;

            // Float division keeps fractions, so a pane smaller than the screen gives factors
            // below 1.
            float w = (float)ClientSize.Width / (float)sz.Width;
            float h = (float)ClientSize.Height / (float)sz.Height;

            return new SizeF(w, h);
        }

        private static ImageLayout GetWallpaperLayout()
        {
            // Stretch applies whenever the style is not 1. This includes the defaults used when
            // the values are missing: tile 0 and style 2.
            ImageLayout layout = ImageLayout.Stretch;

            int wallpaperStyle, tileWallpaper;
            // CreateSubKey opens the key, or creates it when it does not exist.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DesktopKey))
            {
                // Convert.ToInt32 also accepts the values when the registry stores them as
                // strings.
                tileWallpaper = Convert.ToInt32(key.GetValue(TileWallpaperValueKey, 0));
                wallpaperStyle = Convert.ToInt32(key.GetValue(WallpaperStyleValueKey, 2));
            }

            // A style of 1 without tiling gives Center, and a style of 1 with tiling gives Tile.
            if (wallpaperStyle == 1 && tileWallpaper == 0)
                layout = ImageLayout.Center;

            else if (wallpaperStyle == 1 && tileWallpaper == 1)
                layout = ImageLayout.Tile;

            return layout;
        }

        private static Image GetWallpaperImage()
        {
            Image wallpaperImage = null;
            string wallpaper;

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DesktopKey))
                wallpaper = (string)key.GetValue(WallpaperValueKey, String.Empty);

            // An empty path or a missing file leaves the image null.
            if (!String.IsNullOrEmpty(wallpaper) && File.Exists(wallpaper))
            {
                try
                {
                    // Image.FromFile throws OutOfMemoryException when the file format is not
                    // recognised. It is caught here, so the wallpaper stays null.
                    wallpaperImage = Image.FromFile(wallpaper);
                }
                catch (OutOfMemoryException)
                {
                    // file is not an image
                }
            }

            return wallpaperImage;
        }

        private class TaskbarPreview : Panel
        {
            /// <summary>
            /// Holds the unscaled screenshot size. It stays Size.Empty when there is no taskbar, so
            /// ScaleSize then yields 0x0.
            /// </summary>
            private Size _size = Size.Empty;

            public TaskbarPreview()
            {
            }

            public void InitializeAppearance()
            {
                if (!HasTaskbar())
                {
                    Size = _size;
                    return;
                }

                Image taskbar = GetTaskbarImage();
                
                _size = taskbar.Size;
                Size = _size;

                Dock = GetTaskbarDock();
                BackgroundImage = taskbar;
                BackgroundImageLayout = ImageLayout.Stretch;
            }

            public void ScaleSize(SizeF factor)
            {
                // Scaling always starts from the stored unscaled size, so repeated resizes do not
                // build up errors.
                Size sz = new Size(_size.Width, _size.Height);

                // For example, a 1920x40 taskbar at a factor of 0.5 becomes 960x20.
                sz.Width = Convert.ToInt32(sz.Width * factor.Width);
                sz.Height = Convert.ToInt32(sz.Height * factor.Height);

                Size = sz;
            }

            private static bool HasTaskbar()
            {
                Screen primary = Screen.PrimaryScreen;
                // A taskbar is assumed whenever the primary screen's working area differs from its
                // full bounds.
                return !primary.Bounds.Equals(primary.WorkingArea);
            }

            private static Image GetTaskbarImage()
            {
                Rectangle bounds = GetTaskbarBounds();

                Bitmap taskbar = new Bitmap(bounds.Width, bounds.Height);
                // The taskbar pixels are copied from the live screen, so the image is whatever is
                // on screen at that moment.
                using (Graphics gfx = Graphics.FromImage(taskbar))
                    gfx.CopyFromScreen(bounds.Location, Point.Empty, taskbar.Size);

                return taskbar;
            }

            private static DockStyle GetTaskbarDock()
            {
                Rectangle bounds = Screen.PrimaryScreen.Bounds;
                Rectangle area = Screen.PrimaryScreen.WorkingArea;

                // The edges are tested in the order left, top, right. For example, bounds of
                // 0,0,1920,1080 with a working area of 0,0,1920,1040 fall through to Bottom.
                if (bounds.Left != area.Left)
                    return DockStyle.Left;

                if (bounds.Top != area.Top)
                    return DockStyle.Top;

                if (bounds.Right != area.Right)
                    return DockStyle.Right;

                return DockStyle.Bottom;
            }

            private static Rectangle GetTaskbarBounds()
            {
                Region reg = new Region(Screen.PrimaryScreen.Bounds);
                // Whatever remains after the working area is cut out of the screen bounds is taken
                // as the taskbar.
                reg.Exclude(Screen.PrimaryScreen.WorkingArea);

                // The region's bounds are measured against a Graphics for the whole screen and
                // rounded to whole pixels.
                RectangleF bounds = reg.GetBounds(Graphics.FromHwnd(IntPtr.Zero));
                reg.Dispose();

                return Rectangle.Round(bounds);
            }
        }
    }
}
