/*
 * These tests drive OrganizerCtrl through an OrganizerHost and generate each test track on first
 * use in a per-test folder. Helpers stand in for the user's gestures. Drops call the control's
 * private drag handlers by name, and renames go through the tree's label editor. Playlist files
 * are opened by calling AddNewPL and a loader, and column clicks come from ListView.OnColumnClick.
 * Dialogs opened by a click are answered through host.OnDialog. Each test then checks list titles,
 * tree node names, the current playlist name, message texts or written files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaImport;
using StorageClasses;
using Xunit;

namespace GarmeNo.Tests
{
  /// <summary>
  /// Jobs 2 and 4 to 13 of jobs.md (skin, directories, drops, playlists, views, playlist files,
  /// filter, sort), through OrganizerCtrl as the host joins it.
  /// </summary>
  public class PlaylistJobTests : IDisposable
  {
    private readonly string dir = TestAudio.TempDir();
    private OrganizerHost host = new OrganizerHost();

    public void Dispose()
    {
      host.End(dir);
    }

    /// <summary>
    /// The file is generated on the first read only, so later reads return the same path. A lasts 3
    /// seconds and B lasts 5.
    /// </summary>
    private string A { get { return Track("a.mp3", "Alpha", "Ann", 2001, 3); } }
    private string B { get { return Track("b.mp3", "Beta", "Bob", 2002, 5); } }
    private string C
    {
      get
      {
        string path = Path.Combine(dir, "c.flac");
        // C is made the same way, as a 7-second FLAC by Ann on the album Second.
        return File.Exists(path) ? path : TestAudio.Flac(path, "Gamma", "Ann", "Second", "Rock", 2001, 7);
      }
    }

    private string Track(string name, string title, string artist, uint year, int seconds)
    {
      string path = Path.Combine(dir, name);
      // All tracks made here share the album First and the genre Rock.
      return File.Exists(path) ? path : TestAudio.Mp3(path, title, artist, "First", "Rock", year, 1, seconds);
    }

    private string[] Names(TreeNode node)
    {
      return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
    }

    /// <summary>
    /// Sorted is used for views whose row order the test does not check.
    /// </summary>
    private static string[] Sorted(System.Collections.Generic.IEnumerable<string> items)
    {
      return items.OrderBy(s => s).ToArray();
    }

    /// <summary>Raises DragEnter, DragOver and DragDrop of the list or the tree ("playListView" or
    /// "libraryTreeView") with a FileDrop of paths at the screen point, as a drag from outside does.</summary>
    private void Drop(string control, Point screen, params string[] paths)
    {
      // FileDrop carries the paths as a drag of files from the desktop would.
      DataObject data = new DataObject(DataFormats.FileDrop, paths);
      foreach (string evt in new[] { "DragEnter", "DragOver", "DragDrop" })
      {
        // The drag arguments take screen coordinates, allow all effects and propose Copy. A fresh
        // instance is made for each of the three events.
        DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.All, DragDropEffects.Copy);
        // The handler name is built from the control's field name, for example
        // "playListView_DragDrop", and the handler is called with that control as sender.
        host.Call(control + "_" + evt, host.Get<Control>(control), e);
      }
      // The drop adds files on the worker thread, so the helper waits until the control is idle
      // before any test reads the list.
      host.WaitIdle();
    }

    private Point ScreenPoint(Control c, Rectangle r)
    {
      // The point is the rectangle's centre, moved to screen coordinates. Bounds at (0, 20) sized
      // 100 by 16 give client point (50, 28).
      return c.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
    }

    /// <summary>A screen point in the tree's empty space under its last node.</summary>
    private Point BelowNodes()
    {
      // x 5 and 6 pixels below the last playlist node fall outside every node, so the drop hits
      // empty space.
      return host.Tree.PointToScreen(new Point(5, host.Node("My Playlists").LastNode.Bounds.Bottom + 6));
    }

    /// <summary>Renames node as a user does: select it, F2 (the Rename item), type label in the
    /// tree's edit box, Enter. Returns the message box texts it raised; a refused name reopens the
    /// editor, which is then left with Escape.</summary>
    private string[] Rename(TreeNode node, string label)
    {
      int before = host.Messages.Count;
      host.Tree.SelectedNode = node;
      host.Click("renamePlaylistToolStripMenuItem");
      // Single expects exactly one visible TextBox, the label editor the tree has opened.
      host.Tree.Controls.OfType<TextBox>().Single(b => b.Visible).Text = label;
      // EndEdit(false) commits the label as Enter would.
      node.EndEdit(false);
      OrganizerHost.Pump();
      // A refused name reopens the editor. Cancelling it leaves the node ready for the next
      // rename.
      if (node.IsEditing) node.EndEdit(true);
      // Only the messages raised during this rename are returned.
      return host.Messages.Skip(before).ToArray();
    }

    /// <summary>What openPlBTN_Click does for each chosen file after its dialog.</summary>
    private void Open(string file)
    {
      // The playlist is named after the file without its extension, so Rock.m3u gives Rock. Any
      // name not ending in .m3u is read as PLS.
      host.Call("AddNewPL", Path.GetFileNameWithoutExtension(file));
      host.Call(file.EndsWith(".m3u") ? "LoadItemsFromM3U" : "LoadItemsFromPLS", file);
      host.WaitIdle();
    }

    private void ClickColumn(int column)
    {
      // OnColumnClick is protected in ListView, so it is reached by reflection, as a header click
      // would reach it.
      typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(host.List, new object[] { new ColumnClickEventArgs(column) });
      OrganizerHost.Pump();
    }

    private static Color Rgb(int r, int g, int b)
    {
      return Color.FromArgb(r, g, b);
    }

    [Fact]
    public void Job02_SkinColoursToolbarTreeIconsDialogAndEditBox()
    {
      Assert.Equal(Rgb(20, 30, 45), host.List.ForeColor);
      Assert.Equal(Rgb(250, 251, 253), host.Tree.BackColor);
      Assert.Equal(Rgb(205, 218, 235), host.Get<ToolStrip>("gripToolStrip").BackColor);
      using (Bitmap strip = new Bitmap(Path.Combine(OrganizerHost.RepoDir, "stubs/skin/toolbar.png")))
      {
        Bitmap image = (Bitmap)host.Get<ToolStripItem>("removeItemsBTN").Image;
        Assert.Equal(new Size(24, 24), image.Size);
        // Each pixel of the 24 by 24 button image must equal the toolbar strip's pixel from x 216
        // on, in the same row.
        for (int y = 0; y < 24; y++)
          for (int x = 0; x < 24; x++)
            Assert.Equal(strip.GetPixel(216 + x, y).ToArgb(), image.GetPixel(x, y).ToArgb());
      }
      Assert.Same(SkinInfo.CurrentSkin.StateIL, host.Tree.StateImageList);
      Assert.Equal(8, host.Tree.StateImageList.Images.Count);
      // The By Artist node takes its state icon from that eight-image list.
      Assert.Equal(6, host.Node("All Music", "By Artist").StateImageIndex);
      Assert.Equal(new Size(80, 20), SkinInfo.CurrentSkin.DialogHeader.Size);
      Assert.Equal(new Size(80, 52), SkinInfo.CurrentSkin.DialogBackground.Size);
      ToolStripTextBox search = host.Get<ToolStripTextBox>("searchRequestTB");
      Assert.Equal(Rgb(255, 255, 255), search.BackColor);
      Assert.Equal(Rgb(20, 30, 45), search.ForeColor);
    }

    [Fact]
    public void Job04_AddDirectoryTakesSupportedFilesOfNestedFolders()
    {
      // The tracks sit one and two folders below sub, and notes.txt is there to check that
      // unsupported files are skipped.
      Directory.CreateDirectory(Path.Combine(dir, "sub", "deeper"));
      TestAudio.Mp3(Path.Combine(dir, "sub", "b.mp3"), "Beta", "Bob", "First", "Jazz", 2002, 2, 5);
      TestAudio.Flac(Path.Combine(dir, "sub", "deeper", "c.flac"), "Gamma", "Ann", "Second", "Rock", 2001, 7);
      File.WriteAllText(Path.Combine(dir, "sub", "notes.txt"), "not a track, just some words to read");
      host.Add(A);
      // The path is set before the click, so accepting the folder dialog picks sub.
      host.Get<FolderBrowserDialog>("folderOpeningDlg").SelectedPath = Path.Combine(dir, "sub");
      host.OnDialog = f => f.AcceptButton.PerformClick();
      host.Click("addFoldersToolStripMenuItem");
      host.WaitIdle();

      // Alpha was added first, and Beta and Gamma come from the nested folders. The text file
      // makes no row.
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, host.Titles());
      Assert.Equal(new[] { "Ann", "Bob" }, Names(host.Node("All Music", "By Artist")));
    }

    [Fact]
    public void Job05_DropOnPlaylistInsertsAtRowUnderPointer()
    {
      host.Add(A, B);
      // C is dropped on row 1 (Beta), so Gamma goes in before Beta.
      Drop("playListView", ScreenPoint(host.List, host.List.Items[1].Bounds), C);

      Assert.Equal(new[] { "Alpha", "Gamma", "Beta" }, host.Titles());
    }

    [Fact]
    public void TreeDrop_FillsPlaylistUnderPointerElseNewOneNamedAfterFolder()
    {
      host.Call("AddNewPL", "Mine");
      Directory.CreateDirectory(Path.Combine(dir, "Live"));
      string live = Path.Combine(dir, "Live");
      // After the move, the Live folder holds only Gamma.
      File.Move(C, Path.Combine(live, "c.flac"));

      // The drop lands on Default's node, so Default gets Alpha and is shown, even though Mine was
      // created after it.
      Drop("libraryTreeView", ScreenPoint(host.Tree, host.Node("My Playlists", "Default").Bounds), A);
      Assert.Equal(new[] { "Alpha" }, host.Titles());
      // A folder dropped on empty space makes a playlist named after the folder.
      Drop("libraryTreeView", BelowNodes(), live);
      // The same folder again gets a " (1)" suffix, because Live is taken.
      Drop("libraryTreeView", BelowNodes(), live);
      // Loose files dropped on empty space make "New playlist".
      Drop("libraryTreeView", BelowNodes(), A, B);
      Assert.Equal(new[] { "Default", "Live", "Live (1)", "Mine", "New playlist" }, Names(host.Node("My Playlists")));
      // The list shown is the playlist made by the last drop.
      Assert.Equal(new[] { "Alpha", "Beta" }, host.Titles());
      host.Select("My Playlists", "Live (1)");
      // Live (1) was filled from the second folder drop, so it holds Gamma.
      Assert.Equal(new[] { "Gamma" }, host.Titles());
    }

    [Fact]
    public void Job06_CreatePlaylistOffersFreeNameAndSuffixesTakenName()
    {
      string offered = null, typed = null;
      // The handler records the name the dialog offers, types a name when one is set, then
      // accepts.
      host.OnDialog = f =>
      {
        TextBox box = (TextBox)f.GetType().GetField("textBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        offered = box.Text;
        if (typed != null) box.Text = typed;
        ((Button)f.GetType().GetField("acceptPlnameBTN", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
      };
      host.Click("createNewPlBTN");
      // "My playlist" is free at first, so it is offered and taken unchanged.
      Assert.Equal("My playlist", offered);
      Assert.Equal("My playlist", host.SC.GetCurPlName());

      typed = "Default";
      host.Click("createNewPlBTN");
      // The second time "My playlist" is taken, so "My playlist (1)" is offered. The typed Default
      // is also taken and becomes "Default (1)".
      Assert.Equal("My playlist (1)", offered);
      Assert.Equal("Default (1)", host.SC.GetCurPlName());
      Assert.Equal(new[] { "Default", "Default (1)", "My playlist" }, Names(host.Node("My Playlists")));
      Assert.Equal(host.Node("My Playlists", "Default (1)"), host.Tree.SelectedNode);
    }

    [Fact]
    public void Job07_ViewsShowPlaylistLibraryCachedAndCatalogEntries()
    {
      host.Add(A, B, C);
      host.SelectRows(2);
      // This removes row 2 (Gamma) from Default. The library still holds Gamma.
      host.Call("RemoveItems", host.List.SelectedIndices);

      host.Select("All Music");
      // All Music lists the whole library, Gamma included, while My Playlists lists only tracks of
      // user playlists.
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Sorted(host.Titles()));
      host.Select("My Playlists");
      Assert.Equal(new[] { "Alpha", "Beta" }, Sorted(host.Titles()));
      // Ann's node lists both of her tracks.
      host.Select("All Music", "By Artist", "Ann");
      Assert.Equal(new[] { "Alpha", "Gamma" }, Sorted(host.Titles()));
      host.Select("All Music", "By Year", "2002");
      Assert.Equal(new[] { "Beta" }, host.Titles());
      host.Select("My Playlists", "Default");
      Assert.Equal(new[] { "Alpha", "Beta" }, host.Titles());
    }

    [Fact]
    public void Job08_RenameByLabelEditRefusesMarksAndNamesInUse()
    {
      host.Call("AddNewPL", "Mine");
      TreeNode node = host.Node("My Playlists", "Mine");
      // Each refused name should raise this one message text from the language strings.
      string[] invalid = { LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_INVALIDN) };

      // The names hold @, a dot, a comma or !, or differ from Default only in case. Each is
      // refused with one message.
      foreach (string name in new[] { "a@b", "a.b", "a,b", "Rock!", "default" })
        Assert.Equal(invalid, Rename(node, name));
      Assert.Equal("Mine", host.SC.GetCurPlName());
      // A valid free name raises no message and renames the playlist.
      Assert.Empty(Rename(node, "Rock"));
      Assert.Equal("Rock", node.Text);
      Assert.Equal(new[] { "Default", "Rock" }, host.SC.GetDBSysPL(PlayListMode._USER_DEFINED));
    }

    [Fact]
    public void RenameRefusesTheNewNameOfARenamedPlaylist()
    {
      host.Call("AddNewPL", "Mine");
      Assert.Empty(Rename(host.Node("My Playlists", "Mine"), "Rock"));

      // Rock now belongs to the renamed playlist, so giving Default the same name is refused.
      Assert.NotEmpty(Rename(host.Node("My Playlists", "Default"), "Rock"));
      Assert.Equal(new[] { "Default", "Rock" }, host.SC.GetDBSysPL(PlayListMode._USER_DEFINED));
    }

    [Fact]
    public void Job09_RemovePlaylistKeepsTheLastOne()
    {
      host.Add(A);
      host.Call("AddNewPL", "Mine");
      host.Add(B, C);

      // Mine is current, so removing it shows Default with Alpha.
      host.Click("removeCurPlBTN");
      Assert.Equal(new[] { "Default" }, Names(host.Node("My Playlists")));
      Assert.Equal("Default", host.SC.GetCurPlName());
      Assert.Equal(new[] { "Alpha" }, host.Titles());
      // Default is now the last playlist, so this click leaves it in place.
      host.Click("removeCurPlBTN");
      Assert.Equal(new[] { "Default" }, Names(host.Node("My Playlists")));
    }

    [Fact]
    public void Job10_OpenM3uAndPlsMakeOrRefillPlaylistNamedAfterFile()
    {
      string m3u = Path.Combine(dir, "Rock.m3u"), pls = Path.Combine(dir, "Rock.pls");
      // The M3U has a header, an EXTINF line and a blank line between entries. Only the two paths
      // become rows.
      File.WriteAllText(m3u, "#EXTM3U\n#EXTINF:3,Ann - Alpha\n" + A + "\n\n" + B + "\n");
      File.WriteAllText(pls, "[playlist]\nFile1=" + C + "\nTitle1=Ann - Gamma\nNumberOfEntries=1\n");

      Open(m3u);
      Assert.Equal("Rock", host.SC.GetCurPlName());
      Assert.Equal(new[] { "Alpha", "Beta" }, host.Titles());
      host.Select("My Playlists", "Default");
      // Rock already exists, so opening Rock.pls adds Gamma to it and makes no new playlist.
      Open(pls);
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, host.Titles());
      Assert.Equal(new[] { "Default", "Rock" }, Names(host.Node("My Playlists")));

      // Several files chosen at once in the toolbar's dialog: each fills its own playlist.
      string jazz = Path.Combine(dir, "Jazz.pls"), pop = Path.Combine(dir, "Pop.m3u");
      File.WriteAllText(jazz, "[playlist]\nFile1=" + B + "\nNumberOfEntries=1\n");
      File.WriteAllText(pop, A + "\n" + C + "\n");
      host.OnDialog = f =>
      {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        OpenFileDialog dlg = host.Get<OpenFileDialog>("openFileDlg");
        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dlg)).Text = "\"" + jazz + "\" \"" + pop + "\"";
        ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dlg)).PerformClick();
      };
      host.Click("openPlBTN");
      // Each chosen file is loaded on the worker thread, so the test waits before selecting the
      // new playlists.
      host.WaitIdle();
      host.Select("My Playlists", "Jazz");
      Assert.Equal(new[] { "Beta" }, host.Titles());
      host.Select("My Playlists", "Pop");
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
    }

    [Fact]
    public void Job11_SaveCurrentPlaylistAsM3uAndPls()
    {
      host.Add(A, B);
      int before = host.Messages.Count;
      string m3u = Path.Combine(dir, "out.m3u"), pls = Path.Combine(dir, "out.pls");
      host.Call("SavePL", m3u, PlayListExstensions.M3U);
      host.Call("SavePL", pls, PlayListExstensions.PLS);

      // The M3U written is just the two paths, one per line, with no header.
      Assert.Equal(new[] { A, B }, File.ReadAllLines(m3u));
      string[] lines = File.ReadAllLines(pls);
      Assert.Equal("[playlist]", lines[0]);
      Assert.Contains("File2=" + B, lines);
      Assert.Contains("NumberOfEntries=2", lines);
      // A successful save raises no message box.
      Assert.Equal(before, host.Messages.Count);
    }

    [Fact]
    public void SaveRefusesEmptyPlaylistWithMessage()
    {
      int before = host.Messages.Count;
      host.Click("saveAsToolStripMenuItem");

      // Default is empty here, so Save As raises exactly one message and writes nothing.
      Assert.Equal(new[] { LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_NOITSAVE) }, host.Messages.Skip(before));
    }

    [Fact]
    public void Job12_FilterMatchesTitleAndArtistIgnoringCase()
    {
      // The fourth title holds parentheses, which the pattern test below needs.
      host.Add(A, B, C, Track("d.mp3", "Live (1999)", "Dan", 1999, 2));
      ToolStripTextBox search = host.Get<ToolStripTextBox>("searchRequestTB");

      // Lower-case "ann" matches the artist Ann, so both of Ann's tracks remain.
      search.Text = "ann";
      OrganizerHost.Pump();
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      search.Text = "BETA";
      OrganizerHost.Pump();
      Assert.Equal(new[] { "Beta" }, host.Titles());
      search.Text = "";
      OrganizerHost.Pump();
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Live (1999)" }, host.Titles());

      // Text that is no valid pattern is looked for as it is.
      search.Text = "e (1";
      OrganizerHost.Pump();
      Assert.Equal(new[] { "Live (1999)" }, host.Titles());
      // The box's modified flag going back to false when it is reset, as the platform reports it,
      // leaves the whole list shown.
      search.Modified = true;
      search.Text = "";
      search.Modified = false;
      OrganizerHost.Pump();
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Live (1999)" }, host.Titles());
    }

    [Fact]
    public void Job13_ColumnClickSortsAgainReversesAlsoFiltered()
    {
      host.Add(C, A, B);

      // Column 1 is the title. The first click sorts the rows added as C, A, B in ascending order.
      ClickColumn(1);
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, host.Titles());
      // A second click on the same column reverses the order.
      ClickColumn(1);
      Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, host.Titles());
      host.Get<ToolStripTextBox>("searchRequestTB").Text = "ann";
      OrganizerHost.Pump();
      // With the filter on, clicks sort and reverse only the two matching rows.
      ClickColumn(1);
      Assert.Equal(new[] { "Alpha", "Gamma" }, host.Titles());
      ClickColumn(1);
      Assert.Equal(new[] { "Gamma", "Alpha" }, host.Titles());
      host.Get<ToolStripTextBox>("searchRequestTB").Text = "";
      OrganizerHost.Pump();
      // Clicking a different column after the filter is cleared sorts all three rows again.
      ClickColumn(7);
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, host.Titles());
    }
  }
}
