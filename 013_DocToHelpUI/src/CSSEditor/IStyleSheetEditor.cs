/*
 * Contract of the style sheet editor window: a sheets provider, showing and closing the editor and
 * its style editor, loading styles, picking active styles, and events for applying a style,
 * launching the style editor and closing.
 */
using System;
using CSSEditor.CSSModel;

namespace CSSEditor
{
	internal interface IStyleSheetEditor
	{
		bool IsEditorVisible { get; set; }

		IStyleSheetsProvider StyleSheetsProvider { get; set; }

		void SetActiveStyle(string[] styleNames);

		void SubscribeForStyleSheetEditorControlEvents();

		void ShowOrActivate();

		void ClearEditorClosedEvent();

		void CopyEditingContextTo(IStyleSheetEditor styleSheetEditor);

		void CreateNewStyle();

		bool CloseStyleEditor();

		bool CloseEditor();

		void LoadStyles();

		void RefreshStyleSheetRows(StyleSheet styleSheet);

		bool ShowActiveStyle { get; set; }

		event EventHandler<StyleSavedEventArgs> ApplyStyle;

		event EventHandler StyleEditorLaunched;

		event EventHandler EditorClosed;
	}
}
