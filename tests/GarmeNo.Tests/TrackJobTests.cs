/*
 * Drives OrganizerCtrl through OrganizerHost, using a fresh temp directory and host for each test.
 * Tests add generated MP3 and FLAC files, select rows, and click named buttons and menu items or
 * call event handlers by name. They then check list titles, tree node names, marked rows and files
 * written under OrganizerHost.DataDir. For playback, a callback registered in avhost records each
 * play request, and Play repeats the host's call sequence against IMethods. FindTarget redirects
 * the process's stdout through libc so that a stub file manager's output can be read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace GarmeNo.Tests
{
  /// <summary>
  /// Jobs 14 to 27 of jobs.md (the tracks of a list, playback calls, panes, shortcuts, saving,
  /// catalog export), through OrganizerCtrl as the host joins it.
  /// </summary>
  public class TrackJobTests : IDisposable
  {
    /// <summary>
    /// Matches the native callback: cdecl, taking one window handle.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void PlayTrackHandler(IntPtr window);
    [DllImport("avhost")] private static extern void SetPlayTrackHandler(PlayTrackHandler handler);
    /// <summary>
    /// Raw file descriptor calls, used only by FindTarget to point descriptor 1 at a file and
    /// restore it afterwards.
    /// </summary>
    [DllImport("libc")] private static extern int open(string path, int flags, int mode);
    [DllImport("libc")] private static extern int dup(int fd);
    [DllImport("libc")] private static extern int dup2(int fd, int fd2);
    [DllImport("libc")] private static extern int close(int fd);

    // Static, so the delegate outlives every native call to it.
    private static PlayTrackHandler playHandler;

    private readonly string dir = TestAudio.TempDir();
    /// <summary>
    /// Not readonly: Job26 disposes it and builds a new one on the same data to simulate a restart.
    /// </summary>
    private OrganizerHost host = new OrganizerHost();

    public void Dispose()
    {
      // Clears the native registration before dropping the static reference, so the delegate stays
      // reachable as long as native code could call it.
      SetPlayTrackHandler(null);
      playHandler = null;
      host.End(dir);
    }

    /// <summary>
    /// Alpha and Gamma share artist Ann and year 2001; Alpha and Beta share album First. These
    /// overlaps decide the By Artist, By Album and By Year nodes and the filter results. The
    /// lengths are 3, 5 and 7 seconds.
    /// </summary>
    private string[] ThreeTracks() => new[] {
        TestAudio.Mp3(Path.Combine(dir, "a.mp3"), "Alpha", "Ann", "First", "Rock", 2001, 1, 3),
        TestAudio.Mp3(Path.Combine(dir, "b.mp3"), "Beta", "Bob", "First", "Jazz", 2002, 2, 5),
        TestAudio.Flac(Path.Combine(dir, "c.flac"), "Gamma", "Ann", "Second", "Rock", 2001, 7) };

    /// <summary>
    /// Added in this order, so rows 0, 1 and 2 are Alpha, Beta and Gamma.
    /// </summary>
    private string[] AddThree() { string[] tracks = ThreeTracks(); host.Add(tracks); return tracks; }

    [Fact]
    public void Job14_MoveSelectedTracksUpAndDown()
    {
      AddThree();
      host.SelectRows(2);
      host.Click("moveUpBTN");
      Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, host.Titles());
      host.Click("moveUpBTN");
      host.Click("moveUpBTN");   // refused: the selection is at the top
      Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, host.Titles());
      host.Click("moveDownBTN");
      Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, host.Titles());
      // The selection follows the moved row, which is back at index 1.
      Assert.Equal(new[] { 1 }, host.List.SelectedIndices.Cast<int>());
    }

    [Fact]
    public void Job15_RemoveSelectedTracks()
    {
      AddThree();
      host.SelectRows(1);
      host.Click("removeToolStripMenuItem");
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      host.Select("My Playlists");
      host.SelectRows(0);
      host.Click("removeToolStripMenuItem");
      // Under the My Playlists node, the same remove leaves both rows shown.
      Assert.Equal(2, host.List.VirtualListSize);
      host.Select("All Music");
      host.SelectRows(host.Titles().IndexOf("Gamma"));
      host.Click("removeToolStripMenuItem");
      // Removing from All Music drops Gamma from the library, and Beta is still there although it
      // left the playlist.
      Assert.Equal(new[] { "Alpha", "Beta" }, host.Titles().OrderBy(t => t));
      // Album Second had only Gamma, so its node goes too.
      Assert.Equal(new[] { "First" }, Names("All Music", "By Album"));
      host.Select("My Playlists", "Default");
      // The library removal leaves Default's own list as it was, Gamma included.
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
    }

    [Fact]
    public void Job15_16_DeleteAndCropWhileFilteredTakeTheShownTracks()
    {
      AddThree();
      // "ann" shows Alpha and Gamma, so row 1 is Gamma; indexes refer to the shown rows, not to
      // the whole list.
      Filter("ann");
      host.SelectRows(1);
      host.Click("removeToolStripMenuItem");
      Assert.Equal(new[] { "Alpha" }, host.Titles());
      Filter("");
      Assert.Equal(new[] { "Alpha", "Beta" }, host.Titles());
      // "a" matches Alpha and Beta, so row 1 here is Beta, and crop keeps only that.
      Filter("a");
      host.SelectRows(1);
      host.Click("cropToolStripMenuItem");
      Filter("");
      Assert.Equal(new[] { "Beta" }, host.Titles());
    }

    [Fact]
    public void Job16_CropClearAndRefreshList()
    {
      AddThree();
      host.SelectRows(0, 2);
      host.Click("cropToolStripMenuItem");
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      host.SC.SwapItems(0, 1);   // the playlist changes behind the list's back
      host.Click("refreshListToolStripMenuItem");
      Assert.Equal(new[] { "Gamma", "Alpha" }, host.Titles());
      host.Click("clearListToolStripMenuItem");
      Assert.Empty(host.Titles());
      // The track count label is read only by its leading digit.
      Assert.StartsWith("0", host.Get<ToolStripLabel>("trackNumLabel").Text);
    }

    [Fact]
    public void Job17_RemoveNonExistingItems()
    {
      string[] tracks = AddThree();
      File.Delete(tracks[1]);
      host.Click("removeItemsBTN");
      // Only the entry whose file was deleted goes; the count label drops to 2.
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      Assert.StartsWith("2", host.Get<ToolStripLabel>("trackNumLabel").Text);
    }

    [Fact]
    public void Job18_CleanDatabaseAndAllMusicMenu()
    {
      string[] tracks = AddThree();
      host.SelectRows(1);
      host.Click("removeToolStripMenuItem");   // Beta stays in the library only
      host.Select("All Music");
      host.Click("cleanDbBTN");
      // Beta had been left in no playlist, and cleaning drops it from the library, so Bob
      // disappears from By Artist.
      Assert.Equal(new[] { "Ann" }, Names("All Music", "By Artist"));
      host.SelectRows(host.Titles().IndexOf("Alpha"));
      host.Click("removeToolStripMenuItem");   // hidden until Reload
      host.Click("reloadToolStripMenuItem");
      // Reload brings back Alpha, removed a moment ago from All Music, next to Gamma.
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles().OrderBy(t => t));
      File.Delete(tracks[2]);
      host.Click("removeDeadEntriesToolStripMenuItem");
      Assert.Equal(new[] { "Alpha" }, host.Titles());
      host.Click("clearDatabaseToolStripMenuItem");
      Assert.Empty(host.Titles());
      host.Click("reloadToolStripMenuItem");
      // After Clear Database, Reload restores Alpha, which is still in a playlist.
      Assert.Equal(new[] { "Alpha" }, host.Titles());
      host.Node("All Music", "By Year").Nodes.Clear();
      host.Click("refreshToolStripMenuItem");
      // Refresh rebuilds By Year from what is left, so only 2001 comes back after its nodes were
      // cleared by hand.
      Assert.Equal(new[] { "2001" }, Names("All Music", "By Year"));
    }

    [Fact]
    public void Job18_RemovedDeadEntriesLeaveCatalogAndExport()
    {
      string[] tracks = AddThree();
      // The first export writes the catalog files, which the second export after the change has to
      // overwrite.
      Assert.True(host.Ctrl.MakeCatalogXML(true));
      File.Delete(tracks[1]);
      host.Select("All Music");
      host.Click("removeDeadEntriesToolStripMenuItem");
      Assert.Equal(new[] { "Ann" }, Names("All Music", "By Artist"));
      Assert.True(host.Ctrl.MakeCatalogXML(true));
      // fileDB.dat lists only the two paths that still exist; it is sorted before comparing.
      Assert.Equal(new[] { tracks[0], tracks[2] }, FileDb().OrderBy(p => p));
    }

    [Fact]
    public void Job19_AddSelectedTracksToNewAndExistingPlaylist()
    {
      AddThree();
      host.SelectRows(0, 2);
      host.OnDialog = NamePlaylist("Mix &");   // a trailing '&' marks no letter in the submenu
      host.Click("addItemsToNewPlaylistToolStripMenuItem");
      host.WaitIdle();
      // Creating the playlist also selects its node and shows the tracks that were selected.
      Assert.Equal(host.Node("My Playlists", "Mix &"), host.Tree.SelectedNode);
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      host.Select("My Playlists", "Default");
      host.SelectRows(1);
      ContextMenuStrip menu = host.Get<ContextMenuStrip>("playListItemCMS");
      ToolStripMenuItem existing = host.Get<ToolStripMenuItem>("addItemsIntoExistingPlaylistToolStripMenuItem");
      menu.Show(host.List, 5, 5);
      // The submenu is filled while the menu is shown; the item is found, then the menu is closed
      // before the click.
      existing.ShowDropDown();   // its Opening lists the playlists
      OrganizerHost.Pump();
      ToolStripItem mix = existing.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Mix &");
      menu.Close();
      mix.PerformClick();
      host.WaitIdle();
      Assert.Equal(host.Node("My Playlists", "Mix &"), host.Tree.SelectedNode);
      // Beta, added from Default, comes before Alpha and Gamma in Mix.
      Assert.Equal(new[] { "Beta", "Alpha", "Gamma" }, host.Titles());
    }

    [Fact]
    public void Job20_EditFocusedTrackTagButNotThePlayingOne()
    {
      string[] tracks = AddThree();
      host.SelectRows(1);
      // Answers the TagEditor as a user would: new title and year, then OK; any other form is
      // ignored.
      host.OnDialog = f => { TagEditor te = f as TagEditor; if (te == null) return; te.titleTB.Text = "Bravo"; te.yearTB.Text = "1999"; te.okBtn.PerformClick(); };
      ((IMethods)host.Ctrl).SelectTrack();
      host.Click("editFileTagToolStripMenuItem");
      // SelectTrack makes the focused row the current track, so the edit is refused with this
      // single message and the title stays Beta.
      Assert.Equal(new[] { LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_CNTCHTR) }, host.Messages);
      Assert.Equal("Beta", host.Titles()[1]);
      ((IMethods)host.Ctrl).StopPlaying();
      host.Click("editFileTagToolStripMenuItem");
      Assert.Equal(new[] { "Alpha", "Bravo", "Gamma" }, host.Titles());
      // Column 6 of the row shows the new year without reloading the list.
      Assert.Equal("1999", host.List.Items[1].SubItems[6].Text);
      using (TagLib.File file = TagLib.File.Create(tracks[1]))
        Assert.Equal("Bravo 1999", file.Tag.Title + " " + file.Tag.Year);
    }

    [Fact]
    public void Job21_PlayTrackGoesToHostAndMarksRow()
    {
      string[] tracks = AddThree();
      List<string> played = new List<string>();
      // The native side calls this with a window handle; Play with an empty step just reads and
      // marks the current track, and records "path|caption".
      playHandler = window => played.Add(Play(delegate { }));
      SetPlayTrackHandler(playHandler);
      host.SelectRows(1);
      host.Click("playTrackToolStripMenuItem");
      Assert.True(Playing(1));
      host.SelectRows(2);
      host.Call("playListView_DoubleClick", host.List, EventArgs.Empty);
      // One callback per request, whether from the menu or a double-click; the caption is "artist
      // - title".
      Assert.Equal(new[] { tracks[1] + "|Bob - Beta", tracks[2] + "|Ann - Gamma" }, played);
      // Only the row played last stays marked.
      Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(Playing));
    }

    [Fact]
    public void Job22_HostStepsThroughTracksInOrder()
    {
      string[] tracks = AddThree();
      IMethods player = host.Ctrl;
      host.SelectRows(2);
      Assert.Equal(tracks[2], FileOf(Play(player.SelectTrack)));
      // Stepping past the last row without repeat gives no track, and the row loses its mark.
      Assert.Null(Play(player.PlayNextTrack));   // past the end without repeat: the host stops
      Assert.False(Playing(2));
      player.SetRepeatMode(true);
      Assert.Equal(tracks[2], FileOf(Play(player.SelectTrack)));
      // With repeat, next after the last row wraps to row 0, and previous from row 0 wraps back to
      // row 2.
      Assert.Equal(tracks[0], FileOf(Play(player.PlayNextTrack)));
      Assert.Equal(tracks[2], FileOf(Play(player.PlayPreviousTrack)));
      Assert.Equal(tracks[1], FileOf(Play(player.PlayPreviousTrack)));
      Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(Playing));
      // With row 2 still selected, CheckSelection leaves row 1 unmarked.
      player.CheckSelection();
      Assert.False(Playing(1));
    }

    [Fact]
    public void Job22_ShuffleWalksItsHistoryAndReachesEveryRow()
    {
      string[] tracks = AddThree();
      IMethods player = host.Ctrl;
      player.SetPlayingOrder(true);
      List<string> picks = new List<string>();
      for (int i = 0; i < 60; i++) { picks.Add(FileOf(Play(player.PlayNextTrack))); Thread.Sleep(2); }
      // Previous returns the pick before the last, and next then returns the same last pick again
      // instead of a new random one.
      Assert.Equal(picks[58], FileOf(Play(player.PlayPreviousTrack)));
      Assert.Equal(picks[59], FileOf(Play(player.PlayNextTrack)));
      // Over 60 picks, every one of the three files comes up at least once.
      Assert.Equal(tracks, picks.Distinct().OrderBy(p => p));
    }

    [Fact]
    public void Job23_FindTargetOpensFileManagerOnTheFile()
    {
      // The space in the file name checks that the stub gets the whole path as one argument.
      string track = TestAudio.Mp3(Path.Combine(dir, "b side.mp3"), "Beta", "Bob", "First", "Jazz", 2002, 2, 1);
      host.Add(track);
      host.SelectRows(0);
      // The stub prints "Explorer: " followed by the path it received.
      Assert.Equal("Explorer: " + track, FindTarget());
    }

    [Fact]
    public void Job23_FindTargetWhileFilteredShowsTheShownTrack()
    {
      string[] tracks = AddThree();
      Filter("gamma");
      host.SelectRows(0);
      // Filtered to Gamma alone, row 0 is c.flac, not the list's first track.
      Assert.Equal("Explorer: " + tracks[2], FindTarget());
    }

    [Fact]
    public void Job24_LibraryAndInfoPanes()
    {
      string[] tracks = AddThree();
      Properties.Settings settings = Properties.Settings.Default;
      SplitContainer panes = host.Get<SplitContainer>("libSplitContainer");
      // Both buttons start checked, so each click below toggles one pane off and the next click
      // toggles it back on.
      host.Get<ToolStripButton>("showLibraryBTN").Checked = host.Get<ToolStripButton>("showFileInfoBtn").Checked = true;
      host.Click("showLibraryBTN");
      Assert.True(panes.Panel1Collapsed && !settings.showLibBtnChecked);
      host.Click("showLibraryBTN");
      host.Click("showFileInfoBtn");
      Assert.True(panes.Panel2Collapsed && !panes.Panel1Collapsed && !settings.showInfoBtnChecked);
      host.Click("showFileInfoBtn");
      Assert.True(!panes.Panel2Collapsed && settings.showLibBtnChecked && settings.showInfoBtnChecked);
      host.SelectRows(1);
      string info = host.Get<TextBox>("fileInfoRTB").Text;
      // The info pane for Beta shows its tags, the 128 kbps bit rate of the generated frames and
      // the file size in bytes.
      foreach (string part in new[] { "Bob", "Beta", "First", "Jazz", "2002", "128", new FileInfo(tracks[1]).Length.ToString() })
        Assert.Contains(part, info);
    }

    [Fact]
    public void Job25_MenuShortcutsWorkWithoutOpeningTheMenus()
    {
      AddThree();
      host.SelectRows(0, 2);
      // F3 on the list crops to the selected rows, as the crop menu item does.
      Key("playListView_KeyDown", host.List, Keys.F3);
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      host.SelectRows(0);
      Key("playListView_KeyDown", host.List, Keys.Delete);
      Assert.Equal(new[] { "Gamma" }, host.Titles());
      host.Select("All Music");
      // Ctrl+Shift+E empties All Music, and Ctrl+Shift+R reloads only Gamma, the one track left in
      // a playlist.
      Key("libraryTreeView_KeyDown", host.Tree, Keys.Control | Keys.Shift | Keys.E);
      Assert.Empty(host.Titles());
      Key("libraryTreeView_KeyDown", host.Tree, Keys.Control | Keys.Shift | Keys.R);
      Assert.Equal(new[] { "Gamma" }, host.Titles());
    }

    [Fact]
    public void Job26_SavedPlaylistsComeBackAtNextStart()
    {
      string[] tracks = ThreeTracks();
      // Added in the order Gamma, Alpha, Beta, which Default must keep after the restart.
      host.Add(tracks[2], tracks[0], tracks[1]);
      host.OnDialog = NamePlaylist("Mix");
      host.Click("createNewPlBTN");
      // These go into the newly created Mix playlist.
      host.Add(tracks[1], tracks[2]);
      ((IMethods)host.Ctrl).SaveSettings();
      Assert.Empty(OrganizerHost.Errors);
      host.Dispose();
      // With freshData false the new host reads the data the first host saved.
      host = new OrganizerHost(freshData: false);
      Assert.Equal(new[] { "Default", "Mix" }, Names("My Playlists"));
      Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, host.Titles());
      host.Select("My Playlists", "Mix");
      Assert.Equal(new[] { "Beta", "Gamma" }, host.Titles());
      host.Select("All Music");
      Assert.Equal(3, host.List.VirtualListSize);

      // Without the playlists file the library still loads.
      host.Dispose();
      // Deleting the playlists file still leaves the three library tracks after the next start.
      File.Delete(Path.Combine(OrganizerHost.DataDir, "Organizer/plbase.avpl"));
      host = new OrganizerHost(freshData: false);
      host.Select("All Music");
      Assert.Equal(3, host.List.VirtualListSize);
    }

    [Fact]
    public void Job27_CatalogExportWritesFileDbAndPlaylists()
    {
      string[] tracks = AddThree();
      IMethods organizer = host.Ctrl;
      Assert.True(organizer.MakeCatalogXML(true));
      // A second export with nothing changed returns false.
      Assert.False(organizer.MakeCatalogXML(true));   // nothing changed since
      string[] db = FileDb();
      XDocument xml = XDocument.Load(Path.Combine(OrganizerHost.DataDir, "playlists.xml"));
      Func<string, IEnumerable<string>> paths = name => xml.Descendants("playlist")
        .Single(p => (string)p.Attribute("Name") == name).Elements("t").Select(t => db[(int)t.Attribute("id")]);
      Assert.Equal(tracks, paths("Default"));
      // The export also writes playlists for the artist and year groups, here "Ann" and "2002".
      Assert.Equal(new[] { tracks[0], tracks[2] }, paths("Ann"));
      Assert.Equal(new[] { tracks[1] }, paths("2002"));
    }

    /// <summary>
    /// Pumps messages after setting the search text, so the filter is applied before the next step.
    /// </summary>
    private void Filter(string text) { host.Get<ToolStripTextBox>("searchRequestTB").Text = text; OrganizerHost.Pump(); }
    private IEnumerable<string> Names(params string[] path) => host.Node(path).Nodes.Cast<TreeNode>().Select(n => n.Text);
    /// <summary>
    /// A row counts as playing when its text color equals the current skin's playing color.
    /// </summary>
    private bool Playing(int row) => host.List.Items[row].ForeColor == SkinInfo.CurrentSkin.PlayingItemTextColor;
    private void Key(string handler, Control target, Keys keys) { host.Call(handler, target, new KeyEventArgs(keys)); OrganizerHost.Pump(); }
    /// <summary>
    /// fileDB.dat is read as UTF-16, one path per line, and the line index is the id used in
    /// playlists.xml.
    /// </summary>
    private static string[] FileDb() => File.ReadAllLines(Path.Combine(OrganizerHost.DataDir, "fileDB.dat"), Encoding.Unicode);

    /// <summary>Find target with stubs/bin first on PATH. The stub file manager prints to the
    /// stdout it inherits, so file descriptor 1 points at a file meanwhile; returns what it printed.</summary>
    private string FindTarget()
    {
      string output = Path.Combine(dir, "explorer.txt"), path = Environment.GetEnvironmentVariable("PATH");
      // The stub directory goes first, joined with ':' as on Unix, so the stub file manager is
      // found before any real one.
      Environment.SetEnvironmentVariable("PATH", Path.Combine(OrganizerHost.RepoDir, "stubs/bin") + ":" + path);
      // The file is created with mode 644 written in octal, and a copy of the real stdout is kept
      // for restoring later.
      int file = open(output, 0x241, Convert.ToInt32("644", 8)), stdout = dup(1);   // O_WRONLY|O_CREAT|O_TRUNC
      dup2(file, 1);
      // Descriptor 1 now refers to the file, so the extra descriptor is closed.
      close(file);
      // The file manager runs as a separate process, so this polls for up to about 5 seconds (100
      // × 50 ms) until the file has content.
      try { host.Click("findObjectToolStripMenuItem"); for (int i = 0; i < 100 && new FileInfo(output).Length == 0; i++) Thread.Sleep(50); }
      finally { dup2(stdout, 1); close(stdout); Environment.SetEnvironmentVariable("PATH", path); }
      return File.ReadAllText(output).Trim();
    }

    /// <summary>What the host does to play: a step choosing the track, then GetCurrentTrack and
    /// GetActiveTrackCaption, then Mark, or StopPlaying when there is nothing to play.
    /// Returns "path|caption", or null.</summary>
    private string Play(Action step)
    {
      IMethods player = host.Ctrl;
      step();
      // Both strings are read and freed, even when there is no track.
      string path = Take(player.GetCurrentTrack()), caption = Take(player.GetActiveTrackCaption());
      if (path == null) player.StopPlaying(); else player.Mark();
      return path == null ? null : path + "|" + caption;
    }

    private static string FileOf(string played) => played.Split('|')[0];

    /// <summary>Reads a string the control allocated for the host and frees it; null for none.</summary>
    private static string Take(IntPtr ptr)
    {
      // A zero pointer means the control returned no string and there is nothing to free.
      if (ptr == IntPtr.Zero) return null;
      try { return Marshal.PtrToStringAuto(ptr); }
      finally { Marshal.FreeHGlobal(ptr); }
    }

    /// <summary>Answers ChoosePLNameDlg with the name, as a user typing it and pressing OK.</summary>
    private static Action<Form> NamePlaylist(string name) => f =>
    {
      // OnDialog is called for every form the host opens; this answer applies only to the playlist
      // name dialog.
      if (!(f is ChoosePLNameDlg)) return;
      // The text box and button are private fields, so they are reached through reflection.
      BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
      ((TextBox)typeof(ChoosePLNameDlg).GetField("textBox1", flags).GetValue(f)).Text = name;
      ((Button)typeof(ChoosePLNameDlg).GetField("acceptPlnameBTN", flags).GetValue(f)).PerformClick();
    };
  }
}
