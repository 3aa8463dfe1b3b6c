/*
 * The property block of a style rule: its whole text, values read, set or removed by property
 * name, entries read by index up to Length, the owning rule, and checks for whether a property is
 * inherited or overridden.
 */
namespace CSSEditor.CSSModel.DOM
{
	public interface ICssStyleDeclaration
	{
		string CssText
		{
			get;
			set;
		}

		string GetPropertyValue(string propertyName);
		
		ICssValue GetPropertyCSSValue(string propertyName);
		
		string RemoveProperty(string propertyName);
		
		void SetProperty(string propertyName, string value, string priority);
		
		int Length
		{
			get;
		}
		
		string this[int index]
		{
			get;
		}
		
		ICssRule ParentRule
		{
			get;
		}

		bool IsPropertyInherited(string propertyName);

		bool IsPropertyOverridden(string propertyName);

		void SetProperty(string propertyName, string value, string priority, bool userChanges);
	}
}
