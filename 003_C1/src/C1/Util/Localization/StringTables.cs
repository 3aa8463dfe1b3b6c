/*
 * Fills two caller-supplied Hashtables with Japanese text for English UI strings when the locale
 * name starts with "ja", and leaves them untouched for any other locale. htGetStr ends up as one
 * flat map from an English string to its translation. htForms maps a form name to a nested
 * Hashtable holding that form's own English-to-Japanese pairs. Lookups are by exact key, so
 * callers must pass the English text with the same case, spacing, punctuation and placeholders as
 * written here. Hashtable.Add throws on an existing key, so the tables must not already hold these
 * keys, and a second call with the same tables throws.
 */
namespace C1.Util.Localization
{
	using System.Collections;

	/// <summary>
	/// Holds no state of its own. Its single static method writes only into the tables it is given,
	/// so the caller owns those tables and decides when to fill them.
	/// </summary>
	internal class StringTables
	{
		/// <summary>
		/// Adds the Japanese entries in a fixed order, mixing flat strings and form tables, and
		/// returns nothing; its results are seen only through the two tables. Nothing is cleared
		/// first. A null locale throws NullReferenceException at StartsWith. Null tables throw only
		/// when the locale matches, at the first Add into them. If an Add throws partway, the
		/// entries already added stay in place. For example, with an empty htGetStr but an htForms
		/// that already holds "AddDialog", htGetStr is filled through "Action" before the
		/// exception.
		/// </summary>
		internal static void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
			// string.StartsWith(string) compares with the current culture and is case-sensitive.
			// So "ja" and "ja-JP" match, while "en-US", "" and "JA" do not and leave both tables
			// as they came in. Any name that merely begins with these two letters also matches.
			if (locale.StartsWith("ja"))
			{
				#region getString strings

				// Each key is the English text the calling code passes in, and the value is what
				// it gets back instead. A repeated key in htGetStr would throw, so every new entry
				// needs a key not used anywhere else in this flat table. That includes the later
				// groups added below the form regions.
				htGetStr.Add("This is a predefined theme. It cannot be deleted.", "これは、組み込みのテーマです。削除することはできません。");
				htGetStr.Add("Are you sure you want to delete theme '{0}'?", "テーマ '{0}' を削除してもよろしいですか？");
				// Numbered placeholders such as {0} stay in the value, so the same string.Format
				// arguments apply to either text. With "Dark" as the argument, this gives "Dark -
				// テーマのプロパティ".
				htGetStr.Add("{0} - Theme Properties", "{0} - テーマのプロパティ");
				htGetStr.Add("The theme will be upgraded to the new format.", "テーマは新しいフォーマットに更新されます。");
				// The \n escapes are copied into the value at the same places, so the line break
				// before the path and the blank line after it survive translation.
				htGetStr.Add("Theme properties file is not found:\n{0}\n\nDo you want to create it with default values?", "テーマのプロパティファイルが見つかりません:\n{0}\n\nデフォルト値を用いてこれらを作成しますか？");
				htGetStr.Add("Enter new theme name.", "新しいテーマ名を入力してください。");
				htGetStr.Add("A theme with such name already exists.", "その名前のテーマは既に存在します。");
				htGetStr.Add("Cannot copy theme: Source theme not found.", "テーマをコピーできません: 元となるテーマが見つかりません。");
				htGetStr.Add("Doc-To-Help Themes folder has no predefined themes. You need to reinstall Doc-To-Help to be able to add themes.", "Doc-To-Helpのテーマフォルダに、組み込みのテーマが存在しません。テーマを追加できるようにするには、Doc-To-Helpを再インストールしてください。");
				// The doubled backslash is the C# escape for one backslash. The '|' characters
				// here are part of a displayed character list, not filter separators, and the
				// value repeats the list exactly.
				htGetStr.Add("Theme name cannot contain following characters: \\ | / < > * ?", "テーマの名前に次の文字を含めることはできません: \\ | / < > * ?");
				htGetStr.Add("Save Picture", "画像の保存");
				htGetStr.Add("Choose Picture", "画像の選択");
				// The leading space is part of the key, so a lookup without it finds nothing; the
				// value keeps the space too.
				htGetStr.Add(" Cannot display this picture", " この画像を表示できません");
				htGetStr.Add("Only pictures from the Doc-To-Help Themes\\Images folder can be used in themes.\r\nYou will now be prompted to copy this picture file to the Themes\\Images folder.", "テーマでは、Doc-To-Helpの Themes\\Images フォルダの画像のみ使用できます。\r\nこの画像を Themes\\Images フォルダにコピーすることをお勧めします。");
				// Filter strings alternate description and pattern segments, split by '|'. This
				// one has 14 segments, i.e. 7 pairs. The value keeps every pattern and the segment
				// count and changes only descriptions, so each pattern stays paired with its own
				// description.
				htGetStr.Add("All Picture Files (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf|CompuServ Graphics Interchange (*.gif)|*.gif|JPEG Compliant (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Windows Bitmap (*.bmp)|*.bmp|Windows Meta File (*.wmf)|*.wmf|All Files (*.*)|*.*", "すべての画像ファイル (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf|CompuServ Graphics Interchange (*.gif)|*.gif|JPEG Compliant (*.jpg;*.jpeg)|*.jpg;*.jpeg|Portable Network Graphics (*.png)|*.png|Windows Bitmap (*.bmp)|*.bmp|Windows Meta File (*.wmf)|*.wmf|すべてのファイル (*.*)|*.*");
				// Numbered sample labels: the number is part of each key rather than a format
				// argument, so no {0} substitution happens and each label is looked up by its full
				// text.
				htGetStr.Add("child 1", "子 1");
				htGetStr.Add("child 2", "子 2");
				htGetStr.Add("child 3", "子 3");
				htGetStr.Add("first keyword", "第1キーワード");
				htGetStr.Add("second keyword", "第2キーワード");
				htGetStr.Add("third keyword", "第3キーワード");
				htGetStr.Add("Sample Topic", "サンプルトピック");
				htGetStr.Add("First Topic", "第1トピック");
				htGetStr.Add("Second Topic", "第2トピック");
				htGetStr.Add("Third Topic", "第3トピック");
				htGetStr.Add("Fourth Topic", "第4トピック");
				htGetStr.Add("Click here", "ここをクリックしてください");
				// Another key with a leading space; the value keeps it as well. "Click here" is a
				// separate entry, so the two pieces are looked up one by one.
				htGetStr.Add(" to continue.", " 続けます。");
				htGetStr.Add("Your browser does not support frames.", "ブラウザはフレームをサポートしていません。");
				// This key differs from the one above in wording and in its missing period, so
				// both are separate entries even though their values are the same text.
				htGetStr.Add("Browser does not support frames", "ブラウザはフレームをサポートしていません。");
				htGetStr.Add("Theme Designer", "テーマデザイナ");
				htGetStr.Add("Cannot save theme properties", "テーマのプロパティを保存できません");
				htGetStr.Add("Invalid Doc-To-Help theme folder name:\n{0}", "DocToHelpのテーマフォルダ名が不正です:\n{0}");
				htGetStr.Add("Doc-To-Help Themes folder not found.", "DocToHelpのテーマフォルダが見つかりません。");
				htGetStr.Add("Folder '{0}' for Doc-To-Help themes does not exist.", "DocToHelpのテーマフォルダ '{0}' が存在しません。");
				htGetStr.Add("Cannot find theme properties file in folder:\n{0}", "テーマのプロパティファイルが次のフォルダ内に見つかりません:\n{0}");
				htGetStr.Add("Theme properties file has invalid format.", "テーマのプロパティファイルのフォーマットが不正です。");
				htGetStr.Add("Unknown target platform for theme folder\n{0}", "テーマフォルダに対するターゲットのプラットフォームが未知です。\n{0}");
				htGetStr.Add("Next", "次へ");
				htGetStr.Add("Index", "索引");
				htGetStr.Add("Layout", "レイアウト");
				htGetStr.Add("Commands", "コマンド");
				// Different keys may share one value. "Contents" here and "Table of Contents"
				// below both map to 目次, and a Hashtable allows repeated values.
				htGetStr.Add("Contents", "目次");
				htGetStr.Add("Previous", "前へ");
				htGetStr.Add("TOC Item", "TOC項目");
				htGetStr.Add("Background", "背景");
				htGetStr.Add("Topic Text", "トピックのテキスト");
				htGetStr.Add("Index Item", "索引項目");
				htGetStr.Add("Popup Window", "ポップアップウィンドウ");
				htGetStr.Add("Navigation Bar", "ナビゲーションバー");
				htGetStr.Add("Secondary Window", "第2ウィンドウ");
				htGetStr.Add("Table of Contents", "目次");
				htGetStr.Add("Customize", "カスタマイズ");
				htGetStr.Add("Search", "検索");
				htGetStr.Add("Synchronize TOC", "目次の同期");
				htGetStr.Add("Search Result Item", "検索結果項目");
				htGetStr.Add("Strings", "文字列");
				htGetStr.Add("Messages", "メッセージ");
				htGetStr.Add("Message files", "メッセージファイル");
				htGetStr.Add("Lookup Pane", "索引検索ペイン");
				htGetStr.Add("Item List Pane", "項目一覧ペイン");
				htGetStr.Add("Search Pane", "検索ペイン");
				htGetStr.Add("Menu", "メニュー");
				htGetStr.Add("Normal Item", "標準項目");
				htGetStr.Add("Highlighted Item", "強調表示された項目");
				htGetStr.Add("Highlight", "Highlight");
				htGetStr.Add("Accessibility", "Accessibility");
				htGetStr.Add("Text equivalents for images", "Text equivalents for images");
				htGetStr.Add("Hot spot titles", "Hot spot titles");
				htGetStr.Add("Other strings", "Other strings");
				htGetStr.Add("Favorites Pane", "Favorites Pane");
				htGetStr.Add("Favorites Item", "Favorites Item");
				htGetStr.Add("Favorites", "Favorites");
				htGetStr.Add("Toolbars", "Toolbars");
				htGetStr.Add("Email", "Email");
				htGetStr.Add("Print", "Print");
				htGetStr.Add("Add to Favorites", "Add to Favorites");
				htGetStr.Add("Configuration", "Configuration");
				htGetStr.Add("Left Toolbar", "Left Toolbar");
				htGetStr.Add("Main Toolbar", "Main Toolbar");
				htGetStr.Add("Topic Toolbar", "Topic Toolbar");
				htGetStr.Add("In gradient mode, select a one-pixel-wide picture, otherwise, only the first pixel is used", "In gradient mode, select a one-pixel-wide picture, otherwise, only the first pixel is used");
				htGetStr.Add("This name is already in use.", "This name is already in use.");
				htGetStr.Add("The name contains illegal characters. Only ASCII letters and digits are allowed.", "The name contains illegal characters. Only ASCII letters and digits are allowed.");
				htGetStr.Add("Hide Navigation Pane", "Hide Navigation Pane");
				htGetStr.Add("Classic", "Classic");
				htGetStr.Add("Modern", "Modern");
				htGetStr.Add("General", "General");
				htGetStr.Add("Theme Properties", "Theme Properties");
				htGetStr.Add("Breadcrumbs", "Breadcrumbs");
				htGetStr.Add("&Show breadcrumbs", "&Show breadcrumbs");

				// Lookups match whole keys only. "Top" here has no effect on "Top-Left" or "Top of
				// topic", which need their own entries.
				htGetStr.Add("Top", "上");
				htGetStr.Add("None", "なし");
				htGetStr.Add("Bottom", "下");
				htGetStr.Add("Top of topic", "トピック上部");
				htGetStr.Add("Bottom of topic", "トピック下部");
				htGetStr.Add("Tiled", "並べて表示");
				htGetStr.Add("Vertical", "垂直方向");
				htGetStr.Add("Horizontal", "水平方向");
				htGetStr.Add("Text only", "テキストのみ");
				htGetStr.Add("Picture only", "画像のみ");
				htGetStr.Add("Text and picture", "テキストと画像");
				htGetStr.Add("Left", "左");
				htGetStr.Add("Right", "右");
				htGetStr.Add("Center", "中央");
				htGetStr.Add("Pixels", "ピクセル");
				htGetStr.Add("Percent", "パーセント");
				// Both placeholders are kept. Because they are numbered, a translation may put {1}
				// before {0`}, and string.Format still fills each one from the right argument.
				htGetStr.Add("File \"{0}\" is not found in the Doc-To-Help folder {1}.", "ファイル \"{0}\" が Doc-To-Help のフォルダ {1} 内で見つかりません。");
				htGetStr.Add("File \"{0}\" has unsupported type. Only HTML and image files can be included in a theme.", "ファイル \"{0}\" はサポートされないタイプです。テーマに含めることができるのは HTML および画像ファイルのみです。");
				htGetStr.Add("Invalid file name: \"{0}\"", "不正なファイル名: \"{0}\"");
				htGetStr.Add("Save include file", "含まれるファイルを保存");
				htGetStr.Add("Choose include file", "含まれるファイルを選択");
				// {0} appears twice in both key and value, so both places receive the same
				// argument.
				htGetStr.Add("Only files from the Doc-To-Help {0} folder can be used in themes.\r\nYou will now be prompted to copy this file to the {0} folder.", "テーマでは、Doc-To-Help の {0} フォルダ内のファイルのみを用いることができます。\r\nこのファイルを {0} フォルダにコピーするかどうか確認します。");
				htGetStr.Add("HTML files (*.htm;*.html)|*.htm; *.html|Image files (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf", "HTML ファイル (*.htm;*.html)|*.htm; *.html|画像ファイル (*.gif;*.jpg;*.jpeg;*.png;*.bmp;*.wmf)|*.gif; *.jpg; *.jpeg; *.png; *.bmp; *.wmf");
				htGetStr.Add("Top-Left", "左上");
				htGetStr.Add("Top-Center", "中央上");
				htGetStr.Add("Top-Right", "右上");
				htGetStr.Add("Bottom-Left", "左下");
				htGetStr.Add("Bottom-Center", "中央下");
				htGetStr.Add("Bottom-Right", "右下");
				htGetStr.Add("Customize {0}", "カスタマイズ {0}");
				// Lower-case "sync toc" is a different key from "Synchronize TOC" above, though
				// both give the same text. String keys in a default Hashtable compare
				// case-sensitively.
				htGetStr.Add("sync toc", "目次の同期");
				htGetStr.Add("Save message file", "メッセージファイルの保存");
				htGetStr.Add("Choose message file", "メッセージファイルの選択");
				htGetStr.Add("HTML files (*.htm;*.html)|*.htm; *.html", "HTML ファイル (*.htm;*.html)|*.htm; *.html");
				htGetStr.Add("Browser not supported", "ブラウザがサポートされていません。");
				htGetStr.Add("Java disabled or not installed", "Java が無効になっているか、またはインストールされていません。");
				htGetStr.Add("JavaScript disabled", "JavaScript が無効になっています。");
				// The \n stays between the two sentences, so the question stays on its own line in
				// either language.
				htGetStr.Add("Theme {0} was created with an older Doc-To-Help version.\nDo you want to upgrade the theme and continue build?", "テーマ {0} は旧バージョンの Doc-To-Help を用いて作成されました。\nテーマを更新し、ビルドを継続しますか？");
				htGetStr.Add("Search for", "検索文字列");
				htGetStr.Add("Go", "検索開始");
				htGetStr.Add("Look for", "検索");
				htGetStr.Add("DotNet", "DotNet");
				htGetStr.Add("Path contains non-ASCII characters", " パスに ASCII 文字以外の文字列が含まれています。");
				htGetStr.Add("Search highlight hits", "Search highlight hits");
				htGetStr.Add("Subject", "Subject");
				// The %TopicTitle% token is left untouched in the value, so any later replacement
				// of it works on the Japanese and English text alike.
				htGetStr.Add("RE: \"%TopicTitle%\"", "RE: \"%TopicTitle%\"");
				htGetStr.Add("Open book with topic", "Open book with topic");
				htGetStr.Add("Closed book with topic", "Closed book with topic");
				htGetStr.Add("Open book without topic", "Open book without topic");
				htGetStr.Add("Closed book without topic", "Closed book without topic");
				htGetStr.Add("Topic", "Topic");
				htGetStr.Add("link", "link");
				htGetStr.Add("popup", "popup");
				htGetStr.Add("expanding text", "expanding text");
				htGetStr.Add("dropdown text", "dropdown text");
				// %d is not a .NET format item, so string.Format would leave it as is; it passes
				// through unchanged into the value.
				htGetStr.Add("%d topics found.", "%d topics found.");
				htGetStr.Add("Topic navigation", "Topic navigation");
				htGetStr.Add("Top topic navigation", "Top topic navigation");
				htGetStr.Add("Bottom topic navigation", "Bottom topic navigation");
				htGetStr.Add("Navigation panes", "Navigation panes");
				// Case matters for keys. "Topic text" here and "Topic Text" above are two separate
				// entries, so the caller's casing decides which one is found.
				htGetStr.Add("Topic text", "Topic text");
				htGetStr.Add("Index lookup pane", "Index lookup pane");
				htGetStr.Add("Index list", "Index list");
				htGetStr.Add("Search lookup pane", "Search lookup pane");
				htGetStr.Add("Search result list", "Search result list");
				htGetStr.Add("Action", "Action");
				#endregion

				#region htForms (form texts)

				#region AddDialog
				// Each form gets its own Hashtable, built and filled here, then stored in htForms
				// under the form's name. Keys inside it only need to be unique within this form,
				// which is why "OK" and "Cancel" can recur across forms.
				Hashtable htAddDialog = new Hashtable();
				htAddDialog.Add("Add New Theme", "新しいテーマの追加");
				htAddDialog.Add("OK", "OK");
				htAddDialog.Add("Cancel", "キャンセル");
				// The '&' marks a letter in the English label. The value places that same letter
				// after the text as "(&N)", so the marked letter is the same in both languages.
				htAddDialog.Add("&Name:", "名前(&N):");
				htAddDialog.Add("&Source theme:", "元となるテーマ(&S):");
				htAddDialog.Add("You should enter name for new theme.", "新しいテーマの名前を入力してください。");
				// The form name is the htForms key. htForms.Add throws if that name is already
				// present, e.g. on a second call with the same tables.
				htForms.Add("AddDialog", htAddDialog);
				#endregion

				#region EditDialog
				// Several keys differ by a single character, e.g. "Picture:" and "Pictures:",
				// which both give 画像:. Each spelling the form looks up needs its own entry.
				Hashtable htEditDialog = new Hashtable();
				htEditDialog.Add("Theme Properties", "テーマのプロパティ");
				htEditDialog.Add("OK", "OK");
				htEditDialog.Add("Apply", "適用");
				htEditDialog.Add("Cancel", "キャンセル");
				htEditDialog.Add("Topic", "トピック");
				htEditDialog.Add("Layout", "レイアウト");
				htEditDialog.Add("Keyword", "キーワード");
				htEditDialog.Add("Selector", "セレクタ");
				htEditDialog.Add("Navigator", "ナビゲータ");
				htEditDialog.Add("Background", "背景");
				htEditDialog.Add("Navigator Background", "ナビゲータの背景");
				htEditDialog.Add("Preview", "プレビュー");
				htEditDialog.Add("Text:", "テキスト:");
				htEditDialog.Add("Size:", "大きさ:");
				htEditDialog.Add("Color:", "色:");
				htEditDialog.Add("General:", "全般:");
				htEditDialog.Add("Picture:", "画像:");
				htEditDialog.Add("Pictures:", "画像:");
				htEditDialog.Add("Behavior:", "動作:");
				htEditDialog.Add("Location:", "場所:");
				htEditDialog.Add("Highlight:", "ハイライト:");
				htEditDialog.Add("Appearance:", "外観:");
				htEditDialog.Add("&Name:", "名前(&N):");
				// When the marked letter sits inside a word, the value still names that letter,
				// upper-cased: "Sty&le:" becomes "スタイル(&L):".
				htEditDialog.Add("Sty&le:", "スタイル(&L):");
				htEditDialog.Add("&Height:", "高さ(&H):");
				htEditDialog.Add("&Position:", "位置(&P):");
				htEditDialog.Add("&Alignment:", "配置(&A):");
				htEditDialog.Add("Item &width:", "項目の幅(&W):");
				htEditDialog.Add("Background &repeat:", "背景の繰り返し(&R):");
				htEditDialog.Add("&Hover style", "ホバースタイル(&H)");
				htEditDialog.Add("&Visited style", "使用済みスタイル(&V)");
				htEditDialog.Add("&Enabled style", "有効スタイル(&E)");
				htEditDialog.Add("&Disabled style", "無効スタイル(&D)");
				htEditDialog.Add("&Selected style", "選択スタイル(&S)");
				htEditDialog.Add("&Unvisited style", "未使用スタイル(&U)");
				htEditDialog.Add("&Unselected style", "未選択スタイル(&U)");
				htEditDialog.Add("&ContentsOnly style", "目次のみのスタイル(&C)");
				htEditDialog.Add("&Topic picture:", "トピック画像(&T):");
				htEditDialog.Add("En&abled picture:", "有効画像(&A):");
				htEditDialog.Add("Di&sabled picture:", "無効画像(&S):");
				htEditDialog.Add("S&elected picture:", "選択画像(&E):");
				htEditDialog.Add("&Open book picture:", "開いたブックの画像(&O):");
				htEditDialog.Add("U&nselected picture:", "未選択画像(&N):");
				htEditDialog.Add("C&losed book picture:", "閉じたブックの画像(&L):");
				htEditDialog.Add("Hover &color", "ホバー時の色(&C)");
				htEditDialog.Add("&Nonscrolling", "スクロールなし(&N)");
				htEditDialog.Add("De&fault style", "デフォルトスタイル(&F)");
				htEditDialog.Add("Background &color", "背景色(&C)");
				htEditDialog.Add("Background &picture", "背景画像(&P)");
				htEditDialog.Add("&Same as Topic Text", "トピックテキストと同じ(&S)");
				htEditDialog.Add("&Include topic title", "トピックタイトルを含む(&I)");
				htEditDialog.Add("&Inherit from project", "プロジェクトから継承(&I)");
				htEditDialog.Add("Selected b&utton color", "選択したボタンの色(&U)");
				htEditDialog.Add("&Show check box controlling highlight", "&Show check box controlling highlight");
				htEditDialog.Add("Highlight search hits by &default", "Highlight search hits by &default");
				// This message sits in the EditDialog table, not in htGetStr, so it is found only
				// through htForms["EditDialog"]. The similar htGetStr key ends in "deleted" rather
				// than "modified".
				htEditDialog.Add("This is a predefined theme. It cannot be modified.", "これは組み込みのテーマです。変更することはできません。");
				htEditDialog.Add("&Modify", "修正(&M)");
				htEditDialog.Add("&Clear", "クリア(&C)");
				htEditDialog.Add("Position", "場所");
				htEditDialog.Add("File", "ファイル");
				htEditDialog.Add("Include custom HTML or image:", "カスタム HTML または画像を含む:");
				htEditDialog.Add("Margins:", "マージン:");
				htEditDialog.Add("Add &margins to the HTML source", "HTML ソースにマージンを追加(&M)");
				htEditDialog.Add("If you have margins (padding) defined in your source HTML and don't want this theme to add its own padding, uncheck this check box.", "もしソース HTML 内にマージン（パディング）が含まれており、このテーマには独自のパディングを追加したくなければ、このチェックボックスをチェックしないでください。");
				htEditDialog.Add("&Normal style", "標準スタイル(&N)");
				htEditDialog.Add("&Look For:", "検索(&L):");
				htEditDialog.Add("&Search for:", "検索文字列(&S):");
				htEditDialog.Add("&Go:", "検索開始(&G):");
				htEditDialog.Add("Messages:", "メッセージ:");
				htEditDialog.Add("Message", "メッセージ");
				htEditDialog.Add("Border &Color:", "罫線の色(&C):");
				htEditDialog.Add("&Use Border", "罫線の使用(&U)");
				htEditDialog.Add("&Font:", "フォント(&F):");
				htEditDialog.Add("&Background Color:", "背景色(&B):");
				htEditDialog.Add("&Style:", "スタイル(&S):");

				htEditDialog.Add("&Text:", "&Text:");
				htEditDialog.Add("Text equivalents for images:", "Text equivalents for images:");
				htEditDialog.Add("&Closed book without topic:", "&Closed book without topic:");
				htEditDialog.Add("&Open book without topic:", "&Open book without topic:");
				htEditDialog.Add("C&losed book with topic:", "C&losed book with topic:");
				htEditDialog.Add("O&pen book with topic:", "O&pen book with topic:");
				htEditDialog.Add("&Topic:", "&Topic:");
				htEditDialog.Add("Hot spot titles:", "Hot spot titles:");
				htEditDialog.Add("&Jump title:", "&Jump title:");
				htEditDialog.Add("&Popup title:", "&Popup title:");
				htEditDialog.Add("&Expanding text title:", "&Expanding text title:");
				htEditDialog.Add("&Dropdown text title:", "&Dropdown text title:");
				htEditDialog.Add("Index strings:", "Index strings:");
				htEditDialog.Add("Keyword/group link found &multiple topics:", "Keyword/group link found &multiple topics:");
				htEditDialog.Add("Frame titles:", "Frame titles:");
				htEditDialog.Add("&Topic navigation:", "&Topic navigation:");
				htEditDialog.Add("T&op topic navigation:", "T&op topic navigation:");
				htEditDialog.Add("Bottom to&pic navigation:", "Bottom to&pic navigation:");
				htEditDialog.Add("&Navigation panes:", "&Navigation panes:");
				htEditDialog.Add("Topic te&xt:", "Topic te&xt:");
				htEditDialog.Add("&Index lookup pane:", "&Index lookup pane:");
				htEditDialog.Add("In&dex list:", "In&dex list:");
				htEditDialog.Add("&Search lookup pane:", "&Search lookup pane:");
				htEditDialog.Add("S&earch result list:", "S&earch result list:");

				// The table is added once all its entries are in. A new EditDialog label belongs
				// among the Add calls above this line.
				htForms.Add("EditDialog", htEditDialog);
				#endregion

				// Filling returns to the flat table. Its keys must still not repeat any htGetStr
				// key added earlier in this method, even though form regions came in between.
				htGetStr.Add("root", "ルート");
				htGetStr.Add("(root)", "(ルート)");
				htGetStr.Add("Doc-To-Help", "Doc-To-Help");
				// The leading space is in both key and value, so the text can be appended directly
				// after a name. Callers must look it up with the space.
				htGetStr.Add(" does not exist.", " 存在しません。");
				htGetStr.Add("(new context string)", "(新しいコンテキスト文字列)");
				htGetStr.Add("(enter a context name)", "(コンテキスト名を入力)");
				htGetStr.Add("Cannot create new root", "新しいルートを作成できません");
				htGetStr.Add("Please enter a context name.", "コンテキスト名を入力してください。");
				htGetStr.Add("A node with that name already exists.", "その名前のノードは既に存在します。");
				htGetStr.Add(" is already attached to a different topic.", "は既に他のトピックにアタッチされています。");
				htGetStr.Add("Error setting context string to the topic.", "コンテキスト文字列をトピックに設定するときのエラー");
				htGetStr.Add("Are you sure you want to delete this node?", "このノードを削除してもよろしいですか？");
				htGetStr.Add("Are you sure you want to add this context name?", "このコンテキスト名を追加してもよろしいですか？");
				htGetStr.Add("A context name cannot contain periods or semicolons.", "コンテキスト名には、ピリオドまたはセミコロンを含めることはできません。");


				#region contextEditorForm
				// The form name "contextEditorForm" starts in lower case, and htForms lookups are
				// case-sensitive, so it must be requested with exactly that casing. "&Add" and
				// "A&dd" are distinct keys that mark different letters.
				Hashtable htContextEditorform = new Hashtable();
				htContextEditorform.Add("ContextString", "コンテキスト文字列");
				htContextEditorform.Add("OK", "OK");
				htContextEditorform.Add("&Add", "追加(&A)");
				htContextEditorform.Add("A&dd", "追加(&D)");
				htContextEditorform.Add("Cancel", "キャンセル");
				htContextEditorform.Add("D&elete", "削除(&E)");
				htContextEditorform.Add("&Full view", "全体表示(&F)");
				htContextEditorform.Add("C&ontext string:", "コンテキスト名(&O):");
				htContextEditorform.Add("&Context strings:", "コンテキスト文字列(&C):");
				htForms.Add("contextEditorForm", htContextEditorform);
				#endregion

				#region fullEditor

				// This table holds both "Delete" and "&Delete". The ampersand makes them different
				// keys with different values.
				Hashtable htFullEditor = new Hashtable();
				htFullEditor.Add("ContextString Full View", "コンテキスト文字列エディタ");
				htFullEditor.Add("Cut", "切り取り");
				htFullEditor.Add("Paste", "貼り付け");
				htFullEditor.Add("Delete", "削除");
				htFullEditor.Add("Add child", "子の追加");
				htFullEditor.Add("Attach topic", "トピックのアタッチ");
				htFullEditor.Add("Detach topic", "トピックのデタッチ");
				htFullEditor.Add("Edit context name", "コンテキスト名の編集");
				htFullEditor.Add("OK", "OK");
				htFullEditor.Add("&Add", "追加(&A)");
				htFullEditor.Add("Cancel", "キャンセル");
				htFullEditor.Add("&Delete", "削除(&D)");
				htFullEditor.Add("D&etach", "デタッチ(&E)");
				htFullEditor.Add("A&ttach", "アタッチ(&T)");
				htFullEditor.Add("Topics:", "トピック:");
				htFullEditor.Add("Allow multiple roots", "複数のルートを許可する");
				htForms.Add("fullEditor", htFullEditor);
				#endregion

				#region Doc-To-Help update
				// Update and download messages also go into the flat table, not into a form table.
				htGetStr.Add("VelteNor Doc-To-Help", "Doc-To-Help");
				// The three numbered placeholders and the \r\n pairs are kept in place, so the new
				// version, current version and installer location each land on their own line in
				// either language.
				htGetStr.Add("A new version of VelteNor Doc-To-Help has been downloaded and is ready for installation.\r\n\r\nNew version: {0}\r\nCurrent version: {1}\r\nInstaller location: {2}\r\n\r\nDo you want to upgrade to the new version?", "新バージョンのDoc-To-Help のダウンロードが完了し、インストールの準備が整いました。\r\n\r\n新バージョン: {0}\r\n現バージョン: {1}\r\nインストーラの場所: {2}\r\n\r\n新バージョンに更新しますか？");
				htGetStr.Add("Doc-To-Help cannot be installed because Microsoft Word is currently running.\r\nClose all Word instances and press OK to proceed with installation. Press Cancel if you don't want to upgrade at this time.", "Microsoft Word が実行中のため Doc-To-Help をインストールできません。\r\nインストールを行うには、Word のすべてインスタンスを閉じ OK をクリックしてください。更新を中止する場合はキャンセルをクリックしてください。");
				htGetStr.Add("A new version of VelteNor Doc-To-Help is available. It can be downloaded to your computer.", "新バージョンの Doc-To-Help が利用可能です。これをコンピュータにダウンロードできます。");
				htGetStr.Add("Live update is not available in this operating system.", "このOS上では Live Update は利用できません。");
				htGetStr.Add("VelteNor Doc-To-Help update manifest", "Doc-To-Help 更新マニフェスト");
				htGetStr.Add("Updating VelteNor Doc-To-Help", "Doc-To-Help を更新しています。");
				htGetStr.Add("VelteNor Doc-To-Help update", "Doc-To-Help の更新");
				htGetStr.Add("VelteNor Doc-To-Help Live Update Download", "Live Update による Doc-To-Help のダウンロード");
				htGetStr.Add("VelteNor Doc-To-Help Live Update", "Doc-To-Help の Live Update");
				htGetStr.Add("Error: Download failed", "エラー: ダウンロードに失敗しました。");
				htGetStr.Add("A new version of VelteNor Doc-To-Help has been downloaded and will be available for installation next time you open Doc-To-Help", "新バージョンの Doc-To-Help のダウンロードが完了し、次回 Doc-To-Help を開いた時にインストールすることが可能になりました。");
				// The '%' after {0} is plain text to string.Format, so formatting with 42 yields
				// "...: 42% 終了しました。".
				htGetStr.Add("VelteNor Doc-To-Help Live Update Download: {0}% Completed", "Doc-To-Help の Live Update ダウンロード: {0}% 終了しました。");
				htGetStr.Add("VelteNor Doc-To-Help Live Update Download: Completed", "Doc-To-Help の Live Update ダウンロード: 完了しました。");
				htGetStr.Add("Update for version {0}", "バージョン {0} に対する更新");
				htGetStr.Add("Size: {0} KB", "サイズ: {0} KB");
				// The three status texts are separate whole keys rather than one format string, so
				// each status is looked up in full.
				htGetStr.Add("Status: Downloaded", "ステータス: ダウンロード完了");
				htGetStr.Add("Status: Not downloaded", "ステータス: 未ダウンロード");
				htGetStr.Add("Status: N/A", "ステータス: なし");
				htGetStr.Add("File: {0}", "ファイル: {0}");
				htGetStr.Add("Show Status", "ステータスの表示");
				htGetStr.Add("Hide Icon", "アイコンの非表示");
				htGetStr.Add("Upgrade", "更新");
				htGetStr.Add("Cancel Download", "ダウンロードのキャンセル");
				htGetStr.Add("View Readme", "Readmeの表示");
				htGetStr.Add("No updates available", "利用可能な更新版はありません。");
				htGetStr.Add("Cannot connect to the server", "サーバーに接続できません。");
				htGetStr.Add("Download in progress. See the icon on the taskbar.", "ダウンロード中。タスクバーのアイコンをご覧ください。");
				htGetStr.Add("Your subscription is expired. If you install this update before renewing your subscription, you will not be able to use Doc-To-Help. Please contact VelteNor to discuss your renewal. You can also renew online at www.doctohelp.com.", "Your subscription is expired. If you install this update before renewing your subscription, you will not be able to use Doc-To-Help. Please contact VelteNor to discuss your renewal. You can also renew online at www.helpauthoring.example.");
				#endregion

				htGetStr.Add("Yes", "はい");
				htGetStr.Add("Select Web Server auto-deployment directory", "Web サーバーの自動配布先ディレクトリを選択してください。");
				htGetStr.Add("Select base directory of Oracle Help for Java", "Oracle Help for Java のベースディレクトリを選択してください。");
				htGetStr.Add("Are you sure you want to remove this HTML Editor from the list?", "この HTML エディタをリストから削除しますか？");
				htGetStr.Add("Add HTML Editor", "HTML エディタの追加");
				htGetStr.Add("Modify HTML Editor", "HTML エディタの変更");
				htGetStr.Add("All editors are already in the list.", "すべてのエディタが既にリストに存在します。");
				// This filter has two pairs. The first pair's description and pattern are both the
				// program file name, and only the "All Files(*.*)" description is translated.
				htGetStr.Add("HxComp.exe|HxComp.exe|All Files(*.*)|*.*", "HxComp.exe|HxComp.exe|すべてのファイル(*.*)|*.*");
				htGetStr.Add("HxReg.exe|HxReg.exe|All files(*.*)|*.*", "HxReg.exe|HxReg.exe|すべてのファイル(*.*)|*.*");
				htGetStr.Add("DExplore.exe|DExplore.exe|All files(*.*)|*.*", "DExplore.exe|DExplore.exe|すべてのファイル(*.*)|*.*");
				// The pattern segment lists several extensions joined by ';', and they are kept
				// intact in the value.
				htGetStr.Add("Executable Files (*.exe;*.com;*.bat)|*.exe;*.com;*.bat|All Files(*.*)|*.*", "実行可能ファイル (*.exe;*.com;*.bat)|*.exe;*.com;*.bat|すべてのファイル(*.*)|*.*");
				htGetStr.Add("Select DITA Open Toolkit directory", "Select DITA Open Toolkit directory");
				htGetStr.Add("Name cannot be empty.", "名前を空白にすることはできません。");
				htGetStr.Add("Program file name cannot be empty.", "プログラムファイル名を空白にすることはできません。");
				htGetStr.Add("HTML Editor '{0}' already exists in the list.", "HTML エディタ '{0}' は既にリスト内に存在します。");
				htGetStr.Add("HTML Editor program '{0}' already exists in the list.", "HTML エディタプログラム '{0}' は既にリスト内に存在します。");

				// Labels with and without a trailing colon are separate keys. "Public Identifier:"
				// here and "Public Identifier" further down are both needed if both spellings are
				// looked up.
				htGetStr.Add("URI:", "URI:");
				htGetStr.Add("Identifier:", "Identifier:");
				htGetStr.Add("Public Identifier:", "Public Identifier:");
				htGetStr.Add("System Identifier:", "System Identifier:");
				htGetStr.Add("Modify Catalog Entry", "Modify Catalog Entry");

				htGetStr.Add("Identifier cannot be empty.", "Identifier cannot be empty.");
				htGetStr.Add("Identifier '{0}' already exists in the list.", "Identifier '{0}' already exists in the list.");
				htGetStr.Add("URI cannot be empty.", "URI cannot be empty.");
				// This key and the next share the same prefix. Only the exact whole string decides
				// which entry is found, so the "File not found" variant needs its own key.
				htGetStr.Add("Cannot load XML Catalog.\r\nFile not found: {0}", "Cannot load XML Catalog.\r\nFile not found: {0}");
				htGetStr.Add("Cannot load XML Catalog.\r\n{0}", "Cannot load XML Catalog.\r\n{0}");
				htGetStr.Add("Cannot save XML Catalog.\r\n{0}", "Cannot save XML Catalog.\r\n{0}");
				// Three description/pattern pairs make six segments, and the value keeps them in
				// the same order.
				htGetStr.Add("DTD files (*.dtd;*.mod;*.ent)|*.dtd;*.mod;*.ent|XML Schema files (*.xsd)|*.xsd|All files (*.*)|*.*", "DTD files (*.dtd;*.mod;*.ent)|*.dtd;*.mod;*.ent|XML Schema files (*.xsd)|*.xsd|All files (*.*)|*.*");
				htGetStr.Add("Choose URI", "Choose URI");
				htGetStr.Add("This will modify the XML Catalog of DITA Open Toolkit. Changes will affect all operations of DITA Open Toolkit, not only when it is used from Doc-To-Help.\r\nDo you want to proceed?", "This will modify the XML Catalog of DITA Open Toolkit. Changes will affect all operations of DITA Open Toolkit, not only when it is used from Doc-To-Help.\r\nDo you want to proceed?");
				htGetStr.Add("File does not exist", "File does not exist");
				htGetStr.Add("DITA limitation: only relative URIs are supported", "DITA limitation: only relative URIs are supported");
				htGetStr.Add("Public Identifier", "Public Identifier");
				htGetStr.Add("System Identifier", "System Identifier");
				#region OptionsFrm
				// The options form follows the same build-then-add pattern as the other forms,
				// under the name "OptionsFrm".
				Hashtable htOptionsFrm = new Hashtable();
				htOptionsFrm.Add("OK", "OK");
				htOptionsFrm.Add("&Add", "追加(&A)");
				htOptionsFrm.Add("&Modify", "修正(&M)");
				htOptionsFrm.Add("Cancel", "キャンセル");
				htOptionsFrm.Add("File Locations", "ファイルの場所");
				htOptionsFrm.Add("Utility for registering Help 2.0 namespaces (HxReg.exe)", "Microsoft Help 2.0 名前空間の登録ユーティリティ (HxReg.exe)");
				htOptionsFrm.Add("Help 2.0 viewer (Dexplore.exe)", "Help 2.0 ビューワ (Dexplore.exe)");
				htOptionsFrm.Add("Utility that builds .HxS files for Microsoft Help 2.0 (HxComp.exe):", "Microsoft Help 2.0 の .HxS ファイルのビルド用ユーティリティ (HxComp.exe)：");
				htOptionsFrm.Add("Oracle Help for Java base directory:", "Oracle Help for Java のベースディレクトリ：");
				htOptionsFrm.Add("Other", "その他");
				htOptionsFrm.Add("Web Server:", "Web サーバー：:");
				htOptionsFrm.Add("port:", "ポート：");
				htOptionsFrm.Add("localhost", "localhost");
				htOptionsFrm.Add("Host:", "ホスト：");
				htOptionsFrm.Add("Web Server Settings:", "Web サーバーの設定：");
				htOptionsFrm.Add("Shutdown command:", "シャットダウン コマンド：");
				htOptionsFrm.Add("Startup command:", "スタートアップ コマンド：");
				htOptionsFrm.Add("Application auto-deployment directory", "アプリケーションの自動配置先ディレクトリ");
				htOptionsFrm.Add("HTML Editors", "HTML エディタ");
				htOptionsFrm.Add("Get &System Editors", "システムエディタの取得(&S)");
				htOptionsFrm.Add("&Use one Default Editor for all documents", "すべてのドキュメントにデフォルトのエディタを使用(&U)");
				htOptionsFrm.Add("Set &Default", "デフォルト設定(&D)");
				htOptionsFrm.Add("&Remove", "削除(&R)");
				htOptionsFrm.Add("Name", "名前");
				htOptionsFrm.Add("Path", "パス");
				htOptionsFrm.Add("Default", "デフォルト");
				htOptionsFrm.Add("Live Update", "Live Update");
				htOptionsFrm.Add("If you disable automatic check for updates, you can preform it manually using Check for Updates.", "自動更新チェックを無効にする場合、ヘルプメニューの更新チェックを用いて事前に手動で設定できます。");
				htOptionsFrm.Add("Do &not check for updates automatically", "自動更新に対してはチェックしないでください(&N)。");
				htOptionsFrm.Add("&Check for available updates when Doc-To-Help is opened", "Doc-To-Help のオープン時に、利用可能な更新版をチェックします(&C)。");
				htOptionsFrm.Add("Checking for the latest updated Doc-To-Help version on the VelteNor website", "VelteNor Web サイトで、Doc-To-Help の最新更新版をチェックしています。");
				htOptionsFrm.Add("Options", "オプション");
				htOptionsFrm.Add("XML Catalog", "XML Catalog");
				htOptionsFrm.Add("Identifier", "Identifier");
				htOptionsFrm.Add("URI", "URI");
				htOptionsFrm.Add("DITA", "DITA");
				htOptionsFrm.Add("&Use Doc-To-Help internal DITA Open Toolkit", "&Use Doc-To-Help internal DITA Open Toolkit");
				htOptionsFrm.Add("&DITA Open Toolkit directory:", "&DITA Open Toolkit directory:");
				htOptionsFrm.Add("XML Catalog file:", "XML Catalog file:");
				htOptionsFrm.Add("Team Authoring Control", "Team Authoring Control");
				htOptionsFrm.Add("Highlighting new project items", "Highlighting new project items");
				htOptionsFrm.Add("&Text color:", "&Text color:");
				htOptionsFrm.Add("&Highlighted text color:", "&Highlighted text color:");
				htForms.Add("OptionsFrm", htOptionsFrm);
				#endregion

				#region frmChooseProgram
				// Only the string "frmChooseProgram" passed to htForms.Add below matters for
				// lookups; the local variable's name does not.
				Hashtable frmChooseProgram = new Hashtable();
				frmChooseProgram.Add("OK", "OK");
				frmChooseProgram.Add("&Name:", "名前(&N)：");
				frmChooseProgram.Add("Cancel", "キャンセル");
				frmChooseProgram.Add("&Program file:", "プログラムファイル(&P)：");
				frmChooseProgram.Add("&Browse..", "表示(&B)..");
				frmChooseProgram.Add("Choose Program", "プログラムの選択");
				htForms.Add("frmChooseProgram", frmChooseProgram);
				#endregion

				// The module messages carry the module name as {0} in both texts.
				htGetStr.Add("Module project {0} not found.", "モジュラープロジェクト{0} が見つかりません。");
				htGetStr.Add("Can't open module project {0}.", "モジュラープロジェクト{0} を開くことができません。");
				htGetStr.Add("File specified in the SearchStopList property does not exist.", "SearchStopList プロパティに指定されたファイルが存在しません。");
				htGetStr.Add("Can't open file specified in the SearchStopList property.", "SearchStopList プロパティに指定されたファイルを開くことができません。");
				htGetStr.Add("Module {0} was compiled in Doc-To-Help incompatible with the current version. That module has to be recompiled to be included in the modular project.", "モジュール {0} は現バージョンと互換性のない Doc-To-Help でコンパイルされました。このモジュールをモジュラープロジェクトに含めるには、再コンパイルを行ってください。");
				htGetStr.Add("Error: {0}", "エラー: {0}");

				// "Added" and "Added, control disabled" are separate keys, so each combined state
				// needs its own entry.
				htGetStr.Add("Control disabled", "Control disabled");
				htGetStr.Add("Added, control disabled", "Added, control disabled");
				htGetStr.Add("Added", "Added");
				htGetStr.Add("Checked out", "Checked out");
				htGetStr.Add("Checked out, modified", "Checked out, modified");
				htGetStr.Add("Unmodified", "Unmodified");
				htGetStr.Add("Modified", "Modified");

				htGetStr.Add("File {0} was skipped in building index, could not load.", "File {0} was skipped in building index, could not load.");

				#region AuxiliaryFilesTab
				// This table reuses English keys already present in htGetStr, such as "Modified".
				// That is allowed because it is a different Hashtable.
				Hashtable htAuxiliaryFilesTab = new Hashtable();
				htAuxiliaryFilesTab.Add("Document files", "Document files");
				htAuxiliaryFilesTab.Add("Auxiliary files", "Auxiliary files");
				htAuxiliaryFilesTab.Add("Name", "Name");
				htAuxiliaryFilesTab.Add("Size", "Size");
				htAuxiliaryFilesTab.Add("Modified", "Modified");
				htAuxiliaryFilesTab.Add("Version", "Version");
				htAuxiliaryFilesTab.Add("Retrieved from Server", "Retrieved from Server");
				htAuxiliaryFilesTab.Add("Get Latest &Version", "Get Latest &Version");
				htAuxiliaryFilesTab.Add("C&heck Out", "C&heck Out");
				htAuxiliaryFilesTab.Add("Undo Chec&k Out", "Undo Chec&k Out");
				htAuxiliaryFilesTab.Add("Check &In", "Check &In");
				htAuxiliaryFilesTab.Add("Refresh View", "Refresh View");
				htAuxiliaryFilesTab.Add("Get Latest Version of the Project and Documents", "Get Latest Version of the Project and Documents");
				htAuxiliaryFilesTab.Add("Check Project and Documents In", "Check Project and Documents In");
				htAuxiliaryFilesTab.Add("Get Latest Version of the Document from Repository", "Get Latest Version of the Document from Repository");
				htAuxiliaryFilesTab.Add("Check Document Out", "Check Document Out");
				htAuxiliaryFilesTab.Add("Undo Document Check Out", "Undo Document Check Out");
				htAuxiliaryFilesTab.Add("Check Document In", "Check Document In");
				// This is the method's last Add. For a matching locale, htForms ends with seven
				// form entries, from "AddDialog" through "AuxiliaryFilesTab".
				htForms.Add("AuxiliaryFilesTab", htAuxiliaryFilesTab);
				#endregion

				#endregion
			}
		}
	}
}
