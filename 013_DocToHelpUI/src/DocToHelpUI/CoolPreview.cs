using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The reports window's page preview: a print preview of the report's document that counts its
	/// pages, moves page by page (PreviewPage is zero-based) and zooms to the whole page, the page
	/// width, two pages or a set factor.
	/// </summary>
	public class CoolPreview : PrintPreviewControl
	{
		private int _pageCount;
		private ZoomModeEnum _zoomMode = ZoomModeEnum.WholePage;
		private BorderStyle _borderStyle = BorderStyle.Fixed3D;

		public event EventHandler DocumentChanged;
		public event EventHandler PreviewPageChanged;

		public CoolPreview()
		{
			StartPageChanged += delegate { OnPreviewPageChanged(EventArgs.Empty); };
		}

		[DefaultValue(BorderStyle.Fixed3D)]
		public BorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				if (IsHandleCreated)
					RecreateHandle();
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				const int WS_BORDER = 0x00800000, WS_EX_CLIENTEDGE = 0x00000200;
				CreateParams cp = base.CreateParams;
				if (_borderStyle == BorderStyle.FixedSingle)
					cp.Style |= WS_BORDER;
				else if (_borderStyle == BorderStyle.Fixed3D)
					cp.ExStyle |= WS_EX_CLIENTEDGE;
				return cp;
			}
		}

		[DefaultValue(null)]
		public new PrintDocument Document
		{
			get { return base.Document; }
			set
			{
				base.Document = value;
				_pageCount = 0;
				if (DocumentChanged != null)
					DocumentChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The document's page count, known after UpdateDocument.</summary>
		[Browsable(false)]
		public int PageCount
		{
			get { return _pageCount; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PreviewPage
		{
			get { return StartPage; }
			set { StartPage = Math.Max(0, Math.Min(value, _pageCount - 1)); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ZoomModeEnum ZoomMode
		{
			get { return _zoomMode; }
			set
			{
				_zoomMode = value;
				Columns = value == ZoomModeEnum.TwoPages ? 2 : 1;
				if (value == ZoomModeEnum.PageWidth && Document != null)
				{
					int width = Document.DefaultPageSettings.Bounds.Width;
					base.Zoom = width > 0 ? (ClientSize.Width - 2 * SystemInformation.VerticalScrollBarWidth) / (width * 0.96) : 1.0;
				}
				else if (value != ZoomModeEnum.Custom)
					AutoZoom = true;
			}
		}

		/// <summary>A set zoom factor (1.0 is the page's real size).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new double Zoom
		{
			get { return base.Zoom; }
			set
			{
				_zoomMode = ZoomModeEnum.Custom;
				Columns = 1;
				base.Zoom = value;
			}
		}

		/// <summary>Lays the document out again: counts its pages and redraws the preview.</summary>
		public void UpdateDocument()
		{
			_pageCount = 0;
			PrintDocument document = Document;
			if (document != null)
			{
				PrintController old = document.PrintController;
				PreviewPrintController controller = new PreviewPrintController();
				document.PrintController = controller;
				try
				{
					document.Print();
					_pageCount = controller.GetPreviewPageInfo().Length;
				}
				finally
				{
					document.PrintController = old;
				}
			}
			InvalidatePreview();
			if (DocumentChanged != null)
				DocumentChanged(this, EventArgs.Empty);
		}

		protected virtual void OnPreviewPageChanged(EventArgs e)
		{
			if (PreviewPageChanged != null)
				PreviewPageChanged(this, e);
		}
	}
}
