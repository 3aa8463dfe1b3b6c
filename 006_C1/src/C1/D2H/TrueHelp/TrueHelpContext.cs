/*
 * Bundles six public delegate fields that callers assign and invoke. The class itself never sets
 * or calls them.
 */
namespace C1.D2H.TrueHelp
{
	public class TrueHelpContext
	{
		public delegate int AreTemplateStringsValidDelegate(string s1, string s2, string s3);
		public delegate bool SetSampleTemplateStringDelegate();
		public delegate int AreTemplateStringsValid2Delegate(string s);
		public delegate string GetSampleTemplateStringDelegate();
		public delegate int ActivateDelegate(string key);
		public delegate int DeactivateDelegate(string key);
		/// <summary>
		/// A field stays null until a caller assigns it.
		/// </summary>
		public AreTemplateStringsValidDelegate AreTemplateStringsValidMethod;
		public AreTemplateStringsValid2Delegate AreTemplateStringsValid2Method;
		public GetSampleTemplateStringDelegate GetSampleTemplateStringMethod;
		public SetSampleTemplateStringDelegate SetSampleTemplateStringMethod;
		public ActivateDelegate ActivateMethod;
		public DeactivateDelegate DeactivateMethod;
	}
}
