/*
 * Fills two lookup tables with Japanese translations of English interface and message text, but
 * only when the locale starts with "ja". htGetStr maps each English source string to its
 * translation. htForms maps a form name to a separate table of that form's control captions. A
 * lookup key must match the English text exactly, including line breaks, spaces and placeholders.
 * Each translation is a format string filled with the same arguments as the English one.
 */
namespace C1.Util.Localization
{
    using System.Collections;
    using System;

    /// <summary>
    /// Holds no state of its own; the caller owns both tables and keeps using them after InitTables
    /// returns.
    /// </summary>
    internal class StringTables
    {
        /// <summary>
        /// Entries go in through Hashtable.Add, which throws ArgumentException for a key already
        /// present, so neither table may already hold any of these keys. Calling this twice on the
        /// same tables throws at the first repeated key, and the entries added before it stay in
        /// place. A null locale throws NullReferenceException before anything is added.
        /// </summary>
        internal static void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
        {
            // StartsWith(string) compares using the current culture, so "ja" and "ja-JP" both take
            // this branch. For any other locale the method returns with both tables unchanged.
            if(locale.StartsWith("ja"))
            {
                // Keys are the English text exactly as callers pass it; the "(R)" here and the "®"
                // two entries below are different characters, and a key that differs by one
                // character finds nothing.
                htGetStr.Add("Convert a RoboHelp(R) Word Project to Doc-To-Help", "RoboHelp(R) Word プロジェクトを Doc-To-Help に変換");
                htGetStr.Add("Convert a WinHelp Project to Doc-To-Help", "WinHelp プロジェクトを Doc-To-Help に変換");
                htGetStr.Add("This wizard will convert a RoboHelp® Word project to a Doc-To-Help project.", "このウィザードは RoboHelp(R) Word プロジェクトを Doc-To-Help プロジェクトに変換します。");
                htGetStr.Add("This wizard will convert a WinHelp project to a Doc-To-Help project.\r\n\r\nYou can use it to convert a WinHelp project created in any help authoring tool to Doc-To-Help.\r\n\r\nIf you do not have the .hpj file, you can create one by decompiling the .hlp file. To do so, use a third-party decompilation tools. We recommend the freeware HelpDeco utility http://tools.example/helpdeco.htm.", "このウィザードは WinHelp プロジェクトを Doc-To-Help プロジェクトに変換します。\r\nどんな WinHelp 用ヘルプオーサリングツールを用いて作成したプロジェクトでも、これを用いて Doc-To-Help に変換することができます。");
                // A file dialog filter made of pipe-separated description and pattern pairs. The
                // translation keeps the same number of '|' separators and leaves the patterns
                // themselves unchanged.
                htGetStr.Add("WinHelp Project Files (*.hpj)|*.hpj|All Files (*.*)|*.*", "WinHelp プロジェクトファイルs (*.hpj)|*.hpj|すべてのファイル (*.*)|*.*");
                htGetStr.Add("* Converting Glossary", "* グロサリの変換");
                htGetStr.Add("Converting conditional build tags", "条件付きビルドタグの変換");
                // {0} and {1} mark format placeholders; every index used in the translation must
                // be one the caller supplies, or string.Format throws FormatException.
                htGetStr.Add("Doc-To-Help does not convert section {0} in .hpj project file. That section is ignored", "Doc-To-Help は .hpj プロジェクトファイル内のセクション {0} を変換できません。このセクションは無視されます。");
                htGetStr.Add("Doc-To-Help does not convert property '{0}' in .hpj project file. The property value is ignored", "Doc-To-Help は .hpj プロジェクトファイル内のプロパティ '{0}' を変換できません。このプロパティ値は無視されます。");
                htGetStr.Add("Doc-To-Help does not convert property '{0}' in TOC file. The property value is ignored", "Doc-To-Help は TOC ファイル内のプロパティ '{0}' を変換できません。このプロパティ値は無視されます。");
                htGetStr.Add("Doc-To-Help does not convert TOC items with WinHelp macros. These TOC items are ignored", "Doc-To-Help は TOC ファイル内のWinHelp マクロを含む TOC 項目を変換できません。このTOC 項目は無視されます。");
                htGetStr.Add("Doc-To-Help does not convert 'File' property in TOC items. That property is ignored", "Doc-To-Help は TOC 項目内の 'File' プロパティを変換できません。このプロパティは無視されます。");
                htGetStr.Add("Doc-To-Help does not convert 'Window' property in TOC items. That property is ignored", "Doc-To-Help は TOC 項目内の 'Window' プロパティを変換できません。このプロパティは無視されます。");
                htGetStr.Add("Doc-To-Help does not convert {mci} multimedia statements", "Doc-To-Help は {mci} マルチメディア ステートメントを変換できません。");
                htGetStr.Add("Doc-To-Help does not convert {ew*} embedded window statements", "Doc-To-Help は {ew*} 埋め込みウィンドウ ステートメントを変換できません。");
                htGetStr.Add("Doc-To-Help does not convert customized topic browse sequence ('+' footnotes with browse code)", "Doc-To-Help はカスタマイズしたトピックの参照シーケンス(ブラウザコードを含む '+' 脚注)を変換できません。");
                // A placeholder can move to another place in the translated sentence, because
                // string.Format matches placeholders by index and not by position.
                htGetStr.Add("File not converted because it is located outside project directory: {0}", "このファイルはプロジェクトのディレクトリ {0} 外にあるため、変換されません。");
                htGetStr.Add("Doc-To-Help does not convert RoboHelp macros. These macros are ignored", "Doc-To-Help は RoboHelp のマクロを変換しません。これらのマクロは無視されます。");
                htGetStr.Add("Invalid context id format '{0}' in .hpj project file", ".hpj プロジェクトファイル内のコンテキストIDの書式 '{0}' が不正です。");
                htGetStr.Add("Invalid alias format '{0}' in .hpj project file", ".hpj プロジェクトファイル内のエイリアスの書式 '{0}' が不正です。");
                // This key ends with a space after the closing quote; that space is part of the
                // key, so a lookup without it finds no entry.
                htGetStr.Add("Invalid property format in .hpj project file: '{0}' ", ".hpj プロジェクトファイル: '{0}' 内のプロパティの書式が不正です。");
                // Window messages take the window name as {0} and the rejected text as {1}; the
                // translation keeps both indexes.
                htGetStr.Add("Invalid caption format for window '{0}': {1}. All properties of this window are set to their default values", "ウィンドウキャプションの書式 '{0}': {1} が不正です。 このウィンドウのすべてのプロパティ値はデフォルトに設定されます。");
                htGetStr.Add("Invalid position format for window '{0}': {1}. All properties of this window except caption are set to their default values", "ウィンドウの位置の書式 '{0}': {1} が不正です。キャプションを除き、このウィンドウのすべてのプロパティ値はデフォルトに設定されます。");
                htGetStr.Add("Invalid color format for window '{0}': {1}. Color and state of this window are set to their default values", "ウィンドウの色の書式 '{0}': {1} が不正です。色とウィンドウ状態はデフォルト値に設定されます。");
                htGetStr.Add("Invalid context id value '{0}' in .hpj project file", ".hpj プロジェクトファイル内のコンテキストID値 '{0}' が不正です。");
                // The translation uses {0} twice; string.Format allows an index to repeat, so the
                // property name appears in two places in the translated text.
                htGetStr.Add("Invalid property value in .hpj project file: '{0}={1}'", ".hpj プロジェクトファイル: '{0}={1}' 内のプロパティ値 '{0}' が不正です。");
                htGetStr.Add("Invalid window name in .hpj project file: '{0}'", ".hpj プロジェクトファイル内のウィンドウ名 '{0}' が不正です。");
                htGetStr.Add("Invalid position value for window '{0}': {1}", "ウィンドウの位置 '{0}': {1} が不正です。");
                htGetStr.Add("Invalid buttons value for window '{0}': {1}", "ウィンドウのボタンの値 '{0}': {1} が不正です。");
                htGetStr.Add("Invalid color value for window '{0}': {1}", "ウィンドウの色の値 '{0}': {1} が不正です。");
                htGetStr.Add("Invalid state value for window '{0}': {1}", "ウィンドウの状態値 '{0}': {1} が不正です。");
                // {0} is the rejected item's title; the message says the item is dropped, not
                // repaired.
                htGetStr.Add("Invalid TOC item '{0}'. The title of a item must contain visible text. The TOC item is ignored", "TOC 項目 '{0}' が不正です。この項目のタイトルには表示されるテキストが含まれねばなりません。この TOC 項目は無視されます。");
                htGetStr.Add("Invalid TOC item level '{0}'. The TOC item is ignored", "TOC 項目のレベル '{0}' が不正です。この TOC 項目は無視されます。");
                htGetStr.Add("Duplicate alias in .hpj project file: '{0}'", ".hpj プロジェクトファイル: '{0}' が重複しています。");
                htGetStr.Add("Duplicate source file in .hpj project file: '{0}'", ".hpj プロジェクトファイル: '{0}' 内でソースファイルが重複しています。");
                // Two messages with opposite rules: for windows the first definition wins, and for
                // properties the last value wins. Each translation states the same rule as its
                // key.
                htGetStr.Add("Duplicate window in .hpj project file: '{0}'. First window definition is used, others ignored", ".hpj プロジェクトファイル: '{0}' 内でウィンドウが重複しています。最初のウィンドウ定義が使用され他は無視されます。");
                htGetStr.Add("Duplicate property in .hpj project file: '{0}'. Last property value is used, others ignored", ".hpj プロジェクトファイル: '{0}' 内でプロパティが重複しています。最後のプロパティ値が使用され他は無視されます。");
                htGetStr.Add("Duplicate topic id '{0}' in MAP section of .hpj project file. First context id is used, others ignored", ".hpj プロジェクトファイル内の MAP セクションでトピックID '{0}' が重複しています。最初のコンテキストIDが使用され他は無視されます。");
                htGetStr.Add("Duplicate directory '{0}' in .hpj project property '{1}'", ".hpj プロジェクトプロパティ '{1}' 内でディレクトリ '{0}' が重複しています。");
                // Same wording as the MAP-section message but without a source location, so the
                // two are separate keys with separate translations.
                htGetStr.Add("Duplicate topic id '{0}'", "トピックID '{0}' が重複しています。");
                htGetStr.Add("Can't read include file '{0}' defined in .hpj project section {1}", "ヘルププロジェクトのセクション {1} 内で定義されたインクルードファイル '{0}' を読み込めません。");
                htGetStr.Add("Can't read include file '{0}' defined in TOC file", "TOC ファイル内で定義されたインクルードファイル '{0}' を読み込めません。");
                // Keys that start with \r\n carry a leading line break, and the translations keep
                // it, so the text starts on a new line wherever it is appended.
                htGetStr.Add("\r\nKeyword '{0}' and all its subkeywords are not saved in the project", "\r\nキーワード '{0}' およびすべてのそのサブキーワードはプロジェクト内に保存されません。");
                htGetStr.Add("\r\nTopics indexed by keyword '{0}' are not saved in the Index", "\r\nキーワード '{0}' に割り付けられたトピックば索引内に保存されません。");
                htGetStr.Add("\r\nTOC item '{0}' and all its subitems are not saved in the project", "\r\nTOC 項目 '{0}' およびすべてのそのサブ項目はプロジェクト内に保存されません。");
                htGetStr.Add("Can't create directory for default WinHelp bitmaps", "WinHelp のデフォルト ビットマップのためのディレクトリを生成することができません。");
                htGetStr.Add("Can't create TOC automatically built from topics", "トピックから自動的に作成する TOC を生成することができません。");
                htGetStr.Add("Can't create paragraph style '{0}' in the project.", "プロジェクト内の段落スタイル '{0}' を生成することができません。");
                // In this entry and the "Can't ..." entries after it, the last placeholder follows
                // \r\n, so whatever fills it appears on a line of its own.
                htGetStr.Add("Can't create topic type '{0}' in the project.\r\n{1}", "プロジェクト内のトピックタイプ '{0}' を生成することができません。\r\n{1} ");
                htGetStr.Add("Can't create topic '{0}' in the project.\r\n{1}", "プロジェクト内のトピック '{0}' を生成することができません。\r\n{1}");
                // Three arguments: the translation puts {1} before {0} to fit Japanese word order,
                // and {2} stays after the line break.
                htGetStr.Add("Can't create link tag '{0}' for topic '{1}' in the project.\r\n{2}", "プロジェクト内の '{1}' トピックに対するリンクタグ '{0}'を生成することができません。\r\n{2}");
                htGetStr.Add("Can't create context id '{0}' for topic '{1}' in the project.\r\n{2}", "プロジェクト内のトピック '{1}' に対するコンテキストID '{0}' を生成することができません。\r\n{2} ");
                htGetStr.Add("Can't create character style '{0}' in the project", "プロジェクト内の文字スタイル '{0}' を生成することができません。");
                htGetStr.Add("Can't create glossary in the project", "プロジェクト内のグロサリを生成することができません。");
                htGetStr.Add("Can't disable RoboHelp startup macros", "RoboHelp のスタートアップ マクロを有効にすることができません。");
                // {0} is a file name, and the '.dot' extension in the text is kept verbatim in the
                // translation.
                htGetStr.Add("Can't restore RoboHelp startup macros. To restore RoboHelp startup macros manualy, change extension to '.dot' in file '{0}'", "RoboHelp のスタートアップ マクロを再保存することができません。RoboHelp のスタートアップ マクロを手動で再保存するには、ファイル '{0}' の拡張子を '.dot' に変更してください。");
                htGetStr.Add("Can't add Doc-To-Help style '{0}' to document '{1}'", "Doc-To-Help のスタイル '{0}' を文書 '{1} に追加することができません。");
                htGetStr.Add("Can't copy Doc-To-Help style '{0}' to document '{1}'.\r\n{2}", "Doc-To-Help のスタイル '{0}' を文書 '{1}' にコピーすることができません。\r\n{2}");
                htGetStr.Add("Can't set topic '{0}' as default topic.\r\n{1}", "トピック '{0}' をデフォルトのトピックとして設定することができません。\r\n{1}");
                htGetStr.Add("Can't convert list paragraph '{0}'.\r\n{1}", "箇条書き段落 '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert statement '{0}'.\r\n{1}", "説明 '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert hotspot '{0}'.\r\n{1}", "ホットスポット '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert topic id '{0}'.\r\n{1}", "トピックID '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert keywords '{0}'.\r\n{1}", "キーワード '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert A-keywords '{0}'.\r\n{1}", "A-キーワード '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert conditional build tags '{0}'.\r\n{1}", "条件付きビルドタグ '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert macro list '{0}'.\r\n{1}", "マクロ一覧 '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert display title '{0}'.\r\n{1}", "表示タイトル '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert contents title '{0}'.\r\n{1}", "目次タイトル '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert context id '{0}'.\r\n{1}", "コンテキストID '{0}' を変換することができません。\r\n{1}");
                htGetStr.Add("Can't convert glossary.\r\n{0}", "グロサリを変換することができません。\r\n{0}");
                htGetStr.Add("Can't change paragraph style to a non-topic style for '{0}'", "段落スタイルを '{0}' に対するトピックなしのスタイルに変更することができません。");
                htGetStr.Add("Include file '{0}' defined in .hpj project section {1} does not exist", ".hpj のプロジェクトセクション {1} 内で定義されたインクルードファイル '{0}' が存在しません。");
                htGetStr.Add("Include file '{0}' defined in in TOC file does not exist", "TOC ファイル内で定義されたインクルードファイル '{0}' が存在しません。");
                htGetStr.Add("Source file '{0}' does not exist", "ソースファイル '{0}' が存在しません。");
                htGetStr.Add("Directory '{0}' defined in .hpj project property '{1}' does not exist", ".hpj プロジェクトのプロパティ '{1}' 内で定義されたディレクトリ '{0}' が存在しません。");
                htGetStr.Add("Picture file '{0}' does not exist", "ピクチャファイル '{0}' が存在しません。");
                // The length-limit entries share one pattern, with {0} naming the item that was
                // cut. The 255 here is only message text; nothing in this method checks a length.
                htGetStr.Add("Value of project property '{0}' exceeds 255 characters in length. It is truncated", "プロジェクトのプロパティ値 '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("WinHelp macro list in section '{0}' exceeds 255 characters in length. It is truncated", "セクション '{0}' 内の WinHelp マクロ一覧の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("WinHelp macro list for topic '{0}' exceeds 255 characters in length. It is truncated", "トピック '{0}' に対する WinHelp マクロ一覧の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Caption of window '{0}' exceeds 255 characters in length. It is truncated", "ウィンドウ '{0}' のキャプションの長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Keyword '{0}' exceeds 255 characters in length. It is truncated", "キーワード '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("A-keyword '{0}' exceeds 255 characters in length. It is truncated", "A-キーワード '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Conditional build tag '{0}' exceeds 255 characters in length. It is truncated", "条件付きビルドタグ '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("TOC item title '{0}' exceeds 255 characters in length. It is truncated", "TOC 項目のタイトル '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Condition string '{0}' exceeds 255 characters in length. It is truncated", "条件文字列 '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Display title '{0}' exceeds 255 characters in length. It is truncated", "表示タイトル '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Contents title '{0}' exceeds 255 characters in length. It is truncated", "目次タイトル '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Topic title '{0}' exceeds 255 characters in length. It is truncated", "トピックタイトル '{0}' の長さが 255 文字を超えたため、切り取られます。");
                htGetStr.Add("Relative picture path '{0}' is converted to absolute path", "画像の相対パス '{0}' は絶対パスに変換されます。");
                // A short prefix whose trailing space after the colon is kept in the translation,
                // so text appended after it stays separated.
                htGetStr.Add("<Warning>: ", "<警告>: ");
                // Progress messages with no placeholders; they are looked up and shown as plain
                // strings.
                htGetStr.Add("Parsing WinHelp project file", "WinHelp プロジェクトファイルを解析しています。");
                htGetStr.Add("Parsing TOC file", "TOC ファイルを解析しています。");
                htGetStr.Add("Creating Doc-To-Help project", "Doc-To-Help プロジェクトを生成しています。");
                htGetStr.Add("Copying source files", "ソースファイルをコピーしています。");
                htGetStr.Add("Converting WinHelp project options", "WinHelp プロジェクトのオプションを変換しています。");
                htGetStr.Add("Converting WinHelp project build tags", "WinHelp プロジェクトのビルドタグを変換しています。");
                htGetStr.Add("Converting WinHelp project windows", "WinHelp プロジェクトのウィンドウを変換しています。");
                htGetStr.Add("Processing RTF files", "RTF ファイルを処理しています。");
                htGetStr.Add("Updating topic properties", "トピックのプロパティを更新しています。");
                htGetStr.Add("Converting index", "索引を変換しています。");
                htGetStr.Add("Converting TOC", "目次を変換しています。");
                htGetStr.Add("Conversion Complete", "完了しました。");
                htGetStr.Add("Changing template", "テンプレートを変更しています。");
                htGetStr.Add("Converting lists", "一覧を変換しています。");
                htGetStr.Add("Converting statements", "説明を変換しています。");
                htGetStr.Add("Converting links", "リンクを変換しています。");
                htGetStr.Add("Converting topics", "トピックを変換しています。");
                htGetStr.Add("Converting map", "マップを変換しています。");
                htGetStr.Add("Converting styles", "スタイルを変換しています。");
                htGetStr.Add("Adding topics", "トピックを追加しています。");
                htGetStr.Add("Saving file", "ファイルを保存しています。");
                htGetStr.Add("Doc-To-Help internal error: Error writing to table 'properties'", "Doc-To-Help の内部エラー: 'properties' テーブルへの書き込みエラー");
                htGetStr.Add("Error reading project file \r\n{0}", "プロジェクトファイルの読み込みエラー \r\n{0}");
                htGetStr.Add("TOC file {0} not found", "TOC ファイル {0} が見つかりません。");
                htGetStr.Add("Error in parsing TOC file: \r\n{0}", "TOC ファイル解析中のエラー: \r\n{0}");
                htGetStr.Add("Next >", "次へ >");
                // The ampersand marks the access key. The translation puts it in a trailing "(&C)"
                // form, so the shortcut letter stays the same as in the English caption.
                htGetStr.Add("&Convert", "変換(&C)");
                htGetStr.Add("Please select a project file for coversion.", "変換するプロジェクトファイルを選択してください。");
                htGetStr.Add("Doc-To-Help Conversion Wizard", "Doc-To-Help 変換ウィザード");
                htGetStr.Add("File '{0}' is not found.", "ファイル '{0}' が見つかりません。");
                htGetStr.Add("Please select Doc-To-Help project location.", "Doc-To-Help プロジェクトの場所を選択してください。");
                htGetStr.Add("Folder {0} does not exist.", "フォルダ {0} が存在しません。");
                htGetStr.Add("Doc-To-Help project location cannot be inside the folder of the project you are converting.", "Doc-To-Help プロジェクトは、変換しようとしているプロジェクトのフォルダ内に配置することはできません。");
                htGetStr.Add("Folder {0} already exists.", "フォルダ {0} は既に存在します。");
                htGetStr.Add("Doc-To-Help project Name must be a valid folder name.", "Doc-To-Help プロジェクト名は正しいフォルダ名でなければなりません。");
                htGetStr.Add("Wait...", "お待ちください...");
                htGetStr.Add("Error", "エラー");
                htGetStr.Add("The project has been successfully converted.", "プロジェクトの変換に成功しました。");
                // {0} receives the number of warnings.
                htGetStr.Add("The project has been converted with {0} warnings.", "このプロジェクトは {0} 個の警告付きで変換されました。");
                htGetStr.Add("Error in conversion: \r\n{0}", "変換中のエラー: \r\n{0}");
                htGetStr.Add("&Close", "閉じる(&C)");
                htGetStr.Add("Doc-To-Help Project Location", "Doc-To-Help プロジェクトの場所");
                htGetStr.Add("&Next >", "次へ(&N) >");
                // One message spread over several lines by \r\n, with each following line starting
                // with a space; the translation keeps the same breaks.
                htGetStr.Add("-Table of Contents in the Doc-To-Help project is customized.\r\n To see the customized TOC in Doc-To-Help, go to the Contents tab.\r\n To reset TOC to automatic (built automatically from source files), use File|Rebuild Automatic Contents.", "- Doc-To-Help プロジェクトの目次がカスタマイズされました。\r\n カスタマイズされた目次を見るには、Doc-To-Help の目次タブを開いてください。\r\n これをリセットして自動生成された目次（ソースファイルから自動的にビルド）に戻すには、「ファイル | 自動的な目次の再ビルド」を使用してください。");
                htGetStr.Add("Parsing RoboHelp project file", "RoboHelp プロジェクトファイルを解析しています。");
                htGetStr.Add("Converting RoboHelp layouts", "RoboHelp のレイアウトを変換しています。");
                htGetStr.Add("Converting MS Word files to XHTML format", "Converting MS Word files to XHTML format");
                htGetStr.Add("RoboHelp project file {0} not found", "RoboHelp プロジェクトファイル {0} が見つかりません。");
                htGetStr.Add("Error in parsing RoboHelp project file: \r\n{0}", "RoboHelp プロジェクトファイルの解析中のエラー: \r\n{0}");
                htGetStr.Add("Please specify Doc-To-Help project name.", "Doc-To-Help プロジェクト名を指定してください。");
                htGetStr.Add("Error creating Doc-To-Help project directory {0}: \r\n{1}", "Doc-To-Help プロジェクトのディレクトリ {0} の生成エラー: \r\n{1}");
                htGetStr.Add("RoboHelp is running. To convert RoboHelp project, please close RoboHelp and try again.", "RoboHelp が実行中です。RoboHelp プロジェクトを変換するには、RoboHelp の実行を中止してから再度トライしてください。");
                htGetStr.Add("Doc-To-Help does not support parentheses in conditional build expression. Parentheses are ignored.", "Doc-To-Help は条件付きビルド表現内の括弧をサポートしません。括弧は無視されます。");
                htGetStr.Add("Can't convert conditional build expression: {0}\r\n{1}", "条件付きビルド表現：{0}\r\n{1} が変換できません。");
                htGetStr.Add("Can't convert TOC of RoboHelp layout '{0}'.\r\n{1}", "RoboHelp レイアウトの目次 '{0}' が変換できません");
                htGetStr.Add("Folder {0} does not exist. Do you want to create it?", "{0} フォルダが存在しません。作成しますか？");
                htGetStr.Add("Can't convert conditional text.\r\n{0}", "条件付きテキストを変換できません。\n{0}");
                // A new table is created on each call to hold one form's captions. Because it is
                // separate from htGetStr, keys such as "Wait..." and "&Next >" can appear in both
                // without a duplicate-key exception.
                System.Collections.Hashtable dlgWizard = new Hashtable();
                dlgWizard.Add("&Browse", "表示(&B)");
                dlgWizard.Add("Please select a project file (.hpj) for conversion using the Browse button.", "変換するプロジェクトファイルを選択してください。");
                dlgWizard.Add("Browse..", "表示..");
                dlgWizard.Add("Location:", "場所:");
                dlgWizard.Add("Name:", "名前:");
                // Two paragraphs separated by \r\n\r\n; the translation keeps both breaks so the
                // layout of the text is the same.
                dlgWizard.Add("Please enter the name of the Doc-To-Help project and the location where you would like the project to be created.\r\n\r\nThe Doc-To-Help project will be created in a sub-folder of the Location folder.", "Doc-To-Help プロジェクト名と、プロジェクトを作成する場所を入力してください。\r\n\r\nDoc-To-Help プロジェクトは Location フォルダのサブフォルダに生成されます。");
                dlgWizard.Add("Wait...", "お待ちください...");
                dlgWizard.Add("C&ancel", "キャンセル(&A)");
                dlgWizard.Add("< &Back", "< 戻る(&B)");
                dlgWizard.Add("&Next >", "次へ(&N) >");
                // This key has two spaces before "to", so it differs from the htGetStr key with
                // one space and matches only a caption written exactly this way.
                dlgWizard.Add("Convert a WinHelp Project  to Doc-To-Help", "WinHelp プロジェクトを Doc-To-Help に変換");
                dlgWizard.Add("Select new project name and location", "Select new project name and location");
                // The form's table becomes reachable only once it is stored here, and lookups for
                // that form must use the name "WizardDialog". Add throws if htForms already holds
                // that name.
                htForms.Add("WizardDialog", dlgWizard);
            }
        }
    }
}
