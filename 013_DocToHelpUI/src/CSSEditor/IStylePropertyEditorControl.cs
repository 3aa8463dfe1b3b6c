/*
 * A control that edits one bound style property, with dirty tracking, save and rollback of the
 * value, and a change event.
 */
using System;
using CSSEditor.CSSModel;

namespace CSSEditor
{
	internal interface IStylePropertyEditorControl
	{
		bool IsDirty { get; }

		bool Enabled { get; set; }

		bool HasValue { get; }

		string PropertyValue { get; set; }

		StyleType AllowedStyleTypes { get; }

		void BindStyleProperty(IStyleProperty styleProperty, StyleType styleTypes);

		void SaveCurrentValue();

		void RollbackInitialValue();

		event EventHandler PropertyValueChanged;
	}
}
