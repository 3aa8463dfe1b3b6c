/*
 * Builds three tabs of colour choices: 24 fixed swatches, plus two lists of the colour names that
 * Color and SystemColors declare, read by reflection. Every choice goes through Pick, which sets
 * Color so the label shows it and then closes the form. Losing focus closes the form too and
 * leaves Color as the owner set it. Because StartPosition is Manual, the owner places the form
 * itself.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace C1.Design
{
    /// <summary>
    /// Drop-down colour picker shown under a colour control: a palette ("Custom") and the named
    /// web and system colours. Choosing a colour, or leaving the form, closes it; the owner reads
    /// Color in its FormClosed handler.
    /// </summary>
    internal class ColorPickerForm : Form
    {
        private static readonly Color[] _palette = new Color[]
        {
            Color.White, Color.Silver, Color.Gray, Color.Black, Color.Red, Color.Maroon, Color.Yellow, Color.Olive,
            Color.Lime, Color.Green, Color.Aqua, Color.Teal, Color.Blue, Color.Navy, Color.Fuchsia, Color.Purple,
            Color.Orange, Color.Brown, Color.Pink, Color.LightBlue, Color.LightGreen, Color.LightYellow, Color.Transparent, Color.Gainsboro
        };

        private Color _color = Color.Empty;
        private readonly Label _selected = new Label();

        public ColorPickerForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = string.Empty;
            ControlBox = false;
            Height = 220;

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            TabPage custom = new TabPage("Custom");
            FlowLayoutPanel swatches = new FlowLayoutPanel();
            swatches.Dock = DockStyle.Fill;
            foreach (Color c in _palette)
            {
                Panel swatch = new Panel();
                swatch.Size = new Size(18, 18);
                swatch.BackColor = c;
                swatch.BorderStyle = BorderStyle.FixedSingle;
                // The colour is kept in Tag so that the single shared click handler can tell which
                // swatch was clicked.
                swatch.Tag = c;
                swatch.Click += delegate(object sender, EventArgs e) { Pick((Color)((Control)sender).Tag); };
                swatches.Controls.Add(swatch);
            }
            custom.Controls.Add(swatches);
            tabs.TabPages.Add(custom);
            tabs.TabPages.Add(ListPage("Web", typeof(Color)));
            tabs.TabPages.Add(ListPage("System", typeof(SystemColors)));

            _selected.Dock = DockStyle.Bottom;
            _selected.Text = "Selected color:";
            // The filled tab control is added before the bottom-docked label because docking is
            // laid out from the last added control back. The label therefore claims the bottom
            // strip first, and the tabs fill what remains.
            Controls.Add(tabs);
            Controls.Add(_selected);
        }

        /// <summary>
        /// The colour picked, or the one the owner set before showing the form.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                // An empty colour leaves only the label's prefix; otherwise the colour's name
                // follows, e.g. "Selected color: Red".
                _selected.Text = "Selected color: " + (value.IsEmpty ? string.Empty : value.Name);
            }
        }

        // A list of the named colours a type declares as static properties.
        private TabPage ListPage(string title, Type colors)
        {
            TabPage page = new TabPage(title);
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            foreach (PropertyInfo pi in colors.GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                // Only static properties of type Color are listed, by their names.
                if (pi.PropertyType == typeof(Color))
                {
                    list.Items.Add(pi.Name);
                }
            }
            list.Click += delegate(object sender, EventArgs e)
            {
                if (list.SelectedItem != null)
                {
                    // Color.FromName turns the listed name back into a colour, for system names as
                    // well as web ones.
                    Pick(Color.FromName((string)list.SelectedItem));
                }
            };
            page.Controls.Add(list);
            return page;
        }

        private void Pick(Color color)
        {
            Color = color;
            Close();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Clicking outside the form deactivates it, which closes it without changing Color.
            Close();
        }
    }
}
