using System;
using System.Windows.Forms;

namespace C1.Util
{
	/// <summary>
	/// Held by each ErrorProviderFixed for its lifetime and disposed before it.
	/// </summary>
	public class ErrorProviderFixManager : IDisposable
	{
		private ErrorProvider _provider;

		public ErrorProviderFixManager(ErrorProvider provider)
		{
			_provider = provider;
		}

		public void Dispose()
		{
			_provider = null;
		}
	}
}
