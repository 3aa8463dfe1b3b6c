/*
 * Supplies Japanese translations keyed by their full English source text. InitTables first fills
 * the caller's htGetStr table with general conversion-wizard strings. It then builds one Hashtable
 * per form and stores each one in htForms under the form's name (frmEncryptionKey, frmMain). When
 * locale does not start with "ja", nothing is added and both tables stay as the caller passed
 * them. Because Hashtable.Add throws on a repeated key, InitTables can run only once against the
 * same pair of tables.
 */
namespace C1.Util.Localization
{
	using System;
	using System.Collections;

	/// <summary>
	/// Holds no state of its own; the tables it fills belong to the caller.
	/// </summary>
	internal class StringTables
	{
		/// <summary>
		/// locale must not be null, because StartsWith is called on it directly. htGetStr and
		/// htForms must not already hold any key added below. Otherwise Hashtable.Add throws
		/// ArgumentException partway through, and the entries added before that point stay in
		/// place.
		/// </summary>
		internal static void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
			// Any locale beginning with "ja", such as "ja" or "ja-JP", takes this branch.
			// StartsWith(string) compares using the current culture.
			if (locale.StartsWith("ja"))
			{
				// Each key is the complete English text, including \r\n sequences, punctuation and
				// '&' markers. A key that differs in any character is a different entry.
				htGetStr.Add("Convert an HTML Help Project to Doc-To-Help", "HTML Help プロジェクトを Doc-To-Help に変換");

				htGetStr.Add("Convert a RoboHelp(R) HTML Project to Doc-To-Help", "RoboHelp(R) HTML プロジェクトを Doc-To-Help に変換");

				htGetStr.Add("This wizard will convert an HTML Help project to a Doc-To-Help project.\r\n\r\nYou can use it to convert an HTML Help project created in any help authoring tool to Doc-To-Help.\r\n\r\nIf you do not have the .hhp file, you can create one by decompiling the .chm file.  To do so, use the  HTML Help Workshop or a third-party CHM decompilation tool.  We recommend KeyTools: http://www.keyworks.net/keytools.htm.",
											"このウィザードは HTML Help プロジェクトを Doc-To-Help プロジェクトに変換します。\r\nどんな HTML Help 用ヘルプオーサリングツールを用いて作成したプロジェクトでも、これを用いて Doc-To-Help に変換することができます。");

				// A translation can be shorter than its key. The value is simply the text to show,
				// not a sentence-by-sentence match.
				htGetStr.Add("This wizard will convert a RoboHelp® HTML project to a Doc-To-Help project.\r\n\r\nDoc-To-Help requires your project’s HTML Help output. (RoboHelp may refer to this output as a “layout.”) If you do not have the HTML Help output you should open RoboHelp and build it.",
											"このウィザードは RoboHelp(R) HTML プロジェクトを Doc-To-Help プロジェクトに変換します。\r\n\r\nプロジェクトを変換する前に、RoboHelp 内で HTML Help のレイアウトを ビルドする必要があります。");

				// Some of these short captions, such as "Wait..." and "&Next >", reappear as keys
				// in the frmMain table. That is a separate Hashtable, so no duplicate-key conflict
				// arises.
				htGetStr.Add("Wait...",										"お待ちください...");
				htGetStr.Add("Error",										"エラー");
				htGetStr.Add("Parsing HTML Help project file",				"HTML Help プロジェクトファイルを解析しています。");
				htGetStr.Add("Parsing TOC file",							"TOC ファイルを解析しています。");
				htGetStr.Add("Creating Doc-To-Help project",				"Doc-To-Help プロジェクトを生成しています。");
				htGetStr.Add("Copying source files",						"ソースファイルをコピーしています。");
				htGetStr.Add("Converting TOC",								"目次を変換しています。");
				htGetStr.Add("Adding topics from the [FILES] section",		"[FILES] セクションからトピックを追加しています。");
				htGetStr.Add("Converting index",							"索引を変換しています。");
				htGetStr.Add("Processing HTML files",						"HTML ファイルを処理しています。");
				htGetStr.Add("Conversion Complete",							"完了しました。");
				// File-dialog filters keep the same '|'-separated description/pattern pairs with
				// the patterns unchanged. Only the descriptions are translated, so each filter
				// still splits into the same number of parts.
				htGetStr.Add("RoboHelp HTML Help Project (*.xpj;*.mpj)|*.xpj;*.mpj",	"RoboHelp HTML Help プロジェクト (*.xpj;*.mpj)|*.xpj;*.mpj");
				htGetStr.Add("HTML Help Project Files (*.hhp)|*.hhp|All Files (*.*)|*.*",	"HTML Help プロジェクトファイル (*.hhp)|*.hhp|すべてのファイル (*.*)|*.*");
				// '&' marks the access key. The translation keeps the same letter in parentheses
				// after the Japanese word, so "&Next >" becomes "次へ(&N) >" and the shortcut stays
				// Alt+N.
				htGetStr.Add("&Next >",										"次へ(&N) >");
				htGetStr.Add("&Convert",									"変換(&C)");
				htGetStr.Add("&Close",										"閉じる(&C)");
				htGetStr.Add("Doc-To-Help Conversion Wizard",						"Doc-To-Help 変換ウィザード");
				htGetStr.Add("Doc-To-Help Project Location",						"Doc-To-Help プロジェクトの場所");
				htGetStr.Add("Please select a project file for coversion.",			"変換するプロジェクトファイルを選択してください。");
				// Format items such as {0} are kept in the translation, so the same String.Format
				// arguments fill it.
				htGetStr.Add("File '{0}' is not found.",					"ファイル '{0}' が見つかりません。");
				htGetStr.Add("There is no HTML Help project .HHP in the same directory with the RoboHelp project file.\r\nYou need to build an HTML Help layout in RoboHelp before converting the project.",
															"RoboHelp プロジェクトと同じディレクトリに HTML Help プロジェクトファイル .hhp がありません。 \r\nプロジェクトを変換する前に、RoboHelp 内で HTML Help のレイアウトをビルドする必要があります。"	);

				htGetStr.Add(@"There appears to be a RoboHelp(R) project file in the same directory. If you are converting a RoboHelp project, we recomment to quit the wizard and start a RoboHelp conversion wizard from Doc-To-Help. If you use this generic HTML Help conversion wizard instead of the RoboHelp conversion wizard, RoboHelp-specific features of your project will not be converted. Do you want to quit the wizard?",
															@"同じディレクトリ内に RoboHelp(R) プロジェクトファイルがあるようです。RoboHelp プロジェクトを変換するなら、このウィザードを中止し、Doc-To-Help から RoboHelp 変換ウィザードを開始することをお勧めします。 RoboHelp 変換ウィザードの代わりにこの一般的な HTML Help 変換ウィザードを使った場合、プロジェクトに含まれる RoboHelp 固有の機能は変換されません。このウィザードを中止しますか？");
				htGetStr.Add(@"The project has been successfully converted.",
															@"プロジェクトの変換に成功しました。");
				// {0} here is the warning count.
				htGetStr.Add(@"The project has been converted with {0} warnings.",
															@"このプロジェクトは {0} 個の警告付きで変換されました。");
				htGetStr.Add("-Table of Contents in the Doc-To-Help project is customized.\r\n To see the customized TOC in Doc-To-Help, go to the Contents tab.\r\n To reset TOC to automatic (built automatically from source files), use File|Rebuild Automatic Contents.",
															"-Doc-To-Help プロジェクトの目次がカスタマイズされました。\r\n カスタマイズされた目次を見るには、Doc-To-Help の目次タブを開いてください。\r\n これをリセットして自動生成された目次（ソースファイルから自動的にビルド）に戻すには、「ファイル | 自動的な目次の再ビルド」を使用してください。");
				// The leading '-' and '*' markers of the report lines are kept in the
				// translations, so translated lines keep the same list style.
				htGetStr.Add(@"-Duplicate topic title changed to make it unique:",
															@"-重複するトピックタイトルを一意にするために変更:");
				htGetStr.Add(@"-Duplicate topic link tag generated by topic title. Topic title changed:",
															@"-トピックタイトルから生成されたトピックリンクタグが重複。トピックタイトルを変更:");
				htGetStr.Add(@"-HTML source file not found:",				@"-HTML ソースファイルが見つかりません:");
				htGetStr.Add(@"-Too long name, truncated:",					@"-長すぎる名前を切り詰め:");
				htGetStr.Add(@" Modifying ",								@" 修正 ");
				htGetStr.Add(@"* Converting glossary",						@"* グロサリの変換");
				htGetStr.Add(@"-File located outside project directory, excluded from the project:",
															@"-ファイルがプロジェクトのディレクトリ内にないため、プロジェクトから除外:");
				htGetStr.Add(@"-Cannot copy file to the Doc-To-Help project directory:",
															@"-ファイルを Doc-To-Help プロジェクトのディレクトリにコピーできません:");
				// The value equals the key, so this entry yields the English text unchanged. The
				// same holds for every later entry whose value repeats its key.
				htGetStr.Add(@"* Converting source documents to XHTML format",
															@"* Converting source documents to XHTML format");
				htGetStr.Add("Error in conversion: \r\n{0}",
															"変換中のエラー: \r\n{0}");
				htGetStr.Add("Error in parsing TOC file: \r\n{0}",
															"TOC ファイル解析中のエラー: \r\n{0}");
				htGetStr.Add("Error in TOC conversion:\r\n{0}",
															"TOC ファイル変換中のエラー:\r\n{0}");
				htGetStr.Add("Error in adding topics from the [FILES] section:\r\n{0}",
															"[FILES] セクションからトピック追加中のエラー:\r\n{0}");
				htGetStr.Add("Error in index conversion:\r\n{0}",
															"索引変換中のエラー:\r\n{0}");
				htGetStr.Add(@"TOC file {0} not found",						@"TOC ファイル {0} が見つかりません。");
				htGetStr.Add(@"Index file {0} not found",					@"索引ファイル {0} が見つかりません。");
				// All three format items survive in the translation in the same order, although
				// the English labels around them are dropped.
				htGetStr.Add("Error reading project file {0}\r\nError: {1}\r\nStack trace: {2}",							"プロジェクトファイルの読み込みエラー {0}\r\n{1}\r\n{2}");
				htGetStr.Add(@"There is no TOC file in the project",		@"プロジェクト内に TOC ファイルが存在しません。");
				htGetStr.Add(@"Doc-To-Help internal error: Topic file already imported",
															@"Doc-To-Help の内部エラー: トピックファイルは既にインポートされています。");
				htGetStr.Add(@"Doc-To-Help internal error: Error writing to table 'properties'",
															@"Doc-To-Help の内部エラー: 'properties' テーブルへの書き込みエラー");
				htGetStr.Add("Failed to convert source documents to XHTML format: \r\n{0}",
															"Failed to convert source documents to XHTML format: \r\n{0}");
				htGetStr.Add(@"Unknown error in conversion",
															@"Unknown error in conversion");
				htGetStr.Add(@"Please select Doc-To-Help project location.",
															@"Doc-To-Help プロジェクトの場所を選択してください。");
				htGetStr.Add(@"Folder {0} does not exist.",
															@"{0} フォルダが存在しません。");
				htGetStr.Add(@"Please specify Doc-To-Help project name.",
															@"Doc-To-Help プロジェクト名を指定してください。");
				htGetStr.Add(@"Folder {0} does not exist. Do you want to create it?",
															@"{0} フォルダが存在しません。このフォルダを作成しますか？");
				htGetStr.Add(@"Folder {0} already exists.",
															@"フォルダ {0} は既に存在します。");
				htGetStr.Add(@"Doc-To-Help project Name must be a valid folder name.",
															@"Doc-To-Help プロジェクト名は正しいフォルダ名でなければなりません。");
				htGetStr.Add(@"Doc-To-Help project location cannot be inside the folder of the project you are converting.",
															@"Doc-To-Help プロジェクトは、変換しようとしているプロジェクトのフォルダ内に配置することはできません。");
				htGetStr.Add("Error creating Doc-To-Help project directory {0}: \r\n{1}",
															"Doc-To-Help プロジェクトのディレクトリ {0} の生成エラー: \r\n{1}");
				htGetStr.Add(@"Enter encryption key",
															@"暗号化キーの入力");
				htGetStr.Add("Error in parsing RoboHelp project file: \r\n{0}",
															"RoboHelp プロジェクトファイルの解析中のエラー: \r\n{0}");
				htGetStr.Add(@"RoboHelp project file {0} not found",
															@"RoboHelp プロジェクトファイル {0} が見つかりません。");
				htGetStr.Add("Can't convert TOC of RoboHelp layout '{0}'.\r\n{1}",
															"RoboHelp の目次レイアウト '{0}' を変換できません。\r\n{1}");
				htGetStr.Add(@"Parsing RoboHelp project file",
															@"RoboHelp プロジェクトファイルを解析しています");
				htGetStr.Add(@"Converting RoboHelp layouts",
															@"RoboHelp レイアウトを変換しています");
				htGetStr.Add(@"Converting HTML files to XHTML format",
															@"Converting HTML files to XHTML format");

				// Both format items are kept: the expression in {0} and the error detail after the
				// line break in {1}.
				htGetStr.Add("Can't convert conditional build expression: {0}\r\n{1}",						"条件付きビルド表現：{0} を変換できません\r\n{1}");


				//=== Encryption form
				Hashtable htEncription = new Hashtable();
				// The frmEncryptionKey table is filled completely before being stored in htForms.
				// "OK" maps to itself.
				htEncription.Add("Cancel", "キャンセル");
				htEncription.Add("OK", "OK");
				htEncription.Add("Enter encryption key, a string up to 8 characters:",	"暗号化キー（最大８文字）の入力:");
				htEncription.Add("String to decrypt:",					"解読する文字列:");
				htEncription.Add("Decrypted string:",					"解読された文字列:");
				htEncription.Add("Decrypt",								"解読");
				htEncription.Add("Encrypt",								"暗号化");
				htEncription.Add("Encrypted string:",	"暗号化された文字列:");
				htEncription.Add("String to encrypt:",	"暗号化する文字列:");
				htEncription.Add("Log Encryption", "暗号化ログ");
				// The form table is added to htForms last, so if an earlier Add throws, htForms
				// gets no entry for this form.
				htForms.Add("frmEncryptionKey", htEncription);

				
				//=== Main form
				Hashtable htMainForm = new Hashtable();
				// The frmMain table is built and registered the same way as the encryption form.
				htMainForm.Add("&Browse", "表示(&B)");
				htMainForm.Add("Please select a project file {0} for coversion using the Browse button.", "変換するプロジェクトファイルを選択してください。");
				htMainForm.Add("Browse..", "表示..");
				htMainForm.Add("Location:", "場所:");
				htMainForm.Add("Name:", "名前:");
				htMainForm.Add("Please enter the name of the Doc-To-Help project and the location where you would like the project to be created.\r\n\r\nThe Doc-To-Help project will be created in a sub-folder of the Location folder.",
															"Doc-To-Help プロジェクト名と、プロジェクトを作成する場所を入力してください。\r\n\r\nDoc-To-Help プロジェクトは Location フォルダのサブフォルダに生成されます。");
				// These repeat entries already in htGetStr because each form table is a separate
				// Hashtable. Their values must be kept in step by hand.
				htMainForm.Add("Wait...",										"お待ちください...");
				htMainForm.Add("&Next >",										"次へ(&N) >");
				htMainForm.Add("< &Back",										"< 戻る(&B)");
				htMainForm.Add("C&ancel",										"キャンセル(&A)");
				htMainForm.Add("Convert HTML Help Project to Doc-To-Help", "HTML Help プロジェクトを Doc-To-Help に変換");
				// The value equals the key, so this caption stays in English.
				htMainForm.Add("Select new project name and location", "Select new project name and location");
				// The form name is the htForms key, and its table holds that form's captions.
				htForms.Add("frmMain", htMainForm);
			}
    	}
	}
}
