/*
 * Tests main-program classes in process, with no project files: the recent projects list and its
 * saved form, Util's path and file name checks and edition queries, and ThreeStateTreeNode's
 * mapping of check states to image indexes.
 */
extern alias main;

using System;
using Xunit;
using RecentFilesManager = main::DocToHelpUI.RecentFilesManager;
using ThreeStateTreeNode = main::DocToHelpUI.ThreeStateTreeNode;
using Util = main::DocToHelpUI.Util;

namespace D2H.Tests
{
	/// <summary>
	/// The main program's (013, DocToHelp) classes that build so far: the recent projects list, the path checks
	/// the start-up uses on its argument, and the edition checks (no licence is installed: the base edition).
	/// </summary>
	public class MainProgramTests
	{
		[Fact]
		public void RecentFilesKeepNewestFirstAndPinnedOnes()
		{
			// The list is built to hold at most two files.
			RecentFilesManager recent = new RecentFilesManager(2);
			int changes = 0;
			recent.RecentFilesChanged += delegate { changes++; };
			recent.AddFile("/p/a.d2h");
			recent[0].Pinned = true;
			recent.AddFile("/p/b.d2h");
			recent.AddFile("/p/c.d2h");
			// Traced: a gives [a] and is pinned; b gives [b,a]; c gives [c,b,a], over the limit,
			// so the oldest unpinned b is dropped, leaving [c,a]; "/P/B.D2H" gives [B,c,a], and c
			// is dropped, leaving [B,a]. Each of the four adds raises one change.
			recent.AddFile("/P/B.D2H");

			// At most two: a stays (pinned) although it is the oldest, the oldest unpinned ones go; b, added
			// again under another case after it went, comes back first.
			Assert.Equal(new[] { "/P/B.D2H", "/p/a.d2h" }, Names(recent));
			Assert.Equal(4, changes);

			// The existing a entry is matched whatever the case, moves to the front under the new
			// spelling, and stays pinned.
			recent.AddFile("/p/a.D2H");
			Assert.Equal(new[] { "/p/a.D2H", "/P/B.D2H" }, Names(recent));
			Assert.True(recent[0].Pinned);
		}

		[Fact]
		public void RecentFilesRoundTripThroughTheirSettingString()
		{
			RecentFilesManager recent = new RecentFilesManager(5);
			recent.AddFile("/p/one.d2h");
			recent.AddFile("/p/two.d2h");
			recent[1].Pinned = true;
			string saved = recent.SaveToString();
			// Each entry is saved as a 0 or 1 pinned flag, '|', and the path, ending in '\n',
			// newest first; "one" is pinned and second.
			Assert.Equal("0|/p/two.d2h\n1|/p/one.d2h\n", saved);

			RecentFilesManager loaded = new RecentFilesManager(5);
			bool raised = false;
			loaded.RecentFilesChanged += delegate { raised = true; };
			// The extra CRLF line repeats "two" under another case and is not added again; loading
			// raises no change event.
			loaded.LoadFromString(saved + "0|/p/TWO.d2h\r\n", false);
			Assert.False(raised);
			Assert.Equal(new[] { "/p/two.d2h", "/p/one.d2h" }, Names(loaded));
			Assert.False(loaded[0].Pinned);
			Assert.True(loaded[1].Pinned);

			// Removal matches the path whatever its case and raises the change event.
			loaded.RemoveFile("/P/ONE.D2H");
			Assert.True(raised);
			Assert.Equal(1, loaded.Count);
		}

		[Fact]
		public void PathAndFileNameChecks()
		{
			Exception error;
			string full;
			// With false, the relative path is accepted and returned in full as a rooted path;
			// with true, the same path is refused with an ArgumentException.
			Assert.True(Util.IsWellFormedPath("projects/help.d2h", false, out full, out error));
			Assert.Null(error);
			Assert.True(System.IO.Path.IsPathRooted(full));
			Assert.False(Util.IsWellFormedPath("projects/help.d2h", true, out full, out error));
			Assert.IsType<ArgumentException>(error);
			// A path of only spaces is refused, and an error is still returned.
			Assert.False(Util.IsWellFormedPath("  ", out error));
			Assert.NotNull(error);

			Assert.True(Util.IsWellFormedFileName("Topic.htm", out error));
			Assert.False(Util.IsWellFormedFileName("a/b.htm", out error));
			Assert.False(Util.IsWellFormedFileName("Topic.htm", false, true, out error));
			Assert.False(Util.IsWellFormedFileName(".hidden", true, false, out error));
		}

		[Fact]
		public void NoLicenceMeansTheBaseEdition()
		{
			// With no licence installed, the licensing type's enum value prints as "Word".
			Assert.Equal("Word", Util.GetLicensingType().ToString());
			Assert.False(Util.IsCommunityEdition());
		}

		[Fact]
		public void ThreeStateNodeMapsCheckStatesToStateImages()
		{
			ThreeStateTreeNode node = new ThreeStateTreeNode("Topics");
			Assert.Equal(System.Windows.Forms.CheckState.Unchecked, node.State);
			node.State = System.Windows.Forms.CheckState.Indeterminate;
			// Indeterminate maps to state image 2 and Checked to 1.
			Assert.Equal(2, node.StateIndex);
			Assert.Equal(1, ThreeStateTreeNode.ConvertCheck2Index(System.Windows.Forms.CheckState.Checked));
		}

		static string[] Names(RecentFilesManager recent)
		{
			System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
			foreach (main::DocToHelpUI.PinnableFile file in recent)
				names.Add(file.FileName);
			return names.ToArray();
		}
	}
}
