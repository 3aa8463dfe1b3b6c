/*
 * A style property: name, current and base value, state flags, and a change event.
 */
using System;

namespace CSSEditor
{
	public interface IStyleProperty
	{
		string Name { get; }
	
		string Value { get; set; }

		string BaseValue { get; }
	
		bool IsOverridden { get; set; }
	
		bool IsInherited { get; }
	
		bool IsSpecified { get; }

		event EventHandler<StylePropertyValueChangedEventArgs> ValueChanged;
	}
}
