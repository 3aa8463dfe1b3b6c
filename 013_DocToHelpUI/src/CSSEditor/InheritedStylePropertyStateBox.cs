/*
 * A PictureBox that shows one of four images picked by State, or no image when ShowStateImage is
 * off. It raises ImageClick on a click only while an image is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// The small image beside a style property editor that shows the property's state; a click on
	/// it (ImageClick) asks to take the base style's value again.
	/// </summary>
	[ToolboxItem(true)]
	internal class InheritedStylePropertyStateBox : PictureBox
	{
		private InheritedStylePropertyStateBoxState _state;
		private bool _showStateImage = true;

		public InheritedStylePropertyStateBox()
		{
			SizeMode = PictureBoxSizeMode.CenterImage;
		}

		public Image ImageNone { get; set; }

		public Image ImageInherited { get; set; }

		public Image ImageOverridden { get; set; }

		public Image ImageSpecified { get; set; }

		[DefaultValue(true)]
		public bool ShowStateImage
		{
			get { return _showStateImage; }
			set { _showStateImage = value; RefreshImage(); }
		}

		[DefaultValue(InheritedStylePropertyStateBoxState.None)]
		public InheritedStylePropertyStateBoxState State
		{
			get { return _state; }
			set { _state = value; RefreshImage(); }
		}

		public event EventHandler ImageClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			// With no image shown, e.g. ShowStateImage off or no image for the state, a click
			// raises nothing.
			if (Image != null && ImageClick != null)
			{
				ImageClick(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called only from the State and ShowStateImage setters. Assigning an image property
		/// afterwards does not change what is shown until one of those is set again, and Image
		/// stays null until then.
		/// </summary>
		private void RefreshImage()
		{
			Image image = null;
			if (_showStateImage)
			{
				switch (_state)
				{
					case InheritedStylePropertyStateBoxState.Inherited: image = ImageInherited; break;
					case InheritedStylePropertyStateBoxState.Overridden: image = ImageOverridden; break;
					case InheritedStylePropertyStateBoxState.Specified: image = ImageSpecified; break;
					default: image = ImageNone; break;
				}
			}
			Image = image;
		}
	}
}
