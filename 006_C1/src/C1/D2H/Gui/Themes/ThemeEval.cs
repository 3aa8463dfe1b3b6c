/*
 * Fills theme HTML templates with project settings by substituting placeholder tokens and
 * resolving conditional blocks. A caller builds ThemeEval from a property table holding the
 * platform, tab flags, captions, colors and URLs. It then passes each template text to
 * EvalBodyString with a relative path prefix, and the text is rewritten in place through the ref
 * parameter. EvalBodyString decides, per platform and preview mode, which value each token gets.
 * It hands each token either to Replace, a plain substitution, or to EvalBoilerPlate, which first
 * keeps or drops <!--#if(token)--> blocks depending on whether the value is empty. In preview mode
 * several tokens are first left in the text and are mapped to sample preview pages at the end.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Web;

namespace C1.D2H.Gui.Themes
{
	public class ThemeEval
	{
		/// <summary>
		/// Placeholder strings searched for in template text; most are wrapped in percent signs,
		/// while the title, topic and breadcrumb slots are HTML comments.
		/// </summary>
		internal class Tokens 
		{
			public const string URLFavorites			    = "%URLFavorites%";
			public const string URLContents				    = "%URLContents%";
			public const string URLIndex				    = "%URLIndex%";
			public const string URLSearch				    = "%URLSearch%";
			public const string URLPrevious				    = "%URLPrevious%";
			public const string URLNext					    = "%URLNext%";
			public const string URLEMail                    = "%URLEmail%";
			public const string URLPrint                    = "%URLPrint%";
			public const string URLDefaultPage              = "%URLDefaultPage%";
			public const string URLDefaultTopic             = "%URLDefaultTopic%";
			public const string URLDefault                  = "%URLDefault%";
			public const string URLIndexLookup              = "%URLIndexLookup%";
			public const string URLIndexList                = "%URLIndexList%";
			public const string URLSearchListName           = "%URLSearchList_Name%";
			public const string URLSearchLookup             = "%URLSearchLookup%";
			public const string CSS                         = "%CSS%";
			public const string SecondaryWindowsByTopics    = "%SecondaryWindowsByTopics%";
			public const string WindowParamsByWindows       = "%WindowParamsByWindows%";
			public const string StringContents				= "%StringContents%";
			public const string StringIndex					= "%StringIndex%";
			public const string StringIndexCaption			= "%StringIndexCaption%";
			public const string StringPrevious				= "%StringPrevious%";
			public const string StringNext					= "%StringNext%";
			public const string StringReturnToIndex			= "%StringReturnToIndex%";
			public const string StringSearch				= "%StringSearch%";
			public const string StringSearchCaption			= "%StringSearchCaption%";
			public const string StringSearchGo				= "%StringSearchGo%";
			public const string StringSearchHighlight		= "%StringSearchHighlight%";
			public const string StringSyncToc				= "%StringSyncToc%";
			public const string StringFavorites				= "%StringFavorites%";
			public const string StringFavoritesAdd			= "%StringFavoritesAdd%";
			public const string StringFavoritesCaption		= "%StringFavoritesCaption%";
			public const string StringFavoritesDelete		= "%StringFavoritesDelete%";
			public const string StringHideNavigationPane	= "%StringHideNavigationPane%";
			public const string StringEMail                 = "%StringEmail%";
			public const string StringPrint					= "%StringPrint%";
			public const string Title						= "<!-- TITLE -->";
			public const string Topic						= "<!-- TOPIC -->";
			public const string Breadcrumbs					= "<!-- BREADCRUMBS -->";
			public const string BreadcrumbsToolbar				= "<!-- BREADCRUMBSTOOLBAR -->";
			public const string TopicsNotFound              = "%TopicsNotFound%";
			public const string ZeroTopicsFound             = "%ZeroTopicsFound%";
            public const string StringFoundMany             = "%StringFoundMany%";
            public const string ButtonLabel					= "%ButtonLabel%";
            public const string BreadcrumbsLabel				= "%BreadcrumbsLabel%";
            public const string DisplayTitle				= "%DisplayTitle%"; 
			public const string BackgroundImage             = "%BackgroundImage%";
			public const string BackgroundRepeat            = "%BackgroundRepeat%";
			public const string BackgroundColor             = "%BackgroundColor%";
			public const string BackgroundColorOrWhite      = "%BackgroundColorOrWhite%";
			public const string Charset                     = "%Charset%";
			public const string RelTagDir                   = "%REL_DELTADIR%";
			public const string IsWordSource                = "%IsWordSource%";
			public const string IsNotPreview                = "%IsNotPreview%";
			public const string UseSection508               = "%UseSection508%";
			public const string ClientSearchURL             = "%ClientSearchURL%";
			public const string DynamicToc                  = "%DynamicToc%";
			public const string FrameSet                    = "%Frameset%";
			public const string ProjectID                   = "%ProjectID%";
			public const string HideNavigationPane          = "%HideNavigationPane%";
			public const string EMailAddress                = "%EMail.Address%";
            public const string HidePopup                   = "%HidePopup%";
			public const string Meta                        = "%Meta%";
		}

		/// <summary>
		/// Replacement texts; entries containing {0} are filled with the project's BaseName through
		/// string.Format, and the Preview entries serve the sample pages.
		/// </summary>
		internal class TokenValues 
		{
			/// <summary>
			/// Read through the localizer when the class is first used, so unlike the constants
			/// around it this is not a compile-time value.
			/// </summary>
			public static readonly string PreviewDisplayTitle 			= C1.Util.Localization.C1Localizer.GetString("Sample Topic");
			public const string PreviewURLFavorites				        = "%URLFavorites%";
			public const string PreviewURLContents				        = "%URLContents%";
			public const string PreviewURLIndex				            = "%URLIndex%";
			public const string PreviewURLPrevious				        = "%URLPrevious%";
			public const string PreviewURLNext					        = "%URLNext%";
			public const string PreviewURLEMail                         = "%URLEmail%";
			public const string PreviewURLPrint                         = "%URLPrint%";
			public const string URLDefaultTopic				            = "%URLDefaultTopic%";
			public const string BackgroundNoRepeat				        = "no-repeat";
			public const string BackgroundRepeat				        = "repeat";
			public const string BackgroundRepeatX				        = "repeat-x";
			public const string BackgroundRepeatY				        = "repeat-y";
			public const string PreviewPage						        = "preview.htm";
			public const string PreviewTOCPage					        = "previewtoc.htm";
			public const string PreviewIndexPage						= "previewindex.htm";
			public const string PreviewSearchListName			        = "previewsearch";
			public const string PreviewSearchPage				        = "previewsearch.htm";
			public const string PreviewFavoritesPage			        = "_d2h_favorites.htm";
			public const string IndexLookupPage					        = "{0}-indexlookup.htm";
			public const string IndexListPage					        = "{0}-indexlist.htm";
			public const string SearchPage						        = "{0}-search.htm";
			public const string SearchLookupPage				        = "{0}-searchlookup.htm";
			public const string SearchListName					        = "{0}-searchlist";
			public const string PreviewCSS						        = @"<link rel=""stylesheet"" href=""preview.css"" type=""text/css"">";
			public const string UseSection508Yes                        = "yes";
			public const string UseSection508No                         = "no";
			public const string True				                    = "TRUE";
			public const string NotPreview				                = "1";
			public const string TransparentColorString	                = "transparent";
			public const string WhiteColorString	                    = "white";
			public const string PreviewTitle                            = "<h2>Sample Topic</h2>";
			public const string PreviewProjectID                        = "prev_{9C687B76-9554-4e78-8456-7A7CA3BEADBF}";
			public const string Breadcrumbs                             = "<div class=d2h_breadcrumbs id=d2h_breadcrumbs>{0}</div>";
			public const string HidePopup                               = "pop.style.display = \"none\";";
		}

		/// <summary>
		/// Integer codes stored in the property table for the background repeat mode and for the
		/// value that marks a transparent background color; GetBGRepeatValue and the color checks
		/// in EvalBodyString translate them.
		/// </summary>
		internal class D2HValues 
		{
			public const int BackgroundNoRepeat	         = 0;
			public const int BackgroundRepeat	         = 1;
			public const int BackgroundRepeatX	         = 2;
			public const int BackgroundRepeatY	         = 3;
			/// <summary>
			/// Compared against BackGroundColor before formatting, so this value never reaches
			/// FormatColorString.
			/// </summary>
			public const int TransparentColor            = 0x7FFFFFFF;
		}

		/// <summary>
		/// Settings looked up by name throughout EvalBodyString; values are cast directly, so each
		/// key read must exist with the expected type, since a missing bool or int key fails when
		/// unboxed.
		/// </summary>
		Hashtable	_properties;
		bool		_preview;
		bool		_isHTML;
		/// <summary>
		/// True for the JavaHelp and Help3 platforms; set once in the constructor together with the
		/// other platform flags.
		/// </summary>
		bool		_isJavaBased;
		bool		_isHTMLOrJavaBased;


		/// <summary>
		/// Reads the platform once; Platform must hold a boxed int, or the cast throws. The flags
		/// are not recomputed, so later edits to the table's Platform entry are not seen.
		/// </summary>
		public ThemeEval( Hashtable properties, bool preview ) 
		{
			_properties = properties;
			_preview = preview;
			int platform = (int) _properties[ "Platform" ];
			_isHTML = ( platform == (int) PlatformConstants.d2hPlatformHTML );
			_isJavaBased = ( platform == (int) PlatformConstants.d2hPlatformJavaHelp || platform == (int) PlatformConstants.d2hPlatformHelp3 );
			_isHTMLOrJavaBased = _isHTML || _isJavaBased;
		}


		public Hashtable Properties 
		{
			get 
			{
				return _properties;
			}
		}


		/// <summary>
		/// Rewrites val in a fixed order; relPart is prefixed to generated URLs and to the
		/// background image, and it also replaces %REL_DELTADIR%. Each step edits the text left by
		/// earlier steps, so moving a step can change which conditional blocks survive.
		/// </summary>
		public void EvalBodyString( string relPart, ref string val ) 
		{

			string websiteURLContents = ( string ) _properties[ "URLContents" ];
			string websiteURLIndex = ( string ) _properties[ "URLIndex" ];
			string websiteURLPrevious = ( string ) _properties[ "URLPrevious" ];
			string websiteURLNext = ( string ) _properties[ "URLNext" ];
			string websiteURLFavorites = ( string ) _properties[ "URLFavorites" ];
			string websiteURLEmail = ( string ) _properties[ "URLEMail" ];
			string websiteURLPrint = ( string ) _properties[ "URLPrint" ];
			string strFoundMany;

			if ( _preview ) 
			{
				// In preview, URL locals are set to their own token text. The later
				// EvalBoilerPlate calls then see a non-empty value, keep the matching #if blocks
				// and leave the token in place. The preview block at the end of this method then
				// swaps the token for a sample page name.
				websiteURLPrevious = "%URLPrevious%";
				websiteURLNext = "%URLNext%";
				if ( _isHTML ) 
				{
					websiteURLEmail = "%URLEmail%";
					websiteURLPrint = "%URLPrint%";
					Replace( "%DisplayTitle%", TokenValues.PreviewDisplayTitle, ref val );
				}
				if ( _isHTMLOrJavaBased ) 
				{
					websiteURLContents = "%URLContents%";
					websiteURLIndex = "%URLIndex%";
					websiteURLFavorites = "%URLFavorites%";
				}
				if (_isJavaBased)
				{
					// strip formatting codes from search message
					strFoundMany = (string)_properties ["StringFoundMany"];
					Replace ("%StringFoundMany%", strFoundMany.Replace ("%d", ""), ref val);
				}
				// Sample content is inserted only where a topic slot exists; without a separate
				// title slot, the sample heading is placed in front of the topic text.
				if ( val.IndexOf( "<!-- TOPIC -->" ) >= 0 ) 
				{
					if ( val.IndexOf( "<!-- TITLE -->" ) >= 0 ) 
					{
						Replace( "<!-- TITLE -->", TokenValues.PreviewTitle, ref val );
						Replace( "<!-- TOPIC -->", ( string ) _properties[ "PreviewTopic" ], ref val );
					}
					else 
					{
						Replace( "<!-- TOPIC -->", TokenValues.PreviewTitle + ( string ) _properties[ "PreviewTopic" ], ref val );
					}
				}
				// The breadcrumbs slot gets the sample trail wrapped in the breadcrumbs div, while
				// the toolbar slot gets the bare trail.
				if ( val.IndexOf( "<!-- BREADCRUMBS -->" ) >= 0 ) 
				{
					Replace( "<!-- BREADCRUMBS -->", string.Format( TokenValues.Breadcrumbs, ( string ) _properties[ "PreviewBreadcrumbs" ] ), ref val );
				}
				if ( val.IndexOf( "<!-- BREADCRUMBSTOOLBAR -->" ) >= 0 ) 
				{
					Replace( "<!-- BREADCRUMBSTOOLBAR -->", ( string ) _properties[ "PreviewBreadcrumbs" ], ref val );
				}
			}

			if ( _isHTML ) 
			{
				// IsNotPreview is empty in preview, so its #if blocks fall to their else part or
				// vanish; outside preview the value 1 keeps them.
				EvalBoilerPlate( Tokens.IsNotPreview, _preview ? "" : "1", ref val );
				EvalBoilerPlate( Tokens.ProjectID, _preview ? "prev_{9C687B76-9554-4e78-8456-7A7CA3BEADBF}" : ( string ) _properties[ "ProjectID" ], ref val );
				if ( ( bool ) _properties[ "HasContentsTab" ] ) 
				{
					// With a contents tab, both the default page and the contents URL point to the
					// contents page; EncodeURL HTML-encodes the joined path before it goes into
					// the markup.
					EvalBoilerPlate( Tokens.URLDefaultPage, EncodeURL( relPart + websiteURLContents ), ref val );
					EvalBoilerPlate( Tokens.URLContents, EncodeURL( relPart + websiteURLContents ), ref val );
				}
				else 
				{
					// Without a contents tab, the default page falls back to the %URLDefaultTopic%
					// token, which stays for a later substitution; in preview it becomes
					// preview.htm at the end of this method.
					EvalBoilerPlate( Tokens.URLDefaultPage, Tokens.URLDefaultTopic, ref val );
					EvalBoilerPlate( Tokens.URLContents, "", ref val );
				}
				if ( ( bool ) _properties[ "HasIndexTab" ] ) 
				{
					EvalBoilerPlate( Tokens.URLIndex, EncodeURL( relPart + websiteURLIndex ), ref val );
					// Index lookup and list pages are named from BaseName; for example, BaseName
					// "guide" gives relPart + "guide-indexlookup.htm".
					EvalBoilerPlate( Tokens.URLIndexLookup, EncodeURL( relPart + string.Format( TokenValues.IndexLookupPage, ( string ) _properties[ "BaseName" ] ) ), ref val );
					EvalBoilerPlate( Tokens.URLIndexList, EncodeURL( relPart + string.Format( TokenValues.IndexListPage, ( string ) _properties[ "BaseName" ] ) ), ref val );
					Replace( Tokens.StringIndexCaption, ( string ) _properties[ "StringIndexCaption" ], ref val );
				}
				else 
				{
					// An empty URLIndex removes the index #if blocks and deletes any remaining
					// occurrences of the token.
					EvalBoilerPlate( Tokens.URLIndex, "", ref val );
				}

				if ( ( bool ) _properties[ "HasSearchTab" ] ) 
				{
					if ( _preview ) 
					{
						// Preview resolves conditional blocks on URLSearch here with the sample
						// search page.
						EvalBoilerPlate( Tokens.URLSearch, TokenValues.PreviewSearchPage, ref val );
						Replace( Tokens.URLSearchListName, TokenValues.PreviewSearchListName, ref val );
					}
					else 
					{
						EvalBoilerPlate( Tokens.URLSearch, EncodeURL( relPart + string.Format( TokenValues.SearchPage, ( string ) _properties[ "BaseName" ] ) ), ref val );
						EvalBoilerPlate( Tokens.URLSearchLookup, EncodeURL( relPart + string.Format( TokenValues.SearchLookupPage, ( string ) _properties[ "BaseName" ] ) ), ref val );
						EvalBoilerPlate( Tokens.URLSearchListName, EncodeURL( relPart + string.Format( TokenValues.SearchListName, ( string ) _properties[ "BaseName" ] ) ), ref val );
					}
					Replace( Tokens.StringSearch, ( string ) _properties[ "StringSearch" ], ref val );
					Replace( Tokens.StringSearchCaption, ( string ) _properties[ "StringSearchCaption" ], ref val );
					Replace( Tokens.StringSearchGo, ( string ) _properties[ "StringSearchGo" ], ref val );
					Replace( Tokens.StringSearchHighlight, ( string ) _properties[ "StringSearchHighlight" ], ref val );
					// Both not-found tokens receive the same StringFoundZero text.
					Replace( Tokens.TopicsNotFound, ( string ) _properties[ "StringFoundZero" ], ref val );
					Replace( Tokens.ZeroTopicsFound, ( string ) _properties[ "StringFoundZero" ], ref val );
				}
				else 
				{
					EvalBoilerPlate( Tokens.URLSearch, "", ref val );
				}

				if ( ( bool ) _properties[ "HasFavoritesTab" ] ) 
				{
					if ( _preview ) 
					{
						EvalBoilerPlate( Tokens.URLFavorites, TokenValues.PreviewFavoritesPage, ref val );
					}
					else 
					{
						EvalBoilerPlate( Tokens.URLFavorites, EncodeURL( relPart + websiteURLFavorites ), ref val );
					}
					EvalBoilerPlate( Tokens.StringFavorites, ( string ) _properties[ "StringFavorites" ], ref val );
					EvalBoilerPlate( Tokens.StringFavoritesCaption, ( string ) _properties[ "StringFavoritesCaption" ], ref val );
					EvalBoilerPlate( Tokens.StringFavoritesAdd, ( string ) _properties[ "StringFavoritesAdd" ], ref val );
					Replace( Tokens.StringFavoritesDelete, ( string ) _properties[ "StringFavoritesDelete" ], ref val );
				}
				else 
				{
					EvalBoilerPlate( Tokens.URLFavorites, "", ref val );
				}

				Replace( Tokens.SecondaryWindowsByTopics, ( string ) _properties[ "SecondaryWindowsByTopics" ], ref val );
				Replace( Tokens.WindowParamsByWindows, "", ref val );
				EvalBoilerPlate( Tokens.StringSyncToc, ( string ) _properties[ "StringSyncToc" ], ref val );
				// Boolean settings become TRUE or an empty string, because EvalBoilerPlate only
				// tests whether the value has any characters.
				EvalBoilerPlate( Tokens.FrameSet, ( bool ) _properties[ "IsFrameSet" ] ? TokenValues.True : "", ref val );
				EvalBoilerPlate( Tokens.DynamicToc, ( bool ) _properties[ "IsDynamicToc" ] ? TokenValues.True : "", ref val );
				Replace( Tokens.ProjectID, _preview ? "" : TokenValues.NotPreview, ref val );
				EvalBoilerPlate( Tokens.URLEMail, websiteURLEmail, ref val );
				EvalBoilerPlate( Tokens.URLPrint, websiteURLPrint, ref val );
			}
			else 
			{
				// this emulates WebHelp, which sets this properties even when it is not used.
				EvalBoilerPlate( Tokens.URLContents, "", ref val );
				EvalBoilerPlate( Tokens.URLIndex, "", ref val );
			}

			// Runs for every platform; in preview the value is still the token itself, so it stays
			// for the preview block below.
			EvalBoilerPlate( Tokens.URLPrevious, websiteURLPrevious, ref val );
			EvalBoilerPlate( Tokens.URLNext, websiteURLNext, ref val );
			// The contents, index and return-to-index captions apply only to HTML and Java-based
			// platforms; other platforms get empty values, which removes their conditional blocks.
			EvalBoilerPlate( Tokens.StringContents, _isHTMLOrJavaBased ? ( string ) _properties[ "StringContents" ] : "", ref val );
			EvalBoilerPlate( Tokens.StringIndex, _isHTMLOrJavaBased ? ( string ) _properties[ "StringIndex" ] : "", ref val );
			EvalBoilerPlate( Tokens.StringPrevious, ( string ) _properties[ "StringPrevious" ], ref val );
			EvalBoilerPlate( Tokens.StringNext, ( string ) _properties[ "StringNext" ], ref val );
			EvalBoilerPlate( Tokens.StringReturnToIndex, _isHTMLOrJavaBased ? ( string ) _properties[ "StringReturnToIndex" ] : "", ref val );
			EvalBoilerPlate( Tokens.StringHideNavigationPane, ( string ) _properties[ "StringHideNavigationPane" ], ref val );
			Replace( Tokens.ButtonLabel, ( string ) _properties[ "ButtonLabel" ], ref val );
			Replace( Tokens.BreadcrumbsLabel, ( string ) _properties[ "BreadcrumbsLabel" ], ref val );
			if (_isHTML)
			{
				EvalBoilerPlate( Tokens.StringEMail, ( string ) _properties[ "StringEMail" ], ref val );
				EvalBoilerPlate( Tokens.StringPrint, ( string ) _properties[ "StringPrint" ], ref val );
			}
			Replace( Tokens.Charset, ( string ) _properties[ "Charset" ], ref val );
			string bgImage = ( string ) _properties[ "BackGroundImage" ];
			// Only a non-empty image path is prefixed, so an empty one stays empty and its #if
			// blocks are removed.
			if ( bgImage.Length > 0 ) 
			{
				// string.Insert returns a new string, which is stored back in bgImage.
				bgImage = bgImage.Insert( 0, relPart );
			}
			EvalBoilerPlate( Tokens.BackgroundImage, bgImage, ref val );
			// The transparent code yields the word transparent; any other value is formatted as
			// #rrggbb.
			Replace( Tokens.BackgroundColor, ( int ) _properties[ "BackGroundColor" ] == D2HValues.TransparentColor ? TokenValues.TransparentColorString : FormatColorString( ( int ) _properties[ "BackGroundColor" ] ), ref val );
			// For HTML, the OrWhite variant turns the transparent code into white instead.
			if ( _isHTML )
				Replace( Tokens.BackgroundColorOrWhite, ( int ) _properties[ "BackGroundColor" ] == D2HValues.TransparentColor ? TokenValues.WhiteColorString : FormatColorString( ( int ) _properties[ "BackGroundColor" ] ), ref val );
			// Unknown repeat codes give an empty string, which simply deletes the token.
			Replace( Tokens.BackgroundRepeat, GetBGRepeatValue( ( int ) _properties[ "BackGroundRepeat" ] ), ref val );
			Replace( Tokens.UseSection508, ( bool ) _properties[ "UseSection508" ] ? TokenValues.UseSection508Yes : TokenValues.UseSection508No, ref val );
			Replace( Tokens.RelTagDir, relPart, ref val );
			EvalBoilerPlate( Tokens.IsWordSource, ( bool ) _properties[ "IsWordSource" ] ? TokenValues.True : "", ref val );
			EvalBoilerPlate( Tokens.HideNavigationPane, ( bool ) _properties[ "HideNavigationPane" ] ? TokenValues.True : "", ref val );
			Replace( Tokens.URLDefault, ( string ) _properties[ "URLDefault" ], ref val );
			Replace( Tokens.EMailAddress, ( string ) _properties[ "EMailAddress" ], ref val );

			// These steps must stay last: they replace the tokens kept by the earlier self-valued
			// assignments with sample pages and the preview stylesheet link, and they blank out
			// the meta slot.
			if ( _preview ) 
			{
				EvalBoilerPlate( Tokens.URLDefaultTopic, TokenValues.PreviewPage, ref val );
				EvalBoilerPlate( Tokens.URLContents, TokenValues.PreviewTOCPage, ref val );
				EvalBoilerPlate( Tokens.URLIndex, TokenValues.PreviewIndexPage, ref val );
				EvalBoilerPlate( Tokens.URLSearch, TokenValues.PreviewSearchPage, ref val );
				Replace( Tokens.URLFavorites, TokenValues.PreviewFavoritesPage, ref val );
				EvalBoilerPlate( Tokens.ClientSearchURL, TokenValues.PreviewSearchPage, ref val );
				EvalBoilerPlate( Tokens.URLPrevious, TokenValues.PreviewPage, ref val );
				EvalBoilerPlate( Tokens.URLNext, TokenValues.PreviewPage, ref val );
				EvalBoilerPlate( Tokens.CSS, TokenValues.PreviewCSS, ref val );
				Replace( Tokens.HidePopup, TokenValues.HidePopup, ref val );
				Replace( Tokens.Meta, string.Empty, ref val );
			}
		}

		/// <summary>
		/// HTML-encodes the whole path for use inside markup; characters such as &amp; become
		/// entities, while slashes and percent signs are left as they are.
		/// </summary>
		private string EncodeURL( string val ) 
		{
			return HttpUtility.HtmlEncode( val );
		}

		#region Replace Methods
		/// <summary>
		/// Replaces every occurrence of name and reports whether any existed; the IndexOf check
		/// only supplies that result, since string.Replace alone would make the same change.
		/// </summary>
		private bool Replace( string name, string val, ref string res ) 
		{
			bool found = false;

			if ( res.IndexOf( name ) >= 0 ) 
			{
				res = res.Replace( name, val );
				found = true;
			}
			return found;
		}

		/// <summary>
		/// Resolves every &lt;!--#if(name)--&gt; block, then substitutes remaining plain
		/// occurrences of name. A non-empty val keeps the if part and drops any else part, and an
		/// empty val does the opposite. For example, with val "1",
		/// "A&lt;!--#if(%X%)--&gt;B&lt;!--#else--&gt;C&lt;!--#endif--&gt;D" becomes "ABD"; with val
		/// "" it becomes "ACD". Returns true if a block or a token was found.
		/// </summary>
		private bool EvalBoilerPlate( string name, string val, ref string res ) 
		{
			const string _if = "<!--#if(";
			const string _endif = "<!--#endif-->";
			const string _else = "<!--#else-->";


			bool found = false;
			string r = string.Format( "<!--#if({0})-->", name );
			int posBegin = res.IndexOf( r );
			int posElsePart = -1; // the begin of the "else" part after the name found 
			int posEndIf= -1;
			// Depth of other #if tags opened after the searched one, so their own else and endif
			// tags are not taken for this block's.
			int level = 0; // nested <!-- #if(xxx) tags (not including the tag that we search for)
			while ( posBegin != -1 )
			{
				// Scans forward tag by tag; the comparisons rely on fixed lengths: 12 characters
				// for the else tag, 13 for endif and 8 for the if prefix.
				int nextP = res.IndexOf("<!--#", posBegin+1);
				while (nextP!=-1)
				{
					string tag = res.Substring(nextP,12);
					if ( tag == _else ) 
					{
						// Only an else at the same depth as the searched #if belongs to it; nested
						// ones are ignored.
						if (level==0)
							posElsePart = nextP;
					}
					else if ( res.Substring(nextP,13) == _endif) 
					{
						// An endif at depth 0 closes the searched block; a nested one only drops
						// one level.
						if (level==0)
						{
							posEndIf = nextP;
							break;
						}
						else
							level--;
					}
					else if (res.Substring(nextP,8)==_if)
						level++;

					nextP = res.IndexOf("<!--#", nextP+1);
				}
				  
				// end not found!
				if (nextP==-1)
				{
					// With no closing tag for the block, the whole text is cleared and true is
					// returned without the plain substitution.
					res = "";
					return true;
				}

				// now evaluate
				if (posElsePart!=-1)
				{
					// The later span is removed first, so posBegin and posElsePart still point at
					// the right characters when the earlier span is cut.
					if (val.Length>0)
					{
						res = res.Remove(posElsePart,posEndIf-posElsePart+13);
						res = res.Remove(posBegin, r.Length);
					}
					else 
					{
						res = res.Remove(posEndIf,13);
						// Cuts from the #if tag through the end of the else tag, keeping only the
						// else content.
						res = res.Remove(posBegin, posElsePart-posBegin+12);
					}
				}
				else if (val.Length>0)
				{
					res = res.Remove(posEndIf,13);
					res = res.Remove(posBegin, r.Length);
				}
				else 
					res = res.Remove(posBegin, posEndIf-posBegin+13);

				// Reset so the next block does not reuse positions from this one.
				posEndIf=posElsePart=-1;

				// The search restarts where the removed tag was, so kept content is scanned again
				// and a nested #if for the same name is also resolved.
				posBegin = res.IndexOf( r, posBegin );
				found = true;
			}

			// Plain token occurrences outside the blocks, and inside the kept parts, receive the
			// value.
			if ( Replace( name, val, ref res ) ) 
			{
				found = true;
			}
			return found;
		}
		#endregion

		#region Helper Methods
		/// <summary>
		/// Win32 colors are stored as 0x00BBGGRR; for example, 0x0000FF gives red and the string
		/// #ff0000.
		/// </summary>
		private string FormatColorString( int color ) 
		{
			Color localColor = ColorTranslator.FromWin32( color );
			return string.Format( "#{0:x2}{1:x2}{2:x2}", localColor.R, localColor.G, localColor.B );
		}

		/// <summary>
		/// Maps the stored repeat codes 0 to 3 to their CSS background-repeat keywords; any other
		/// code gives an empty string.
		/// </summary>
		private string GetBGRepeatValue( int val ) 
		{
			switch ( val ) 
			{
				case D2HValues.BackgroundNoRepeat:
					return TokenValues.BackgroundNoRepeat;
				case D2HValues.BackgroundRepeat:
					return TokenValues.BackgroundRepeat;
				case D2HValues.BackgroundRepeatX:
					return TokenValues.BackgroundRepeatX;
				case D2HValues.BackgroundRepeatY:
					return TokenValues.BackgroundRepeatY;
				default:
					return string.Empty;
			}
		}
		#endregion
	}
}
