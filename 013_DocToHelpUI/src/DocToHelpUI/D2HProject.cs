using System;

namespace DocToHelpUI
{
	public partial class D2HProject : SmartDataSet
	{
	}
}
