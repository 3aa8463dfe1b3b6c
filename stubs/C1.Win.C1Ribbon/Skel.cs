namespace C1.Win.C1Ribbon
{
	public class C1RibbonForm : System.Windows.Forms.Form { }
	public class C1Ribbon : System.Windows.Forms.Control { }
	public class C1StatusBar : System.Windows.Forms.Control { }
	public class RibbonTab : System.ComponentModel.Component { }
	public class RibbonGroup : System.ComponentModel.Component { }
	public class RibbonItem : System.ComponentModel.Component { }
	public class RibbonButton : RibbonItem { }
	public class RibbonToggleButton : RibbonItem { }
	public class RibbonLabel : RibbonItem { }
	public class RibbonSeparator : RibbonItem { }
	public class RibbonCheckBox : RibbonItem { }
	public class RibbonEditBox : RibbonItem { }
	public class RibbonColorPicker : RibbonItem { }
	public class RibbonProgressBar : RibbonItem { }
	public class RibbonDropDownBase : RibbonItem { }
	public class RibbonMenu : RibbonDropDownBase { }
	public class RibbonSplitButton : RibbonDropDownBase { }
	public class RibbonComboBox : RibbonDropDownBase { }
	public class RibbonFontComboBox : RibbonComboBox { }
	public class RibbonGallery : RibbonDropDownBase { }
	public class RibbonGalleryItem : RibbonItem { }
	public class RibbonItemContainer : RibbonItem { }
	public class RibbonToolBar : RibbonItemContainer { }
	public class RibbonToggleGroup : RibbonItemContainer { }
	public class RibbonListItem : RibbonItem { }
	public class RibbonApplicationMenu : RibbonItem { }
	public class RibbonQat : RibbonItem { }
	public class RibbonConfigToolBar : RibbonItem { }
	public class RibbonTabCollection { } public class RibbonGroupCollection { } public class RibbonItemCollection { } public class RibbonGalleryItemCollection { }
	public class RibbonEventArgs : System.EventArgs { }
	public delegate void RibbonEventHandler(object sender, RibbonEventArgs e);
	public class GalleryEventArgs : System.EventArgs { }
	public enum RibbonEventType { ButtonTextSubmitted, ComboBoxTextSubmitted, DropDownClosed, DropDownOpened, FocusIn, FocusOut, ItemClicked, ItemSelected, MouseEnter, MouseLeave }
	public enum VisualStyle { Office2007Blue, Office2007Silver, Office2007Black }
}
