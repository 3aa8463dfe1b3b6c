/*
 * Binds WinForms labels, buttons, picture boxes and text boxes on an EditDialog into editors for
 * theme fonts and images. FontPreviewer keeps a font as an invariant string in the caption's Tag
 * and a color as an HTML string in the chooser's Tag. It draws a sample only while the chooser has
 * focus. ImagePanel holds ImagePreviewers in a SortedList and pushes the enable state and the
 * repeat mode chosen in its combo box down to each one. ImagePreviewer resolves its text box path
 * against the theme's images folder, then tiles or shrinks the picture into the picture box and
 * writes a status suffix to its caption; a file picked outside that folder must first be copied
 * into it.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	class FontPreviewer
	{
		/// <summary>
		/// The chooser must already sit on an EditDialog, or the cast of FindForm() fails.
		/// Double-clicking the caption and clicking the chooser both run ChooseFont, so they do the
		/// same thing.
		/// </summary>
		public FontPreviewer(Label caption, Button chooser, Label viewer,
			ToolTip info)
		{
			_info = info;
			_viewer = viewer;
			_caption = caption;
			_chooser = chooser;

			_form = (EditDialog)_chooser.FindForm();

			_caption.MouseHover += new EventHandler(SetToolTip);
			_caption.DoubleClick += new EventHandler(ChooseFont);
			_caption.MouseDown += new MouseEventHandler(ActivateChooser);

			_chooser.Click += new EventHandler(ChooseFont);
			_chooser.Enter += new EventHandler(HighlightCaption);
			_chooser.Leave += new EventHandler(UnhighlightCaption);
		}

		/// <summary>
		/// Setting it re-applies the current Enabled value, so false disables both controls at
		/// once. Setting it back to true does not turn on controls that are already disabled,
		/// because Enabled reads the chooser's state.
		/// </summary>
		public bool CanEnable			// can this font be chosen?
		{
			get {return _canEnable;}
			set {_canEnable = value; Enabled = Enabled;}
		}
		private bool _canEnable = true;

		/// <summary>
		/// A true value is lowered to false while CanEnable is false; the getter reports the
		/// chooser's state.
		/// </summary>
		public bool Enabled
		{
			get {return _chooser.Enabled;}
			set {if (value) value = _canEnable;
				_caption.Enabled = value;
				_chooser.Enabled = value;
			}
		}

		/// <summary>
		/// Pressing the mouse on the caption moves focus to the chooser, whose Enter handler then
		/// highlights the caption and draws the preview.
		/// </summary>
		private void ActivateChooser(object sender, MouseEventArgs e)
		{
			_chooser.Select();
		}

		/// <summary>
		/// Used for both caption hover and the viewer; sender is the control that gets the tip,
		/// whose text is the font's invariant string followed by the color name.
		/// </summary>
		private void SetToolTip(object sender, EventArgs e)
		{
			Control item = (Control)sender;
			FontConverter fc = new CultureIndependentFontConverter();
			string res = fc.ConvertToInvariantString(Font);
			_info.SetToolTip(item, string.Format("{0}, color={1}", res, Color.Name));
		}

		/// <summary>
		/// The highlight colors double as state: Preview checks the caption's BackColor to decide
		/// whether to draw anything.
		/// </summary>
		private void HighlightCaption(object sender, EventArgs e)
		{
			_caption.BackColor = SystemColors.Highlight;
			_caption.ForeColor = SystemColors.HighlightText;
			Preview();
		}

		private void UnhighlightCaption(object sender, EventArgs e)
		{
			_caption.BackColor = SystemColors.Control;
			_caption.ForeColor = SystemColors.ControlText;
			Preview();
		}

		/// <summary>
		/// Cancelling the dialog leaves font and color as they were. On OK the font setter also
		/// hands the caption to the form's SaveCurrencyData before the preview is redrawn.
		/// </summary>
		private void ChooseFont(object sender, EventArgs e)
		{
			C1.Design.FontDialog cd = new C1.Design.FontDialog();
			cd.Font = Font;
			cd.ShowColor = true;
			cd.Color = Color;
			if (cd.ShowDialog() != DialogResult.OK)	return;
			Font = cd.Font;
			Color = cd.Color;
			Preview();
		}

		/// <summary>
		/// A null or empty Tag reads as black, so an unset chooser still yields a color; the setter
		/// stores the HTML form that FromHtml reads back.
		/// </summary>
		private Color Color
		{
			get 
			{
				string col = _chooser.Tag as string;
				if (col == null || col.Length == 0)
					return Color.Black;
				else
					return ColorTranslator.FromHtml(col);
			}
			set
			{
				_chooser.Tag = ColorTranslator.ToHtml(value);
			}
		}

		/// <summary>
		/// Round-trips through the caption's Tag as an invariant font string, so the Tag must
		/// already hold a string the converter can parse before the getter is used. Each set passes
		/// the caption to the form's SaveCurrencyData.
		/// </summary>
		private Font Font
		{
			get 
			{
				string col = (string)_caption.Tag;
				FontConverter fc = new CultureIndependentFontConverter();
				return (Font)fc.ConvertFromInvariantString(col);
			}
			set
			{
				FontConverter fc = new CultureIndependentFontConverter();
				_caption.Tag = fc.ConvertToInvariantString(value);
				_form.SaveCurrencyData(_caption);
			}
		}

		/// <summary>
		/// Always clears the sample and its tooltip first, so leaving the chooser blanks the
		/// viewer. Only a highlighted caption gets font, color and caption text copied in, with
		/// '&amp;' mnemonic markers removed: '&amp;Heading' shows as 'Heading'.
		/// </summary>
		private void Preview()
		{
			_viewer.Text = string.Empty;
			_info.SetToolTip(_viewer, string.Empty);
			if (_caption.BackColor != SystemColors.Highlight) return;
			_viewer.Font = Font;
			_viewer.ForeColor = Color;
			_viewer.Text = _caption.Text.Replace("&", string.Empty);
			SetToolTip(_viewer, null);
		}

		private ToolTip _info;
		// references to controls:
		private Label _viewer;			// font face preview
		private Label _caption;			// hover to see font information, faint touching to activate, dbl-click to edit
		private Button _chooser;		// click or press 'enter' to choose font
		private EditDialog _form;
	}

	/// <summary>Manage image previewers which work together like in a panel.
	/// </summary>
	class ImagePanel
	{
		/// <summary>
		/// Panel without check box or repeat combo box, so Enabled depends only on the header.
		/// </summary>
		public ImagePanel(Label header)
		{
			Initialize(header, null, null, null);
		}

		public ImagePanel(Label header, CheckBox checker,
			ComboBox repeater, Label repeaterCaption)
		{
			Initialize(header, checker, repeater, repeaterCaption);
		}


		/// <summary>
		/// Handlers are attached only for the optional controls that were supplied.
		/// </summary>
		private void Initialize(Label header, CheckBox checker,
			ComboBox repeater, Label repeaterCaption)
		{
			_header = header;
			_checker = checker;
			_repeater = repeater;
			_repeaterCaption = repeaterCaption;
			// A SortedList needs keys that are comparable with each other and unique; a duplicate
			// key makes Add throw.
			_previewers = new SortedList();

			if (_checker != null)
				_checker.CheckedChanged += new EventHandler(ChangeCheck);
			if (_repeater != null)
				_repeater.SelectedIndexChanged += new EventHandler(_repeater_SelectedIndexChanged);
		}

		/// <summary>
		/// Setting it drives the header and check box directly, then the previewers through Enable,
		/// where the check box state can still hold them off.
		/// </summary>
		public bool Enabled
		{
			get {return _header.Enabled;}
			set
			{
				_header.Enabled = value;
				if (_checker != null)
					_checker.Enabled = value;
				Enable(value);
			}
		}

		public ImagePreviewer this[object key]
		{
			get {return GetPreviewer(key);}
		}


		/// <summary>
		/// Returns null for a key never added, rather than throwing.
		/// </summary>
		public ImagePreviewer GetPreviewer(object key)
		{
			if (_previewers.ContainsKey(key))
				return (ImagePreviewer)_previewers[key];
			else
				return null;
		}

		public void Add(object key, Label caption, PictureBox viewer, TextBox url, Button browser)
		{
			ImagePreviewer pre = new ImagePreviewer(caption, viewer, url, browser);
			_previewers.Add(key, pre);
		}

		public void Add(object key, Label caption, PictureBox viewer, TextBox url, Button browser, bool ShowRepeat)
		{
			ImagePreviewer pre = new ImagePreviewer(caption, viewer, url, browser, ShowRepeat);
			_previewers.Add(key, pre);
		}

		/// <summary>
		/// Reaches only previewers already added, so call it after the Add calls.
		/// </summary>
		public void SetInitialSubDirectory(string directoryName)
		{
			foreach(ImagePreviewer pre in _previewers.Values)
			{
				pre.InitialSubDirectory = directoryName;
			}
		}


		private void ChangeCheck(object sender, EventArgs e)
		{
			Enable(_checker.Checked);
		}

		/// <summary>
		/// A true bool in the combo box's Tag marks body images; for them the mode becomes the
		/// empty string, which ImagePreviewer treats as gradient mode. Otherwise the selected value
		/// is lower-cased, e.g. 'Repeat-X' becomes 'repeat-x', to match the repeat cases. Each
		/// previewer redraws when its Repeat is set.
		/// </summary>
		private void _repeater_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_repeater.SelectedValue != null)
			{
				bool isBodyImage = false;
				if (_repeater.Tag != null)
					isBodyImage = (bool)_repeater.Tag;

				string IsRepeat = "";

				if (!isBodyImage)
					IsRepeat = _repeater.SelectedValue.ToString().ToLower();

				IList list = _previewers.GetValueList();
				for (int i = 0; i < list.Count; i++)
				{
					((ImagePreviewer)list[i]).Repeat = IsRepeat;
				}
			}

		}


		/// <summary>
		/// With a check box present, a true state survives only if the box is both checked and
		/// enabled, while a false state always passes through. So unchecking it disables the combo
		/// box, its caption and every previewer.
		/// </summary>
		private void Enable(bool state)
		{
			if (_checker != null)
				if (state) state = _checker.Checked && _checker.Enabled;
			if (_repeater != null)
				_repeater.Enabled = state;
			if (_repeaterCaption != null)
				_repeaterCaption.Enabled = state;
			foreach (ImagePreviewer pre in _previewers.Values)
				pre.Enabled = state;
		}

		private Label _header;			// enable/disable all previewers
		private CheckBox _checker;		// optionally, enable/disable all previewers
		private ComboBox _repeater;		// only used in body images for now.
		private Label _repeaterCaption;
		private SortedList _previewers;
	}



	class ImagePreviewer
	{
		public ImagePreviewer(Label caption, PictureBox viewer, TextBox url, Button browser)
		{
			Initialize(caption, viewer, url, browser, false);
		}

		public ImagePreviewer(Label caption, PictureBox viewer, TextBox url, Button browser, bool ShowRepeat)
		{
			Initialize(caption, viewer, url, browser, ShowRepeat);
		}

		/// <summary>
		/// The text box must already sit on an EditDialog whose Theme supplies the images folder.
		/// The caption's own text is kept in its Tag so status suffixes can be added and dropped.
		/// The viewer's first bounds are kept in its Tag as the box that pictures are fitted into.
		/// </summary>
		private void Initialize(Label caption, PictureBox viewer, TextBox url, Button browser, bool ShowRepeat)
		{
			_url = url;
			_viewer = viewer;
			_caption = caption;
			_browser = browser;
			_initialSubDirectory = string.Empty;

			_form = (EditDialog)url.FindForm();
			_imagesFolder = _form.Theme.RootImagesFolder;
			_repeat = "no-repeat";
			_showRepeat = ShowRepeat;
			
			_caption.Tag = _caption.Text;
			_viewer.Tag = new Rectangle(_viewer.Location, _viewer.Size);

			// While the text box has focus the form's AcceptButton is cleared, so Enter reaches
			// the KeyDown handler and opens the picture chooser instead of pressing the default
			// button.
			_url.Leave += new EventHandler(EnableAccept);
			_url.Enter += new EventHandler(DisableAccept);
			_url.KeyDown += new KeyEventHandler(ChoosePicture);
			_url.TextChanged += new EventHandler(ViewPicture);
			// Enabling or disabling the text box reloads the preview; a disabled box shows no
			// picture.
			_url.EnabledChanged += new EventHandler(ViewPicture);

			_viewer.Click += new EventHandler(SelectUrl);
			_caption.Click += new EventHandler(SelectUrl);
			_browser.Click += new EventHandler(ChoosePicture);
		}



		/// <summary>
		/// Like the font previewer, setting it re-applies Enabled, so false switches the controls
		/// off at once but true leaves already-disabled controls off.
		/// </summary>
		public bool CanEnable			// can be enable when previewer theme is related to body theme
		{
			get {return _canEnable;}
			set {_canEnable = value; Enabled = Enabled;}
		}
		private bool _canEnable = true;

		public bool Enabled
		{
			get {return _url.Enabled;}
			set
			{
				if (value) value = _canEnable;
				_url.Enabled = value;
				_viewer.Visible = value;
				_caption.Enabled = value;
				_browser.Enabled = value;
			}
		}
		
		public string InitialSubDirectory
		{
			set {_initialSubDirectory = value;}
		}

		/// <summary>
		/// Setting it redraws at once. With repeats shown, AdjustImageToRepeat knows no-repeat,
		/// repeat-x, repeat-y and repeat; any other value, the empty string included, falls to the
		/// gradient case.
		/// </summary>
		public string Repeat
		{
			get {return _repeat;}
			set
			{
				_repeat = value;
				UpdateView();
			}
		}


		private void SelectUrl(object sender, EventArgs e)
		{
			_url.Select();
		}

		private void EnableAccept(object sender, EventArgs e)
		{
			_form.AcceptButton = _form.DefaultButton;
		}

		private void DisableAccept(object sender, EventArgs e)
		{
			_form.AcceptButton = null;
		}

		private void ChoosePicture(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				ChoosePicture(sender, new EventArgs());
		}
		
		/// <summary>
		/// Both steps return null when the user cancels, which leaves the text box unchanged. On
		/// success the text box gets a path relative to the images folder and is passed to the
		/// form's SaveCurrencyData.
		/// </summary>
		private void ChoosePicture(object sender, EventArgs e)
		{
			// 1. Open file (choose resource)
			string sourceFile = GetSourcePicturePath();
			if (sourceFile == null)
				return;

			// 2. Save picture to [images folder] & retrieve relative path
			sourceFile = SavePictureInImages(sourceFile);
			if (sourceFile == null)
				return;

			_url.Text = sourceFile;
			_form.SaveCurrencyData(_url);
		}
		
		private void ViewPicture(object sender, EventArgs e)
		{
			UpdateView();
		}

		/// <summary>
		/// Loads the file named by the text box, relative to the images folder; any load failure
		/// only marks the status. In gradient mode (empty repeat) a picture wider than one pixel
		/// raises a warning, since only its first column is used. The result is copied into a new
		/// Bitmap and the loaded image disposed, which releases the file that Image.FromFile holds
		/// open.
		/// </summary>
		private void UpdateView()
		{
			Image image = null;
			bool status = true;
			bool warning = false;
			if (_url.Enabled && _url.Text != string.Empty)
				try
				{
					string fileName = Path.Combine(_imagesFolder, _url.Text);
					image = Image.FromFile(fileName);
					if (_repeat == "" && image.Width > 1)
						warning = true;
				}
				catch
				{
					status = false;
				}
			// In repeat mode the tiled bitmap replaces the loaded one, which is then disposed;
			// otherwise the viewer is resized around the loaded image.
			if (_showRepeat)
			{
				Image original = image;
				image = AdjustImageToRepeat(image);
				if (original != null && original != image)
					original.Dispose();
			}
			else
			{
				AdjustPictureToView(image);
			}

			if (image != null)
			{
				_viewer.Image = new Bitmap(image);
				image.Dispose();
				image = null;
			}
			else
			{
				_viewer.Image = null;
			}
			// A warning goes in as a failed status with warning set, so the caption turns red with
			// the gradient text rather than the cannot-display text.
			ShowPictureStatus(status && !warning, warning);
		}


		/// <summary>
		/// Returns the same image for null input or no-repeat, otherwise a new bitmap that the
		/// caller must dispose along with the original.
		/// </summary>
		private Image AdjustImageToRepeat(Image image)
		{
			// if original image is null, return
			if (image == null)
				return image;

			Size viewImageSize = _viewer.Size;

			// Tile counts are rounded up so tiles cover the whole viewer. A 100-pixel-high viewer
			// and a 30-pixel image give 100 / 30 = 3, and since 3 * 30 = 90 < 100 the count
			// becomes 4.
			int repeatV = viewImageSize.Height / image.Height;
			int repeatH = viewImageSize.Width  / image.Width;

			if (viewImageSize.Height > repeatV * image.Height)
				repeatV++;
			if (viewImageSize.Width > repeatH * image.Width)
				repeatH++;

			Bitmap memoryImage = null;
			Graphics graph = null;
			try
			{
				switch (_repeat)
				{
					case "no-repeat":
						break;
					case "repeat-x":
						// This Bitmap constructor draws a scaled copy of the image, which Clear
						// then wipes before the unscaled tiles are drawn.
						memoryImage = new Bitmap(image, image.Width * repeatH, image.Height);
						graph = Graphics.FromImage(memoryImage);
						graph.Clear(Color.Transparent);
						for (int i = 0; i < repeatH; i++)
							graph.DrawImageUnscaled(image, i * image.Width, 0);
						break;

					case "repeat-y":
						memoryImage = new Bitmap(image, image.Width, image.Height * repeatV);
						graph = Graphics.FromImage(memoryImage);
						graph.Clear(Color.Transparent);
						for (int i = 0; i < repeatV; i++)
							graph.DrawImageUnscaled(image, 0, image.Height * i);
						break;

					case "repeat":
						memoryImage = new Bitmap(image, image.Width * repeatH, image.Height * repeatV);
						graph = Graphics.FromImage(memoryImage);
						graph.Clear(Color.Transparent);
						for (int h = 0; h < repeatH; h++)
							for (int v = 0; v < repeatV; v++)
								graph.DrawImageUnscaled(image, h * image.Width, v * image.Height);
						break;

					// Gradient case: the image's first pixel column is stretched to the viewer's
					// height in column 0. Column 0 is then copied pixel by pixel into every other
					// column across the viewer's width.
					default:
						memoryImage = new Bitmap(image, viewImageSize.Width, viewImageSize.Height);
						graph = Graphics.FromImage(memoryImage);
						graph.Clear(Color.Transparent);
						Rectangle targetRect = new Rectangle(0, 0, 1, viewImageSize.Height);
						Rectangle sourceRect = new Rectangle(0, 0, 1, image.Height);
						graph.DrawImage(image, targetRect, sourceRect, GraphicsUnit.Pixel);
						for (int i = 1; i < viewImageSize.Width; i++)
							for (int j = 0; j < viewImageSize.Height; j++)
								memoryImage.SetPixel(i, j, memoryImage.GetPixel(0, j));
						break;
				}
			}
			finally
			{
				// The new bitmap becomes the result while the original is left for the caller to
				// dispose; only the Graphics is released here.
				if (memoryImage != null)
				{
					image = memoryImage;
				}
				if (graph != null)
				{
					graph.Dispose();
					graph = null;
				}
			}
			
			return image;
		}

		/// <summary>
		/// Fits the viewer inside the bounds saved in its Tag, keeping the aspect ratio. A 100x50
		/// box and a 200x50 picture give ww = 0.5 and wh = 1, so zoom 0.5 makes the viewer 100x25,
		/// centred with a top offset of (50 - 25) / 2 = 12.
		/// </summary>
		private void AdjustPictureToView(Image image)
		{
			if (image == null) return;

			// sample size from tag
			Rectangle r = (Rectangle)_viewer.Tag;
			float wh = (float)r.Height / (float)image.Height;
			float ww = (float)r.Width  / (float)image.Width;
			float zoom = ww < wh ? ww : wh;
			// pictures can only shrink. never enlarges (otherwise, unaligned pics would appear terribly)
			zoom = zoom < 1.0f ? zoom : 1.0f;
			_viewer.Width  = Convert.ToInt32(image.Width * zoom);
			_viewer.Height = Convert.ToInt32(image.Height * zoom);
			_viewer.Left = r.Left + (r.Width - _viewer.Width) / 2;
			_viewer.Top = r.Top + (r.Height - _viewer.Height) / 2;
		}

		/// <summary>
		/// The caption's Tag holds its own text, so each call rebuilds the text from it instead of
		/// piling suffixes onto the last one.
		/// </summary>
		private void ShowPictureStatus(bool status, bool warning)
		{
			if (status)
			{
				_caption.Text = (string)_caption.Tag;
				_caption.ForeColor = SystemColors.ControlText;
			}
			else
			{
				_caption.ForeColor = Color.Red;
				if (warning)
					_caption.Text = (string)_caption.Tag + WidePictureGradientWarning;
				else
					_caption.Text = (string)_caption.Tag + NotDisplayPicture;
			}

		}

		/// <summary>
		/// A per-user registry value, written once the user ticks the box, hides the info on later
		/// calls. Force shows it anyway with an exclamation icon and without the option to hide it.
		/// </summary>
		private void ShowSavePictureInfo(bool force)
		{
			using(RegistryKey reg =
					Registry.CurrentUser.CreateSubKey(
						@"SOFTWARE\VelteNor\Doc-To-Help\Theme Designer"))
			{
				// Should show this info?
				string NotShowSavePictureInfo = "NotShowSavePictureInfo";
				string state = reg.GetValue(NotShowSavePictureInfo) as string;
				if (state == null || force)
				{
					using (InfoBox info = new InfoBox())
					{
						info.SetIcon(GetInfoIcon(force));
						info.NotShowAgainEnabled = !force;
						info.Show(_form, SavePictureInfo);
						if (info.NotShowAgain)
							reg.SetValue(NotShowSavePictureInfo, bool.TrueString);
					}
				}
			}
		}
		private static MessageBoxIcon GetInfoIcon(bool force)
		{
			return force ? MessageBoxIcon.Exclamation : MessageBoxIcon.Information;
		}

		/// <summary>
		/// Loops until the chosen target lies under the images folder; the first prompt uses the
		/// normal info box and repeated ones the forced box. A source already inside the folder
		/// skips both the loop and the copy. Returns null if the user cancels the save dialog.
		/// </summary>
		private string SavePictureInImages(string sourceFile)
		{
			bool force = false;
			string targetFile = sourceFile;
			while (!FileInImages(targetFile))
			{
				// Ask user and show help
				ShowSavePictureInfo(force);

				// Choose a target file inside the images folder
				targetFile = GetDestinationPicturePath(targetFile);
				if (targetFile == null)
					return null;
				force = true;
			}

			// Compared without case, matching FileInImages, so a source that already is the target
			// is not copied onto itself; an existing target is overwritten.
			if (sourceFile.ToLower() != targetFile.ToLower())
				File.Copy(sourceFile, targetFile, true);

			return GetRelativeToImagesPath(targetFile);
		}

		private string GetSourcePicturePath()
		{
			OpenFileDialog fd = new OpenFileDialog();
			fd.Title = OpenPictureTitle;
			fd.Filter = PictureFilter;
			// Opens in the subdirectory set through InitialSubDirectory; that starts empty, which
			// leaves the images folder itself.
			fd.InitialDirectory = Path.Combine(_imagesFolder, _initialSubDirectory);
			if (fd.ShowDialog(_form) != DialogResult.OK)
				return null;
			return fd.FileName;
		}

		/// <summary>
		/// Suggests the source's file name inside the images folder, plus any initial subdirectory,
		/// as the save target.
		/// </summary>
		private string GetDestinationPicturePath(string filePath)
		{
			SaveFileDialog fd = new SaveFileDialog();
			fd.Title = SavePictureTitle;
			fd.Filter = PictureFilter;

			string fileName = Path.GetFileName(filePath);
			string initialFolder = Path.Combine(_imagesFolder, _initialSubDirectory);
		    fd.FileName = Path.Combine(initialFolder, fileName);

			if (fd.ShowDialog(_url.FindForm()) != DialogResult.OK)
				return null;
			return fd.FileName;
		}

		/// <summary>
		/// Drops the folder and the separator after it: folder C:\T\Images and file
		/// C:\T\Images\bg\a.gif give bg\a.gif. The file must lie inside the folder, which
		/// FileInImages checks first.
		/// </summary>
		private string GetRelativeToImagesPath(string fileName)
		{
			return fileName.Substring(_imagesFolder.Length + 1);
		}

		/// <summary>
		/// A case-insensitive prefix test on the full path.
		/// </summary>
		private bool FileInImages(string fileName)
		{
			return fileName.ToLower().StartsWith(_imagesFolder.ToLower());
		}

		static readonly string SavePictureTitle =
			C1Localizer.GetString("Save Picture");
		static readonly string OpenPictureTitle =
			C1Localizer.GetString("Choose Picture");
		static readonly string NotDisplayPicture =
			C1Localizer.GetString(" Cannot display this picture");
		static readonly string SavePictureInfo =
			C1Localizer.GetString("Only pictures from the Doc-To-Help Themes\\Images folder can be used in themes.\r\nYou will now be prompted to copy this picture file to the Themes\\Images folder.");
		static readonly string PictureFilter =
			C1Localizer.GetString(@"All Picture Files (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf|CompuServ Graphics Interchange (*.gif)|*.gif|JPEG Compliant (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Windows Bitmap (*.bmp)|*.bmp|Windows Meta File (*.wmf)|*.wmf|All Files (*.*)|*.*");
		static readonly string WidePictureGradientWarning =
			C1Localizer.GetString("In gradient mode, select a one-pixel-wide picture, otherwise, only the first pixel is used");

		private bool _showRepeat;
		
		// references
		private TextBox _url;			// picture URL
		private Label _caption;			// don't want to lose its properties
		private Button _browser;		// link to select a file
		private EditDialog _form;		// associated form

		private PictureBox _viewer;     // Picture displayer

		private string _imagesFolder;          // .../Themes/Images
		private string _repeat;
		private string _initialSubDirectory;   //Set in the SetInitialSubDirectory method
	}
}
