using System;
using System.ComponentModel;
namespace C1.Win.C1Report
{
	public class C1Report : Component { }
	public class Field { }
	public enum FileFormatEnum { PDF, XLS, RTF, HTML, TEXT, TextTab }
}
