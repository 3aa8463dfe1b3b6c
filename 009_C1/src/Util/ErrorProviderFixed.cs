/*
 * Extends ErrorProvider so that each instance, from any of its three constructors, creates an
 * ErrorProviderFixManager bound to itself and disposes it along with itself.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace C1.Util
{
	public class ErrorProviderFixed : ErrorProvider
	{
		private ErrorProviderFixManager mToolTipFix;

		public ErrorProviderFixed() : base()
		{
			mToolTipFix = new ErrorProviderFixManager(this);
		}

		public ErrorProviderFixed(ContainerControl parentControl) : base(parentControl)
		{
			mToolTipFix = new ErrorProviderFixManager(this);
		}

		public ErrorProviderFixed(IContainer container) : base(container)
		{
			mToolTipFix = new ErrorProviderFixManager(this);
		}

		protected override void Dispose(bool disposing)
		{
			// The manager is disposed before the base class on every call, whether disposing is
			// true or false.
			mToolTipFix.Dispose();
			base.Dispose (disposing);
		}
	}
}
