/*
 * Builds Japanese lookup tables for user-interface text, keyed by the exact English string.
 * InitTables fills two caller-supplied Hashtables only when the locale starts with "ja". htGetStr
 * gets one flat set of general strings. htForms gets one nested Hashtable per form or control,
 * stored under that form's name. Every insert uses Hashtable.Add, so each key must be unique
 * within its own table, and the caller must pass tables that do not already hold any of these
 * keys. The JaAbout fields are separate static strings that neither table contains.
 */
using System;
using System.Collections;

namespace C1.Util.Localization
{
	/// <summary>
	/// All members that do work are static, so callers use the class without creating an instance.
	/// </summary>
	internal class StringTables
	{
		/// <summary>
		/// The constructor is empty and sets no state, because all data goes into the tables passed
		/// to InitTables.
		/// </summary>
		public StringTables()
		{
		}

		/// <summary>
		/// Fills htGetStr with general translations and htForms with one nested table per form, all
		/// in a single pass. Any other locale adds nothing, so both tables stay as they were passed
		/// in. A null locale throws NullReferenceException at the StartsWith call. A key already
		/// present makes Add throw ArgumentException. Entries added before that point stay in
		/// place, leaving the tables partly filled, so call this once per pair of tables.
		/// </summary>
		internal static void InitTables(Hashtable htGetStr, Hashtable htForms, string locale)
		{
			// The prefix test accepts "ja" as well as longer codes such as "ja-JP".
			if (locale.StartsWith("ja"))
			{
				// Default Hashtable string keys match exactly and are case-sensitive, so lookups
				// must pass the English text exactly as written here, including "&" mnemonics and
				// spacing.
				htGetStr.Add("VelteNor Doc-To-Help", "VelteNor Doc-To-Help");
				// The "&" in a key marks the Windows Forms access key. The value keeps that access
				// key inside "(&M)", so the same Alt shortcut works in both languages.
				htGetStr.Add("&More", "展開(&M)");
				htGetStr.Add("&Less", "縮小(&L)");
				htGetStr.Add("(Default)", "(デフォルト)");
				htGetStr.Add("[Picture]", "[画像]");
				// The trailing space makes this a separate key from "Popup Link" further down.
				// Each maps to its own value, and a lookup without the space finds that other
				// entry.
				htGetStr.Add("Popup Link ", "ポップアップ リンク");
				htGetStr.Add("Glossary Term Link", "グロサリ用語 リンク");
				// The three leading spaces are part of the key, so a caller must include them to
				// find this entry.
				htGetStr.Add("   &Browse...", "   表示(&B)...");
				htGetStr.Add("Contents Title", "目次タイトル");
				htGetStr.Add("Conditions", "条件");
				htGetStr.Add("Platform", "プラットフォーム");
				htGetStr.Add("Help Target", "ヘルプターゲット");
				htGetStr.Add("Attribute", "属性");
				htGetStr.Add("HTML Passthough", "HTML パススルー");
				// The trailing space is part of both the key and the value, so surrounding text
				// that is joined onto it keeps its gap.
				htGetStr.Add("Invisible ", "非表示 ");
				htGetStr.Add("All Hot Spots", "すべてのホットスポット");
				htGetStr.Add("Item", "要素");
				htGetStr.Add("&Items:", "要素(&I):");
				htGetStr.Add("&Title:", "タイトル(&T):");
				htGetStr.Add("Group", "グループ");
				htGetStr.Add("&Groups:", "グループ(&G):");
				htGetStr.Add("Keyword", "キーワード");
				htGetStr.Add("Link Tag", "リンクタグ");
				htGetStr.Add("&Keywords:", "キーワード(&K):");
				htGetStr.Add("Link &Tags:", "リンクタグ(&T):");
				// This key is distinct from "Group Link" below only because of its trailing space.
				// Both keys are added, so neither Add call throws.
				htGetStr.Add("Group Link ", "グループ リンク");
				htGetStr.Add("Context ID", "コンテキストID");
				htGetStr.Add("Context &IDs:", "コンテキストID(&I):");
				htGetStr.Add("Popup &Text:", "ポップアップ テキスト(&T):");
				htGetStr.Add("Dropdown &Text:", "ドロップダウン テキスト(&T):");
				htGetStr.Add("Inline Popup Link", "行内ポップアップリンク");
				htGetStr.Add("Inline Dropdown Link", "行内ドロップダウンリンク");
				htGetStr.Add("Display &as a button", "ボタンとして表示(&A)");
				// The "{0}" placeholder survives in the value, so a caller passing the result to
				// String.Format must supply exactly one argument.
				htGetStr.Add("({0} defined by Text)", "(テキストで定義された {0} )");
				htGetStr.Add("(Link tag defined by Text)", "(テキストで定義されたリンクタグ)");
				htGetStr.Add("(Contents title defined by Text)", "(テキストで定義された目次タイトル)");
				htGetStr.Add("Popup Text", "ポップアップテキスト");
				htGetStr.Add("Expanding Text", "拡張テキスト");
				htGetStr.Add("Dropdown Text","ドロップダウンテキスト");
				htGetStr.Add("Invisible Group", "非表示グループ");
				htGetStr.Add("Topic Properties", "トピックのプロパティ");
				htGetStr.Add("Invisible Keyword", "非表示キーワード");
				htGetStr.Add("Invisible Link Tag", "非表示リンクタグ");
				htGetStr.Add("Browse...", "表示...");
				htGetStr.Add("Manage window list", "ウィンドウ リストを制御");
				htGetStr.Add("Te&xt:","テキスト(&X):");
				htGetStr.Add("Manage help target list","ヘルプターゲット リストを制御");
				htGetStr.Add("Manage attribute list","属性リストを制御");
				htGetStr.Add("(undefined)", "(未定義)");
				htGetStr.Add("(defined by hyperlink)", "(ハイパーリンクによる定義)");
				htGetStr.Add("(Variable defined by Text)", "(Variable defined by Text)");
				htGetStr.Add("percent", "percent");
				htGetStr.Add("pixels", "pixels");
				htGetStr.Add("Movie in Flash Format", "Movie in Flash Format");
				htGetStr.Add("Movie in Flash Format files (*.swf)|*.swf|All files (*.*)|*.*", "Movie in Flash Format files (*.swf)|*.swf|All files (*.*)|*.*");
				htGetStr.Add("Jump Link", "Jump リンク");
				// Without its trailing space this key does not collide with the "Popup Link "
				// entry above.
				htGetStr.Add("Popup Link", "Popup リンク");
				htGetStr.Add("Keyword Link", "Keyword リンク");
				htGetStr.Add("Group Link", "Group リンク");
				htGetStr.Add("Glossary Link", "Glossary リンク");
				htGetStr.Add("Online Text", "オンラインのテキスト");
				htGetStr.Add("Manual Text", "印刷マニュアルのテキスト");
				htGetStr.Add("Conditional Text", "条件付きテキスト");
				htGetStr.Add("Inline Expand", "行内拡張");
				htGetStr.Add("Inline Popup", "行内ポップアップ");
				htGetStr.Add("Inline Dropdown", "行内ドロップダウン");
				htGetStr.Add("Inline Expand Text", "行内拡張テキスト");
				htGetStr.Add("Inline Popup Text", "行内ポップアップテキスト");
				htGetStr.Add("Inline Dropdown Text", "行内ドロップダウンテキスト");
				htGetStr.Add("&Properties in Attribute", "属性内のプロパティ(&P)");
				htGetStr.Add("Propertie&s in Text", "テキスト内のプロパティ(&S)");
				htGetStr.Add("Expanding Text in &Comment", "コメント内の拡張テキスト(&C)");

				// Dialog specific
				Hashtable htAboutDialog = new Hashtable();
				htAboutDialog.Add("OK", "OK");
				htAboutDialog.Add("&Open Doc-To-Help", "Doc-To-Help を開く(&O)");
				htAboutDialog.Add("About VelteNor Doc-To-Help", "Doc-To-Help のバージョン情報");
				// Each form table is fully built before it is added to htForms under the form
				// name. If that name is already present, this Add throws and the finished nested
				// table is dropped.
				htForms.Add("AboutDialog", htAboutDialog);

				Hashtable htBrowseButton = new Hashtable();
				// This key and value also appear in htGetStr. Each table keeps its own copy, so
				// changing one does not update the other.
				htBrowseButton.Add("   &Browse...", "   表示(&B)...");
				htForms.Add("BrowseButton", htBrowseButton);

				Hashtable htCollectionDialog = new Hashtable();
				// The same English keys, such as "OK", "Cancel" and "Te&xt:", appear in many
				// nested tables. Keys only need to be unique within one table.
				htCollectionDialog.Add("Te&xt:", "テキスト(&X):");
				htCollectionDialog.Add("OK", "OK");
				htCollectionDialog.Add("Cancel", "キャンセル");
				htCollectionDialog.Add("Group", "グループ");
				htCollectionDialog.Add("Link &To:", "リンク先(&T):");
				htCollectionDialog.Add("(Group defined by Text)", "(テキストで定義したグループ)");
				htCollectionDialog.Add("Keyword", "キーワード");
				htCollectionDialog.Add("(Keyword defined by Text)", "(テキストで定義したキーワード)");
				htCollectionDialog.Add("Condition", "条件");
				htCollectionDialog.Add("&Conditions:", "条件(&C):");
				// Long sentences are keys too, so any edit to the English wording in a form must
				// also be made here, or the lookup finds nothing.
				htCollectionDialog.Add("If a parent keyword is unchecked, only its child keywords are associated with this topic.", "親のキーワードがチェックされていない場合、子のキーワードのみがこのトピックに関連付けられます。");
				htCollectionDialog.Add("Keyword Link", "キーワード リンク");
				htForms.Add("CollectionDialog", htCollectionDialog);

				Hashtable htConditionView = new Hashtable();
				htConditionView.Add("Type", "型");
				htConditionView.Add("Value", "値");
				htConditionView.Add("&Add", "追加(&A)");
				htConditionView.Add("&Modify", "修正(&M)");
				htConditionView.Add("&Delete", "削除(&D)");
				htForms.Add("ConditionView", htConditionView);

				Hashtable htConditionDialog = new Hashtable();
				htConditionDialog.Add("Platforms", "プラットフォーム");
				htConditionDialog.Add("Help Targets", "ヘルプターゲット");
				htConditionDialog.Add("Attributes", "属性");
				htConditionDialog.Add("Platform", "プラットフォーム");
				htConditionDialog.Add("Cancel", "キャンセル");
				htConditionDialog.Add("OK", "OK");
				htConditionDialog.Add("&HTML passthrough code", "HTML パススルーコード(&H)");
				htConditionDialog.Add("&Criteria:", "基準(&C):");
				// The value for this key differs from the one stored under the same key in
				// htGetStr. Which table a caller reads decides which translation it shows.
				htConditionDialog.Add("Manage help target list", "ヘルプターゲットのリストを管理");
				htConditionDialog.Add("(None)", "(なし)");
				htConditionDialog.Add("Help &Target:", "ヘルプターゲット(&T):");
				htConditionDialog.Add("Manage attribute list", "属性リストを管理");
				htConditionDialog.Add("&Attribute:", "属性(&A):");
				// The trailing space belongs to this key and its value, so "Advanced..." without
				// the space does not match it.
				htConditionDialog.Add("Advanced... ", "高度な設定... ");
				htConditionDialog.Add("Condition", "条件");
				htConditionDialog.Add("A&pply as Comment", "コメントとして適用(&P)");
				htForms.Add("ConditionDialog", htConditionDialog);

				Hashtable htInlineLinkDialog = new Hashtable();
				htInlineLinkDialog.Add("Inline Expand Link","行内拡張リンク");
				htInlineLinkDialog.Add("OK","OK");
				htInlineLinkDialog.Add("Cancel","キャンセル");
				htInlineLinkDialog.Add("Expanding &Text:","拡張テキスト(&T):");
				// The English key starts with "Warning:" but its value does not carry that prefix.
				// The key must still match the full English text.
				htInlineLinkDialog.Add("Warning: If you formatted the linked text manually, your formatting will be lost when you replace the text. To preserve formatting, edit the text manually in the document.","リンクテキストを手動で書式付けした場合、その書式はテキストの置換時に失われる可能性があります。書式を保存するには、文書内でテキストを編集してください。");
				htInlineLinkDialog.Add("Te&xt:","テキスト(&X):");
				htInlineLinkDialog.Add("Dropdown Text in &Comment","コメント内ドロップダウンテキスト(&C)");
				htForms.Add("InlineLinkDialog",htInlineLinkDialog);

				Hashtable htListControl = new Hashtable();
				htListControl.Add("Item", "要素");
				htListControl.Add("&Add", "追加(&A)");
				htListControl.Add("&Modify", "修正(&M)");
				htListControl.Add("&Delete", "削除(&D)");
				htListControl.Add("&Items:", "要素(&I):");
				htForms.Add("ListControl", htListControl);

				Hashtable htStylesDialog = new Hashtable();
				htStylesDialog.Add("OK", "OK");
				htStylesDialog.Add("Cancel", "キャンセル");
				htStylesDialog.Add("&Show hot spots:", "ホットスポットの表示(&S):");
				htStylesDialog.Add("Apply to all documents with this &template","このテンプレートをすべての文書に適用(&T)");
				htStylesDialog.Add("&Prompt to show all hot spots on adding invisible hot spot", "非表示のホットスポット追加時にすべてのホットスポットの表示を促す(&P)");
				htStylesDialog.Add("Show Hidden Hot Spots", "非表示のホットスポットを表示");
				htForms.Add("StylesDialog", htStylesDialog);

				Hashtable htTopicLinkDialog = new Hashtable();
				htTopicLinkDialog.Add("(Link tag defined by Text)", "(テキストで定義されたリンクタグ)");
				htTopicLinkDialog.Add("(Current document)", "(Current document)");
				htTopicLinkDialog.Add("Link &To:", "リンク先(&T):");
				htTopicLinkDialog.Add("&Topic", "&Topic");
				htTopicLinkDialog.Add("D&ocument", "D&ocument");
				htTopicLinkDialog.Add("&Bookmark", "&Bookmark");
				htTopicLinkDialog.Add("Browse topics...", "Browse topics...");
				htTopicLinkDialog.Add("Browse documents...", "Browse documents...");
				htTopicLinkDialog.Add("Browse bookmarks...", "Browse bookmarks...");
				htTopicLinkDialog.Add("OK", "OK");
				htTopicLinkDialog.Add("Cancel", "キャンセル");
				htTopicLinkDialog.Add("Te&xt:", "テキスト(&X):");
				htTopicLinkDialog.Add("Topic Link", "トピックリンク");
				htForms.Add("TopicLinkDialog", htTopicLinkDialog);

				Hashtable htTopicPropertiesDialog = new Hashtable();
				htTopicPropertiesDialog.Add("OK", "OK");
				htTopicPropertiesDialog.Add("Cancel", "キャンセル");
				htTopicPropertiesDialog.Add("General", "全般");
				htTopicPropertiesDialog.Add("&Comments:", "コメント(&C):");
				htTopicPropertiesDialog.Add("&Default Topic", "デフォルト トピック(&D)");
				htTopicPropertiesDialog.Add("(Default)", "(デフォルト)");
				htTopicPropertiesDialog.Add("&URL:", "URL(&U):");
				htTopicPropertiesDialog.Add("Ascii &Name:", "Ascii 名(&N):");
				htTopicPropertiesDialog.Add("Appearance", "外観");
				htTopicPropertiesDialog.Add("Natural Search:", "ナチュラルサーチ:");
				htTopicPropertiesDialog.Add("&Search Enabled", "検索の有効化(&S)");
				htTopicPropertiesDialog.Add("&Button Label:", "ボタンのラベル(&B):");
				htTopicPropertiesDialog.Add("&Display Title:", "タイトル表示(&D):");
				htTopicPropertiesDialog.Add("&Contents Title:", "目次タイトル(&C):");
				htTopicPropertiesDialog.Add("Condition", "条件");
				htTopicPropertiesDialog.Add("&Conditions:", "条件(&C):");
				htTopicPropertiesDialog.Add("Topic Properties", "トピックのプロパティ");
				htTopicPropertiesDialog.Add("Te&xt:", "テキスト(&X):");
				htTopicPropertiesDialog.Add("&Add", "追加(&A)");
				htTopicPropertiesDialog.Add("&Modify", "修正(&M)");
				htTopicPropertiesDialog.Add("&Delete", "削除(&D)");
				// This table repeats the "&Add", "&Modify" and "&Delete" entries also found in
				// ConditionView, ListControl and TreeControl. A new shared label must be added to
				// each table that needs it.
				htForms.Add("TopicPropertiesDialog", htTopicPropertiesDialog);

				Hashtable htTreeControl = new Hashtable();
				htTreeControl.Add("&Add", "追加(&A)");
				htTreeControl.Add("Add &Secondary", "二次追加(&S)");
				htTreeControl.Add("&Modify", "修正(&M)");
				htTreeControl.Add("&Delete", "削除(&D)");
				htTreeControl.Add("&Items:", "要素(&I):");
				htForms.Add("TreeControl", htTreeControl);

				Hashtable htUserView = new Hashtable();
				// As with the condition dialog, this value differs from the htGetStr entry for the
				// same key.
				htUserView.Add("Manage window list","ウィンドウリストの管理");
				htUserView.Add("(Default)","(デフォルト)");
				htUserView.Add("&Window:","ウィンドウ(&W):");
				htUserView.Add("&Add To List","リストに追加(&A)");
				htUserView.Add("&Delete From List","リストから削除(&D)");
				htUserView.Add("&Clear List","リストのクリア(&C)");
				htForms.Add("UserView",htUserView);

				Hashtable htGlossaryTermsDialog = new Hashtable();
				htGlossaryTermsDialog.Add("Select Glossary Term","グロサリ用語の選択");
				htGlossaryTermsDialog.Add("&Glossary terms:","グロサリ用語(&G)：");
				htGlossaryTermsDialog.Add("&Hide automatic terms","自動生成用語を非表示にする(&H)");
				htGlossaryTermsDialog.Add("OK", "OK");
				htGlossaryTermsDialog.Add("Cancel", "キャンセル");
				htForms.Add("GlossaryTermsDialog",htGlossaryTermsDialog);

				Hashtable htOptionsDialog = new Hashtable();
				htOptionsDialog.Add("OK", "OK");
				htOptionsDialog.Add("Cancel", "キャンセル");
				htOptionsDialog.Add("D2HML Options", "D2HML オプション");
				htOptionsDialog.Add("As &Style", "スタイルとして(&S)");
				htOptionsDialog.Add("As &Comment", "コメントとして(&C)");
				htOptionsDialog.Add("Recommended for smaller ranges not spanning paragraphs and without nested style formatting inside", "段落まで及ばず内部のネストされたスタイルを持たない、より狭い範囲をお勧めします。");
				// Keys may contain parentheses and colons, and they are matched as plain text.
				htOptionsDialog.Add("Default type of Conditional Text hot spots in Word (can be overriden in the Conditional Text dialog for individual hot spots):", "Word 内条件付きテキストのホットスポットのデフォルトタイプ（個々のホットスポットに対する条件付きテキスト ダイアログ内で上書き可能）：");
				htOptionsDialog.Add("Preserves style formatting in the text inside the hot spot (recommended for larger ranges, mandatory for ranges spanning multiple paragraphs)", "ホットスポット内テキストの中でスタイル書式を維持します（複数の段落まで及ぶ、より大きな範囲に対してお勧めします）");
				htForms.Add("OptionsDialog",htOptionsDialog);

				Hashtable htHotPictureSelectionDialog = new Hashtable();
				htHotPictureSelectionDialog.Add("Links in a Picture with Area Hotspots", "ホットスポット領域を持つ画像内のリンク");
				htHotPictureSelectionDialog.Add("This picture contains area hotspots.", "この画像にはホットスポット領域が含まれます。");
				htHotPictureSelectionDialog.Add("Please select how do you want to apply D2HML links:", "D2HML リンクの適用方法を選択してください：");
				htHotPictureSelectionDialog.Add("You can define D2HML links on any of the area hotspots existing in this picture. The hotspots are identified by their Hyperlink. If you define a D2HML link on a hotspot, its Hyperlink is not used for linking, it serves only to identify the hotspot in this dialog.", "D2HML この画像内に存在するリンクはどんなホットスポット領域にも定義できます。ホットスポット上に D2HML リンクを定義した場合、ハイパーリンクはリンク設定には用いられず、このダイアログ内のホットスポットを指定するためだけに利用されます。");
				htHotPictureSelectionDialog.Add("Select this if you want the D2HML link to apply to the entire image instead of to a particular area hotspot.", "特定のホットスポット領域ではなく画像全体に D2HML リンクを適用したい場合、これを選択してください。");
				htHotPictureSelectionDialog.Add("&Area Hotspots", "ホットスポット領域(&A)");
				htHotPictureSelectionDialog.Add("&Entire Image", "画像全体(&E)");
				htHotPictureSelectionDialog.Add("Hyperlink", "ハイパーリンク");
				htHotPictureSelectionDialog.Add("Link type", "リンクのタイプ");
				htHotPictureSelectionDialog.Add("Link to", "リンク先");
				htHotPictureSelectionDialog.Add("Create Area Hotspot", "ホットスポット領域の生成");
				htHotPictureSelectionDialog.Add("OK", "OK");
				htHotPictureSelectionDialog.Add("Cancel", "キャンセル");
				htForms.Add("HotPictureSelectionDialog", htHotPictureSelectionDialog);

				Hashtable htAdvancedView = new Hashtable();
				htAdvancedView.Add("&Less", "縮小(&L)");
				htAdvancedView.Add("Display &In:", "表示先 (&I):"); 
				// The leading space is part of this key and of the " Dialog box" and " Popup menu"
				// keys below. That is why " (Default)" and "(Default)" in this table are two
				// distinct keys and do not make Add throw.
				htAdvancedView.Add(" (Default)", " (デフォルト)");
				htAdvancedView.Add(" Dialog box", " ダイアログボックス");
				htAdvancedView.Add(" Popup menu", " ポップアップメニュー");
				htAdvancedView.Add("&Window:", "ウィンドウ(&W):");
				htAdvancedView.Add("(Default)", "(デフォルト)");
				htAdvancedView.Add("&Display as Button", "ボタンとして表示(&D)");
				htAdvancedView.Add("&Hide Properties in Document", "文書内でプロパティを非表示にする(&H)");
				htAdvancedView.Add("A&pply as Comment", "コメントとして適用(&P)");
				htAdvancedView.Add("Apply as &Style", "スタイルとして適用(&S)");
				htForms.Add("AdvancedView", htAdvancedView);
				
				Hashtable htFlashMovieDialog = new Hashtable();
				htFlashMovieDialog.Add("OK", "OK");
				htFlashMovieDialog.Add("Cancel", "キャンセル");
				htFlashMovieDialog.Add("Source &URL:", "Source &URL:");
				htFlashMovieDialog.Add("&Loop","&Loop");
				htFlashMovieDialog.Add("&Autoplay","&Autoplay");
				htFlashMovieDialog.Add("Browse...", "Browse...");
				htFlashMovieDialog.Add("Specifiy &width","Specifiy &width");
				htFlashMovieDialog.Add("Specifiy &height", "Specifiy &height");
				htFlashMovieDialog.Add("Movie in Flash Format", "Movie in Flash Format");
				// FlashMovieDialog is the last table added. After this Add, htForms holds one
				// entry for each form built above.
				htForms.Add("FlashMovieDialog",htFlashMovieDialog);
				
			}
		}

		/// <summary>
		/// These four fields are static readonly, so they are set once when the type is initialized
		/// and are read directly rather than through either table.
		/// </summary>
		internal static readonly string JaAbout1 = "日本語版開発：";
		internal static readonly string JaAbout2	= "サンプル翻訳株式会社：";
		internal static readonly string JaAbout3 = "000-0000　東京都見本区見本町1-2-3";
		internal static readonly string JaAbout4 = "http://www.localizer.example/";
}
}
