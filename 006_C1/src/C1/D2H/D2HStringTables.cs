/*
 * Fills two caller-owned lookup tables with Japanese text for the English strings the program
 * shows, but only when the locale begins with "ja". htGetStr gets a flat map from each English
 * message to its Japanese form, with placeholders and line breaks included. htForms gets one
 * nested table per form name, and each nested table maps that form's English captions to Japanese.
 * Nothing is returned or cached here, so each call adds its entries on top of whatever the tables
 * already hold.
 */
using System;
using System.Collections;

namespace C1.D2H
{
	/// <summary>
	/// Holds no state; its single static method writes only into the tables the caller passes in.
	/// </summary>
	internal class D2HStringTables
	{
		/// <summary>
		/// locale must not be null, because StartsWith is called on it directly and a null
		/// reference throws NullReferenceException. Every insertion uses Hashtable.Add, which
		/// throws ArgumentException on a key already present. Calling this twice with the same
		/// tables and a Japanese locale therefore fails at the first entry, so pass empty tables or
		/// call it once.
		/// </summary>
		internal static void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
			// The culture-sensitive, case-sensitive prefix test accepts "ja" and "ja-JP" but not
			// "JA-JP" or "en-US"; for any other locale nothing is added to either table.
			if(locale.StartsWith("ja"))
			{
				// Keys are matched exactly, so this key text must stay identical to the English
				// string used at the lookup site; changing either side alone breaks the match.
				htGetStr.Add("VelteNor Doc-To-Help 2006", "Doc-To-Help 8.0J");
				htGetStr.Add("Copyright (c) 1998-2006 VelteNor LLC", "Copyright (c) 1998-2006 VelteNor LLC");
				htGetStr.Add("Yes", "はい");
				htGetStr.Add("No", "いいえ");
				htGetStr.Add("Retry", "再試行");
				htGetStr.Add("Details", "Details");
				// Placeholders such as {0} are carried into the value, so a later string.Format
				// with the same arguments fills the Japanese text the same way as the English.
				htGetStr.Add("Property '{0}' is specified more than once in the hot spot. Only the first value is used.", "ホットスポット内でプロパティ '{0}' が複数回指定されています。この場合最初の値のみを使用します。");
				htGetStr.Add("Invalid property format '{0}'. Property name and value must be separated with '='.", "プロパティ '{0}' の書式が不正です。プロパティ値と名前の間は '=' で区切らなければなりません。");
				htGetStr.Add("Invalid property format '{0}'. Property name preceding the property value/name separator '=' is empty.", "プロパティ '{0}' の書式が不正です。値／名前のセパレータ '=' の前のプロパティ名が空です。");
				htGetStr.Add("Invalid property format '{0}'. Property value after the property value/name separator '=' is empty.", "プロパティ '{0}' の書式が不正です。値／名前のセパレータ '=' の後のプロパティ値が空です。");
				htGetStr.Add("Property is not supported for this D2HML hot spot type: '{0}'.", "次のプロパティはこの D2HML ホットスポットの種類: '{0} としてサポートされません。.");
				htGetStr.Add("Invalid attribute format '{0}'. Attribute name and value must be separated with ':'.", "属性 '{0}' の書式が不正です。属性値と名前の間は ':' で区切らなければなりません。");
				htGetStr.Add("Invalid attribute format '{0}'. Attribute name preceding the value/name separator ':' is empty.", "属性 '{0}' の書式が不正です。値／名前のセパレータ ':' の前の属性値が空です。");
				htGetStr.Add("Invalid attribute format '{0}'. Attribute value after the value/name separator ':' is empty.", "属性 '{0}' の書式が不正です。値／名前のセパレータ ':' の後の属性値が空です。");
				htGetStr.Add("Invalid expression syntax. Double NOT operator.", "表現の構文が不正です。Double は演算子ではありません。");
				htGetStr.Add("Invalid expression syntax. Operator {0} cannot be used after another logical operator.", "表現の構文が不正です。演算子 {0} を他の論理演算子の後に用いることはできません。");
				htGetStr.Add("Invalid expression syntax. There must be AND or OR logical operator before attribute '{0}'.", "表現の構文が不正です。属性 '{0}' の前に AND または OR 論理演算子がなければなりません。");
				htGetStr.Add("Invalid expression syntax. Expression cannot start with a logical operator {0}.", "表現の構文が不正です。表現は論理演算子 {0} で始まることはできません。");
				htGetStr.Add("Invalid expression syntax. Expression cannot end with a logical operator {0}.", "表現の構文が不正です。表現は論理演算子で終了することはできません。");
				htGetStr.Add("Invalid expression syntax. Attribute '{0}' is specified more than once.", "表現の構文が不正です。属性 '{0}' が複数回指定されています。");
				// The "\r\n" is part of the key text; the value keeps the same break so the
				// message splits onto two lines in both languages.
				htGetStr.Add("Error in reading Doc-To-Help project:\r\n{0}", "Doc-To-Help プロジェクトの読み込み中のエラー:\r\n{0}");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'topics'", "Doc-To-Help の内部エラー: 'topics' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'files'", "Doc-To-Help の内部エラー: 'files' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'targets'", "Doc-To-Help の内部エラー: 'targets' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'toc'", "Doc-To-Help の内部エラー: 'toc' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'index'", "Doc-To-Help の内部エラー: 'index' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'assoc'", "Doc-To-Help の内部エラー: 'assoc' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'map'", "Doc-To-Help の内部エラー: 'map' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'jumps'", "Doc-To-Help の内部エラー: 'jumps' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'windows'", "Doc-To-Help の内部エラー: 'windows' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'keywords'", "Doc-To-Help の内部エラー: 'keywords' テーブルへの書き込みエラー");
				htGetStr.Add("Doc-To-Help internal error: Error writing to table 'groups'", "Doc-To-Help の内部エラー: 'groups' テーブルへの書き込みエラー");
				htGetStr.Add("Cannot start Doc-To-Help. Check that Doc-To-Help is properly installed.", "Doc-To-Help を開始できません。Doc-To-Help が正しくインストールされているかどうか確認してください。");
				htGetStr.Add("Failed to create Doc-To-Help project file {0}", "Doc-To-Help プロジェクトファイル {0} の生成に失敗しました。");
				htGetStr.Add("Doc-To-Help internal error: Error in Doc-To-Help method GetBuiltInHeadingStyle", "Doc-To-Help の内部エラー: Doc-To-Help のメソッド GetBuiltInHeadingStyle 内のエラー");
				htGetStr.Add("Can't convert RoboHelp layout '{0}' to Doc-To-Help target.\r\n{1}", "RoboHelp レイアウト '{0}' をDoc-To-Help ターゲットに変換できません。\r\n{1}");
				// The leading space and the trailing period are part of the key, so a lookup of "
				// Style: {0}" without the period does not match.
				htGetStr.Add(" Style: {0}.", " スタイル: {0}");
				htGetStr.Add(" Text: {0}.", " テキスト: {0}");
				htGetStr.Add("Invalid Topic.URL value '{0}'", "Topic.URL の値 '{0}' が不正です。");
				htGetStr.Add("Invalid Topic.AsciiName value '{0}'", "Topic.AsciiName の値 '{0}' が不正です。");
				htGetStr.Add("Ascii Name value can contain only ASCII characters.", "Ascii Name の値には ASCII 文字以外を含むことはできません。");
				htGetStr.Add("Invalid platform name: '{0}'.", "プラットフォーム名: '{0}' が不正です。");
				htGetStr.Add("Invalid value of DisplayIn property: '{0}'.", "DisplayIn プロパティ: '{0}' が不正です。");
				htGetStr.Add("Invalid value of Topic.RelatedJumps property: '{0}'.", "Topic.RelatedJumps プロパティ値: '{0}' が不正です。");
				htGetStr.Add("Target '{0}' does not exist in the project.", "プロジェクト内にターゲット '{0}' が存在しません。");
				htGetStr.Add("Window '{0}' does not exist in the project.\r\nAre you sure you want to specify this window name in the link?", "プロジェクト内にウィンドウ '{0}' が存在しません。\r\nこのウィンドウ名をリンク内で指定しますか？");
				htGetStr.Add("Attribute '{0}' does not exist in the project.", "プロジェクト内に属性 '{0}' が存在しません。");
				htGetStr.Add("Glossary term '{0}' does not exist in the project.\r\nAre you sure you want to specify this glossary term in the link?", "グロサリ用語 '{0}' がプロジェクトに存在しません。\r\nこのグロサリ用語をリンク内で指定しますか？");
				// Where the value equals the key, the lookup still succeeds but returns the
				// English text.
				htGetStr.Add("Document '{0}' does not exist in the project.\r\nAre you sure you want to specify this document in the link?", "Document '{0}' does not exist in the project.\r\nAre you sure you want to specify this document in the link?");
				htGetStr.Add("Bookmark '{0}' does not exist in the specified document.\r\nAre you sure you want to specify this bookmark in the link?", "Bookmark '{0}' does not exist in the specified document.\r\nAre you sure you want to specify this bookmark in the link?");
				htGetStr.Add("Inline Expand/Dropdown/Popup cannot be applied to this element: ", "この要素に行内拡張／ドロップダウン／ポップアップを適用できません： ");
				htGetStr.Add("In links to XML documents, bookmark can be used only if you specify a topic in the document.\r\nAre you sure you want to specify this bookmark in the link?", "In links to XML documents, bookmark can be used only if you specify a topic in the document.\r\nAre you sure you want to specify this bookmark in the link?");
				htGetStr.Add("Neither topic nor bookmark is specified, the link will point to the first topic in the document.\r\nAre you sure you don't want to specify a topic or a bookmark for the link?", "Neither topic nor bookmark is specified, the link will point to the first topic in the document.\r\nAre you sure you don't want to specify a topic or a bookmark for the link?");
				htGetStr.Add("Cannot add link tag '{0}' to topic.", "リンクタグ '{0}' をトピックに追加することができません。");
				htGetStr.Add("Attempted to assign link tag '{0}' that already exists in topic '{1}'. Link tag not assigned.", "リンクタグ '{0}' はトピック '{1}' 内に既に存在します。リンクタグはアサインされません。");
				htGetStr.Add("Link tag '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this link tag to the current topic?", "リンクタグ '{0}' はトピック '{1}' 内に既に存在します。\r\nこのリンクタグを現在のトピックにアサインしますか？");
				htGetStr.Add("Attempted to assign context id '{0}' that already exists in topic '{1}'. Context id not assigned.", "コンテキストID  '{0}' はトピック '{1}' 内に既に存在します。\r\nこのコンテキストID はアサインされません。");
				htGetStr.Add("Context id '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this context id to the current topic?", "コンテキストID '{0}' はトピック '{1}' 内に既に存在します。\r\nこのコンテキストID を現在のトピックに再度アサインしますか？");
				// Placeholder numbers are positional, so the value may order them differently.
				// With arguments ("maybe", "Visible"), string.Format puts "Visible" before "maybe"
				// in the Japanese sentence, while the English keeps "maybe" first.
				htGetStr.Add("Invalid boolean value '{0}' for property '{1}'.", "プロパティ '{1}' に対するブール値 '{0}' が不正です。");
				// Three placeholders, with {1} and {2} as the range bounds; both texts keep all
				// three so the same argument list fills either one.
				htGetStr.Add("Invalid context id '{0}'. Context id must be a number between {1} and {2}.", "コンテキストID '{0}' が不正です。コンテキストID は {1} と {2} の間の数でなければなりません。");
				htGetStr.Add("No condition is specified for the conditional text. Conditional text formatting is ignored.", "条件付きテキストに条件が指定されていません。条件付きテキストの書式は無視されます。");
				// Keys like this hold only a pattern: the noun filling {0} comes from the caller's
				// arguments and is not looked up here.
				htGetStr.Add("{0} already added: '{1}'.", "{0} は既に追加されています: '{1}'.");
				htGetStr.Add("Please specify a {0}.", "{0} を指定してください。");
				htGetStr.Add("New {0}", "新規 {0}");
				htGetStr.Add("Invalid {0} value.", "{0} の値が不正です。");
				htGetStr.Add("The file name is invalid.", "ファイル名が不正です。");
				htGetStr.Add("The file name is a reserved device name.", "このファイル名は予約済みデバイス名です。");
				htGetStr.Add("The previous text will be replaced with the new text you specified. Also, if the previous text has any formatting done manually in the document, that formatting will be lost. Do you want to proceed?", "以前のテキストは指定した新規テキストで置き換えられます。また、以前のテキストに文書内で手動設定した書式があっても、それは失われます。処理を続けますか？");
				htGetStr.Add("To use this action, open the Doc-To-Help project containing this document.", "この操作を利用するには、この文書を含む Doc-To-Help プロジェクトを開いてください。");
				htGetStr.Add("This action is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document.", "複数の Doc-To-Help プロジェクトが開いているため、この操作を利用することができません。\r\nこの文書を含むプロジェクト以外はすべて閉じてください。");
				htGetStr.Add("To use the exact list of {0}, open the Doc-To-Help project containing this document, then close and reopen this dialog.", "正確な一覧 {0} を利用するには、この文書を含む Doc-To-Help プロジェクト開き、次にこのダイアログを閉じてから再度開いてください。");
				htGetStr.Add("The exact list of {0} is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document, then close and reopen this dialog.", "複数の Doc-To-Help プロジェクトが開いているため、正確な一覧 {0} は利用することができません。\r\nこの文書を含むプロジェクト以外はすべて閉じ、次にこのダイアログを閉じてから再度開いてください。");
				// Each "\r\n\r\n" leaves an empty line between paragraphs; the value repeats the
				// same breaks so the dialog layout matches in both languages.
				htGetStr.Add("The hot spot you are creating has an invisible style because it is not meant to appear in help targets.\r\nBy default, the editor does not display invisible styles.\r\nYou can use this dialog or the Show Hidden Hot Spots dialog to see them.\r\n\r\nDo you want to make all hidden hot spots visible?", "生成中のホットスポットには、ヘルプターゲット内に現れないため表示されないスタイルが含まれています。\r\nデフォルトでは、エディタには非表示スタイルは表示されません。\r\nこのダイアログまたはホットスポット表示ダイアログを用いて、これらを見ることができます。\r\n\r\nすべての非表示ホットスポットを表示しますか？");
				htGetStr.Add("These settings will have effect only until you close this document, because 'Automatically update document styles' is checked in Tools|Templates and Add-ins. \r\n\r\nIf you want these settings to have permanent effect in this document (and all other documents with the same template), you can check 'Apply to all documents with this template' in this dialog to store the settings in the template.", "「ツール ｜ テンプレートとアドイン」で「文書スタイルを自動的に更新する」のチェックがONになっているため、この文書を閉じるまでの間のみこれらの設定が有効です。 \r\n\r\nこの文書（および同じテンプレートを使用するすべての他の文書）にこれらの設定を永久的に反映させるため、このダイアログの「このテンプレートをすべての文書に適用」のチェックをONにして、テンプレートにこの設定を保存することができます。");
				htGetStr.Add("This value is identical to the hot spot Text.\r\nDo you want it to be always the same as the hot spot text if you change the text later?", "この値はホットスポット テキストとまったく同じです。\r\n後ほどこのテキストを変更した場合、常にそれをホットスポットのテキストとしても使用しますか？");
				htGetStr.Add("Cannot start Doc-To-Help.", " Doc-To-Help を開始することができません。");
				htGetStr.Add("If a parent keyword is unchecked, only its child keywords are used for the link.", "親のキーワードのチェックがOFFになっている場合、リンクに対して子のキーワードが用いられます。");
				// The '&' marks the accelerator letter in a caption. The Japanese value appends it
				// as "(&S)", keeping the same letter so the shortcut key does not change.
				htGetStr.Add("Apply to all documents with this &style sheet", "すべての文書にこのスタイルシートを適用します(&S)。");
				htGetStr.Add("Document '{0}' does not belong to the project. Link is ignored.", "Document '{0}' does not belong to the project. Link is ignored.");
				htGetStr.Add("In links to XML documents, bookmark can be used only if you specify a topic link tag. Link is ignored.", "In links to XML documents, bookmark can be used only if you specify a topic link tag. Link is ignored.");
				htGetStr.Add("This project item already existed in the latest version that you retrieved from the repository. It cannot be changed unless you check out the project and obtain the exclusive right to modify it without restrictions.", "This project item already existed in the latest version that you retrieved from the repository. It cannot be changed unless you check out the project and obtain the exclusive right to modify it without restrictions.");
				htGetStr.Add("Variable '{0}' does not exist in the project.\r\nAre you sure you want to use this variable?", "Variable '{0}' does not exist in the project.\r\nAre you sure you want to use this variable?");
				htGetStr.Add("Variable '{0}' does not exist in the project.", "Variable '{0}' does not exist in the project.");
				htGetStr.Add("Invalid Condition format in variable '{0}': ", "Invalid Condition format in variable '{0}': ");
				// These target kind names are display captions; values equal to their keys show
				// unchanged in a Japanese locale.
				htGetStr.Add("Printed Manual", "印刷マニュアル");
				htGetStr.Add("Online Help", "オンラインヘルプ");
				htGetStr.Add("HTML (Any)", "HTML (すべてAny)");
				htGetStr.Add("NetHelp", "NetHelp");
				htGetStr.Add("HTML Help 1.x", "HTML Help 1.x");
				htGetStr.Add("Microsoft Help 2.0", "Microsoft Help 2.0");
				htGetStr.Add("Java Help", "Java Help");
				htGetStr.Add("Oracle Help", "Oracle Help");
				htGetStr.Add("WinHelp 4.0", "WinHelp 4.0");
				htGetStr.Add("Microsoft Help System", "Microsoft Help System");
				htGetStr.Add("This operation requires Administrator rights. You need to be logged in as a user with full administrator rights. If you are in Windows Vista or Windows 7 with UAC on, you also need to start Doc-To-Help with 'Run as Administrator'.", "This operation requires Administrator rights. You need to be logged in as a user with full administrator rights. If you are in Windows Vista or Windows 7 with UAC on, you also need to start Doc-To-Help with 'Run as Administrator'.");
				htGetStr.Add("Doc-To-Help cannot be used under a Guest account. It can only be used under a user account with regular priviliges.", "Doc-To-Help cannot be used under a Guest account. It can only be used under a user account with regular priviliges.");		
				htGetStr.Add("You don't have enough access rights for '{0}'.", "You don't have enough access rights for '{0}'.");
				htGetStr.Add("You don't have the right to access some Registry information necessary to Doc-To-Help.", "You don't have the right to access some Registry information necessary to Doc-To-Help.");		
				htGetStr.Add("You don't have the right to access the following Registry keys:\r\n{0}", "You don't have the right to access the following Registry keys:\r\n{0}");		
				htGetStr.Add("You need to add the following access rights:\r\n\r\n{0}", "You need to add the following access rights:\r\n\r\n{0}");		
				// The log delimiters map to themselves, so a lookup returns the marker text
				// unchanged in this locale.
				htGetStr.Add("=== BEGIN LOG ===", "=== BEGIN LOG ===");		
				htGetStr.Add("=== END LOG ===", "=== END LOG ===");		
				htGetStr.Add("Some conflicts have not been resolved, would you like to save the file anyway?", "Some conflicts have not been resolved, would you like to save the file anyway?");
				htGetStr.Add("All confilcts have been resolved, would you like to save the file?", "All confilcts have been resolved, would you like to save the file?");
				htGetStr.Add("VelteNor Doc-To-Help", "VelteNor Doc-To-Help");
				htGetStr.Add("Cannot merge documents.\r\n{0}", "Cannot merge documents.\r\n{0}");
				htGetStr.Add("'{0}' is currently open. Please close the document before merging.", "'{0}' is currently open. Please close the document before merging.");


				// Each form gets its own fresh Hashtable, so a caption such as "OK" or "Cancel"
				// can appear in several forms without a duplicate-key error in any one table.
				Hashtable htForm = new Hashtable();
				// Captions with '&' keep the accelerator in the value, appended in parentheses in
				// the Japanese form.
				htForm.Add("&Don't show me this again", "次回からこのメッセージを表示しない(&D)");
				htForm.Add("OK", "OK");
				htForm.Add("Cancel", "キャンセル");
				htForm.Add("Information", "情報");
				// htForms stores a reference to the table, so pointing htForm at a new table
				// afterwards leaves the stored one intact. Form names are keys in htForms and must
				// be unique, because Add throws on a repeat.
				htForms.Add("InfoBox", htForm);
				htForm = new Hashtable();
				htForm.Add("Web", "Web");
				htForm.Add("Custom", "カスタム");
				// The key keeps the ellipsis, so the lookup must use the caption exactly as
				// written, "More..." included.
				htForm.Add("More...", "展開...");
				htForm.Add("System", "システム");
				htForms.Add("ColorPicker", htForm);
				htForm = new Hashtable();
				htForm.Add("Web", "Web");
				htForm.Add("Custom", "カスタム");
				// The key includes the trailing colon, so a caption of "Selected color" without it
				// does not match.
				htForm.Add("Selected color:", "Selected color:");
				htForm.Add("System", "システム");
				// "ColorPickerForm" is a separate key from "ColorPicker", so the two forms keep
				// distinct caption sets even where their entries overlap.
				htForms.Add("ColorPickerForm", htForm);
				htForm = new Hashtable();
				htForm.Add("Language", "言語");
				// The same '&' rule applies here: the Japanese caption keeps the S accelerator in
				// parentheses.
				htForm.Add("&Selected Only", "選択のみ(&S)");
				htForm.Add("Cancel", "キャンセル");
				htForm.Add("OK", "OK");
				htForm.Add("Select Languages", "言語の選択");
				// At this point htForms has gained four form tables and htGetStr the message
				// entries above; nothing is removed or replaced afterwards.
				htForms.Add("LanguagesDialog", htForm);
			}
		}
	}
}
