/*
 * Holds one help window definition read from a project line and later copies it into the project
 * database. ParseWindowDefinition takes the name before '=' and registers a new Window under its
 * truncated form in the project's Windows collection. It then matches the full field layout to
 * fill the caption, jump buttons, flag words, navigation pane settings and window rectangle. Each
 * numeric setting has a companion _defined flag, so a missing or unparsable field is told apart
 * from zero. SaveToD2HProject writes these values as a windows-table UPDATE and as extender values
 * keyed by target, once WindowId holds a real row id.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace C1.DocToHelp.CHMConverter
{
	#region class Window
	/// <summary>
	/// Represents a window definition.
	/// </summary>
	internal class Window
	{
		#region ** fields

		private CHMProject _chmProject;

		#endregion

		#region ** public fields

		internal string Name = string.Empty;
		/// <summary>
		/// This is the trimmed name as written in the project line; Name is its TruncateForDB form
		/// and serves as the Windows key.
		/// </summary>
		internal string OriginalName = string.Empty;
		/// <summary>
		/// The value -1 means there is no database row yet, and SaveToD2HProject writes nothing
		/// until it is assigned.
		/// </summary>
		internal int WindowId = -1;
		internal int TopicTypeId = -1;
		internal bool IsDefault = false;
		internal string Caption = string.Empty;
		internal string Jump1URL = string.Empty;
		internal string Jump1Caption = string.Empty;
		internal string Jump2URL = string.Empty;
		internal string Jump2Caption = string.Empty;

		/// <summary>
		/// ParseWindowDefinition sets each _defined flag below only after its value parsed.
		/// SaveToD2HProject writes a setting only when its flag is true, so the 0 left by an empty
		/// or bad field is not stored.
		/// </summary>
		internal uint hh_state = 0;
		internal bool hh_state_defined = false;
		
		internal int navpane_width = 0;
		internal bool navpane_width_defined = false;
		
		internal uint hh_buttons = 0;
		internal bool hh_buttons_defined = false;

		internal int left = 0;
		internal bool left_defined = false;
		
		internal int top = 0;
		internal bool top_defined = false;
		
		internal int right = 0;
		internal bool right_defined = false;
		
		internal int bottom = 0;
		internal bool bottom_defined = false;
		
		internal uint hh_style = 0;
		internal bool hh_style_defined = false;
		
		internal uint hh_exstyle = 0;
		internal bool hh_exstyle_defined = false;
		
		internal int navpane_hide = 0;
		internal bool navpane_hide_defined = false;

		#endregion

		#region ** ctors

		internal Window(CHMProject chmProject, string name, string originalName)
		{
			_chmProject = chmProject;
			Name = name;
			OriginalName = originalName;
		}

		#endregion

		#region ** methods

		internal static void ParseWindowDefinition(CHMProject chmProject, string prjLine)
		{
			// The name is captured lazily up to the first '=', with surrounding spaces left out;
			// e.g. '  main = "Help",...' yields 'main'.
			Regex regex = new Regex(@"^\s*(?<windowName>.{1,}?)\s*=", RegexOptions.IgnoreCase);
			Match match = regex.Match(prjLine);
			if (!match.Success) return;

			string na = match.Groups["windowName"].Captures[0].Value;
			if (na == null) return;
			string originalWindowName = na.Trim();

			// The name is passed through TruncateForDB with limit 255. An empty result or a name
			// already in Windows ends parsing, so the first definition of a name is kept.
			na = chmProject.TruncateForDB(originalWindowName, 255, true);
			if (na.Length == 0) return;
			if (chmProject.Windows.Contains(na)) return;
			// The window is registered before the detailed pattern runs. A line that fails the
			// second pattern therefore still yields a window holding only its names.
			Window window = new Window(chmProject, na, originalWindowName);
			chmProject.Windows.Add(na, window);

			// After the quoted caption the pattern skips four fields, reads two jump URL/caption
			// pairs with optional quotes, then hh_state, navpane width and hh_buttons. It then
			// reads a bracketed left,top,right,bottom rectangle, hh_style, hh_exstyle, skips one
			// field, and reads navpane_hide, which must be followed by a comma. The flag words may
			// carry a 0x prefix that the pattern drops; a lone 0 is consumed by that prefix and
			// leaves the group empty, so that setting stays undefined.
			Regex regex2 = new Regex(@"^\s*(?<windowName>.{1,}?)\s*=\s*""(?<caption>.*?)""\s*,.*?,.*?,.*?,.*?,""?(?<Jump1URL>.*?)""?,""?(?<Jump1Caption>.*?)""?,""?(?<Jump2URL>.*?)""?,""?(?<Jump2Caption>.*?)""?,0?x?(?<hh_state>.*?),(?<navpane_width>.*?),0?x?(?<hh_buttons>.*?),\s*\[(?<left>.*?),(?<top>.*?),(?<right>.*?),(?<bottom>.*?)\]\s*,0?x?(?<hh_style>.*?),0?x?(?<hh_exstyle>.*?),.*?,(?<navpane_hide>.*?),", RegexOptions.IgnoreCase);
			match = regex2.Match(prjLine);
			if (match.Success)
			{
				window.Caption = match.Groups["caption"].Captures[0].Value;
				window.Jump1URL = match.Groups["Jump1URL"].Captures[0].Value;
				window.Jump1Caption = match.Groups["Jump1Caption"].Captures[0].Value;
				window.Jump2URL = match.Groups["Jump2URL"].Captures[0].Value;
				window.Jump2Caption = match.Groups["Jump2Caption"].Captures[0].Value;
				string hh_state = match.Groups["hh_state"].Captures[0].Value;
				if (hh_state.Length != 0)
				{
					// Parse failures, overflow included, are swallowed: the field keeps 0 and its
					// flag stays false. The same handling repeats for every field below.
					try
					{
						// Only the bits inside mask 0xF007FFFF are kept; e.g. 0x00080021 becomes
						// 0x00000021 because bit 0x00080000 lies outside the mask.
						window.hh_state = uint.Parse(hh_state, System.Globalization.NumberStyles.AllowHexSpecifier) & (uint)0xF007FFFF;
						window.hh_state_defined = true;
					}
					catch
					{
					}
				}
				string navpane_width = match.Groups["navpane_width"].Captures[0].Value;
				if (navpane_width.Length != 0)
				{
					try
					{
						// Decimal fields use int.Parse, which accepts surrounding whitespace and a
						// sign, so negative values parse here and are filtered in
						// SaveToD2HProject. The hex fields allow no whitespace, so a space around
						// them makes the parse fail.
						window.navpane_width = int.Parse(navpane_width);
						window.navpane_width_defined = true;
					}
					catch
					{
					}
				}
				string hh_buttons = match.Groups["hh_buttons"].Captures[0].Value;
				if (hh_buttons.Length != 0)
				{
					try
					{
						window.hh_buttons = uint.Parse(hh_buttons, System.Globalization.NumberStyles.AllowHexSpecifier);
						window.hh_buttons_defined = true;
					}
					catch
					{
					}
				}
				string left = match.Groups["left"].Captures[0].Value;
				if (left.Length != 0)
				{
					try
					{
						window.left = int.Parse(left);
						window.left_defined = true;
					}
					catch
					{
					}
				}
				string top = match.Groups["top"].Captures[0].Value;
				if (top.Length != 0)
				{
					try
					{
						window.top = int.Parse(top);
						window.top_defined = true;
					}
					catch
					{
					}
				}
				string right = match.Groups["right"].Captures[0].Value;
				if (right.Length != 0)
				{
					try
					{
						window.right = int.Parse(right);
						window.right_defined = true;
					}
					catch
					{
					}
				}
				string bottom = match.Groups["bottom"].Captures[0].Value;
				if (bottom.Length != 0)
				{
					try
					{
						window.bottom = int.Parse(bottom);
						window.bottom_defined = true;
					}
					catch
					{
					}
				}
				string hh_style = match.Groups["hh_style"].Captures[0].Value;
				if (hh_style.Length != 0)
				{
					try
					{
						window.hh_style = uint.Parse(hh_style, System.Globalization.NumberStyles.AllowHexSpecifier);
						window.hh_style_defined = true;
					}
					catch
					{
					}
				}
				string hh_exstyle = match.Groups["hh_exstyle"].Captures[0].Value;
				if (hh_exstyle.Length != 0)
				{
					try
					{
						window.hh_exstyle = uint.Parse(hh_exstyle, System.Globalization.NumberStyles.AllowHexSpecifier);
						window.hh_exstyle_defined = true;
					}
					catch
					{
					}
				}
				string navpane_hide = match.Groups["navpane_hide"].Captures[0].Value;
				if (navpane_hide.Length != 0)
				{
					try
					{
						window.navpane_hide = int.Parse(navpane_hide);
						window.navpane_hide_defined = true;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Writes this window's settings in two ways: as columns of the windows row WindowId
		/// through one parameterized UPDATE, and as named extender values, mostly under the COM
		/// window reference target. Every exception is swallowed, and values written before the
		/// failure stay written.
		/// </summary>
		internal void SaveToD2HProject()
		{
			if (WindowId == -1) return;
			D2HDatabase d2hDatabase = this.D2HProject.Database;
			OleDbCommand cmd = d2hDatabase.Connection.CreateCommand();
			string sql;

			try
			{
				try
				{
					// retrieve all target IDs
					ArrayList targetIdList = new ArrayList();
					cmd.CommandText = "SELECT [id] FROM [targets]";
					OleDbDataReader datareader = cmd.ExecuteReader();
					try
					{
						while (datareader.Read())
						{
							targetIdList.Add(datareader.GetValue(0));
						}
					}
					finally
					{
						// The reader is closed before cmd runs its next query, because the
						// connection cannot run another command while the reader is open.
						datareader.Close();
					}

					cmd.CommandText = "SELECT [id] FROM [targets] WHERE [type] = " + ((int)TargetType.COMWindowReference).ToString();
					// ExecuteScalar yields the first matching row's id. With no such row the cast
					// to int throws, the outer catch swallows it, and nothing more is written.
					int idWindowRef = (int)cmd.ExecuteScalar();
					cmd.CommandText = "SELECT [id] FROM [targets] WHERE [type] = " + ((int)TargetType.Main).ToString();
					int idTarget = (int)cmd.ExecuteScalar();

					d2hDatabase.WriteToExtenderNum(this.WindowId, "Global", "windows", idWindowRef, 0);

					// sql collects the SET clauses, and each clause is paired with a
					// CreateCommandParameter call on cmd in placeholder order. OleDb binds
					// parameters by position, so clauses and parameters must be added together and
					// in the same order.
					sql = string.Empty;

					if (Caption.Length != 0)
					{
						string caption = _chmProject.TruncateForDB(Caption, false);
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Caption", "windows", idWindowRef, caption);
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Caption", "windows", idTarget, caption);

						// For the default window the caption also becomes every target's Caption
						// and the main target's Title.
						if (IsDefault)
						{
							foreach (int id2 in targetIdList)
							{
								d2hDatabase.WriteToExtenderStr(id2, "Caption", "targets", 0, caption);
							}
							d2hDatabase.WriteToExtenderStr(idTarget, "Title", "targets", 0, caption);
						}
					}

					#region hh_state=???

					// hh_caption is added without a condition and takes the untruncated Caption,
					// unlike the extender values, so the UPDATE below runs whenever this point is
					// reached.
					sql += "[hh_caption] = @hh_caption";
					d2hDatabase.CreateCommandParameter(cmd, "hh_caption", Caption);

					if (Jump1URL.Length != 0)
					{
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Jump1URL", "windows", idWindowRef, _chmProject.TruncateForDB(Jump1URL, false));
					}
					if (Jump1Caption.Length != 0)
					{
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Jump1Caption", "windows", idWindowRef, _chmProject.TruncateForDB(Jump1Caption, false));
					}
					if (Jump2URL.Length != 0)
					{
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Jump2URL", "windows", idWindowRef, _chmProject.TruncateForDB(Jump2URL, false));
					}
					if (Jump2Caption.Length != 0)
					{
						d2hDatabase.WriteToExtenderStr(this.WindowId, "Jump2Caption", "windows", idWindowRef, _chmProject.TruncateForDB(Jump2Caption, false));
					}

					if (hh_state_defined)
					{
						sql += ", [hh_state] = @hh_state";
						d2hDatabase.CreateCommandParameter(cmd, "hh_state", hh_state);

						// Each tested bit that is set writes -1 to one extender value. Nothing is
						// written for a clear bit or for bits that are not tested.
						if ((hh_state & 0x00000001) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "AutoHideNavigationPane", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00000020) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "TriPaneWindow", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00000100) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "AutoSyncNavigationPane", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00040000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "SaveUserPosition", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00000400) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "SearchTab", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00020000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "SearchTabAdvanced", "windows", idWindowRef, -1);
						}
						if ((hh_state & 0x00001000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "FavoritesTab", "windows", idWindowRef, -1);
						}
					}

					#endregion

					#region navpane_width=???

					if (navpane_width_defined)
					{
						d2hDatabase.WriteToExtenderNum(this.WindowId, "NavigationPaneWidth", "windows", idWindowRef, navpane_width);
					}

					#endregion

					#region hh_buttons=???

					if (hh_buttons_defined)
					{
						sql += ", [hh_buttons] = @hh_buttons";
						d2hDatabase.CreateCommandParameter(cmd, "hh_buttons", hh_buttons);

						// For example, hh_buttons 0x0000000C writes ShowBackButton and
						// ShowForwardButton.
						if ((hh_buttons & 0x00000002) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowHideShowButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000004) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowBackButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000008) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowForwardButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000010) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowStopButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000020) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowRefreshButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000040) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowHomeButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00000800) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowLocateButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00001000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowOptionsButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00002000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowPrintButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00040000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowJump1Button", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00080000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowJump2Button", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00100000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowFontButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00200000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowNextButton", "windows", idWindowRef, -1);
						}
						if ((hh_buttons & 0x00400000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowPreviousButton", "windows", idWindowRef, -1);
						}
					}

					#endregion

					#region left=???, top=???, right=???, bottom=???

					// Negative left or top values are not stored.
					if ((left_defined) && (left >= 0))
					{
						sql += ", [hh_left] = @hh_left";
						d2hDatabase.CreateCommandParameter(cmd, "hh_left", left);
						d2hDatabase.WriteToExtenderNum(this.WindowId, "Left", "windows", idWindowRef, left);
					}

					if ((top_defined) && (top >= 0))
					{
						sql += ", [hh_top] = @hh_top";
						d2hDatabase.CreateCommandParameter(cmd, "hh_top", top);
						d2hDatabase.WriteToExtenderNum(this.WindowId, "Top", "windows", idWindowRef, top);
					}

					// Width and height come from the rectangle edges and are stored only when
					// positive; e.g. [10,20,610,420] gives width 600 and height 400. These checks
					// need left_defined and top_defined but not non-negative values, so a negative
					// left or top still feeds the difference.
					if ((right_defined) && (left_defined) && ((right - left) > 0))
					{
						sql += ", [hh_width] = @hh_width";
						d2hDatabase.CreateCommandParameter(cmd, "hh_width", (right - left));
						d2hDatabase.WriteToExtenderNum(this.WindowId, "Width", "windows", idWindowRef, (right - left));
					}

					if ((bottom_defined) && (top_defined) && ((bottom - top) > 0))
					{
						sql += ", [hh_height] = @hh_height";
						d2hDatabase.CreateCommandParameter(cmd, "hh_height", (bottom - top));
						d2hDatabase.WriteToExtenderNum(this.WindowId, "Height", "windows", idWindowRef, (bottom - top));
					}

					#endregion

					#region hh_style=???

					if (hh_style_defined)
					{
						sql += ", [hh_style] = @hh_style";
						d2hDatabase.CreateCommandParameter(cmd, "hh_style", hh_style);

						// Only bit 0x1000000 is mapped to an extender value, while the whole word
						// goes to the hh_style column.
						if ((hh_style & 0x1000000) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "Maximized", "windows", idWindowRef, -1);
						}
					}

					#endregion

					#region hh_exstyle=???

					if (hh_exstyle_defined)
					{
						sql += ", [hh_exstyle] = @hh_exstyle";
						d2hDatabase.CreateCommandParameter(cmd, "hh_exstyle", hh_exstyle);

						if ((hh_exstyle & 0x8) != 0)
						{
							d2hDatabase.WriteToExtenderNum(this.WindowId, "AlwaysOnTop", "windows", idWindowRef, -1);
						}
					}

					#endregion

					#region navpane_hide=???

					// navpane_hide is stored only as a flag: any nonzero parsed value writes
					// HideNavigationPane.
					if ((navpane_hide_defined) && (navpane_hide != 0))
					{
						d2hDatabase.WriteToExtenderNum(this.WindowId, "HideNavigationPane", "windows", idWindowRef, -1);
					}

					#endregion

					if (sql.Length != 0)
					{
						// WindowId is joined in as an integer; every other value travels as a
						// parameter.
						sql = "UPDATE [windows] SET " + sql + " WHERE [id] = " + WindowId.ToString();

						cmd.CommandText = sql;
						cmd.ExecuteNonQuery();
					}

					// These five button values go under the main target for every saved window,
					// whatever hh_buttons held.
					d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowBackButton", "windows", idTarget, -1);
					d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowBrowseButtons", "windows", idTarget, -1);
					d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowHelpTopicsButton", "windows", idTarget, -1);
					d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowOptionsButton", "windows", idTarget, -1);
					d2hDatabase.WriteToExtenderNum(this.WindowId, "ShowPrintButton", "windows", idTarget, -1);
				}
				catch
				{
				}
			}
			finally
			{
				// cmd is disposed even when an exception was swallowed above.
				cmd.Dispose();
			}
		}

		#endregion

		#region ** properties

		internal CHMProject CHMProject
		{
			get { return _chmProject; }
		}

		internal D2HProject D2HProject
		{
			get { return _chmProject.D2HProject; }
		}

		#endregion
	}
	#endregion

}
