/*
 * Each test starts a fresh OrganizerHost and its own temporary folder of generated tracks, then
 * checks what the control shows. The checks cover the tree nodes, the list rows and the toolbar
 * labels. Dispose passes the folder to End, which removes the host's data and fails the test on
 * any exception a handler threw.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StorageClasses;
using Xunit;

namespace GarmeNo.Tests
{
  /// <summary>
  /// One short test a job of jobs.md, through OrganizerCtrl as the host joins it.
  /// </summary>
  public class JobTests : IDisposable
  {
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own folder and host.
    /// </summary>
    private readonly string dir = TestAudio.TempDir();
    private OrganizerHost host = new OrganizerHost();

    public void Dispose()
    {
      host.End(dir);
    }

    /// <summary>
    /// These are two MP3s and one FLAC, lasting 3, 5 and 7 seconds, so the playlist totals 15
    /// seconds.
    /// </summary>
    private string[] ThreeTracks()
    {
      return new[] {
        TestAudio.Mp3(Path.Combine(dir, "a.mp3"), "Alpha", "Ann", "First", "Rock", 2001, 1, 3),
        TestAudio.Mp3(Path.Combine(dir, "b.mp3"), "Beta", "Bob", "First", "Jazz", 2002, 2, 5),
        TestAudio.Flac(Path.Combine(dir, "c.flac"), "Gamma", "Ann", "Second", "Rock", 2001, 7) };
    }

    [Fact]
    public void Job01_StartFillsTreeAndShowsDefault()
    {
      Assert.Equal("", string.Join("|", host.Messages));
      Assert.True(LanguageSettings.DictLoaded);
      Assert.NotNull(host.Node("All Music", "By Artist"));
      Assert.NotNull(host.Node("All Music", "By Year"));
      Assert.Equal(new[] { "Default" }, host.Node("My Playlists").Nodes.Cast<TreeNode>().Select(n => n.Name));
      Assert.Equal("Default", host.SC.GetCurPlName());
      Assert.Equal(host.Node("My Playlists", "Default"), host.Tree.SelectedNode);
      Assert.Empty(host.Messages);
    }

    [Fact]
    public void Job03_AddFilesFillsRowsLabelsAndCatalog()
    {
      host.Add(ThreeTracks());

      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, host.Titles());
      Assert.StartsWith("3", host.Get<ToolStripLabel>("trackNumLabel").Text);
      // 3 + 5 + 7 = 15 seconds, which the label shows as 0:00:15.
      Assert.Equal("0:00:15", host.Get<ToolStripLabel>("totalPLTimeLabel").Text);
      // Ann owns two of the three tracks but gets one node, so there are two artists.
      Assert.Equal(new[] { "Ann", "Bob" }, host.Node("All Music", "By Artist").Nodes.Cast<TreeNode>().Select(n => n.Text));
      // The years are 2001, 2002 and 2001, which gives two year nodes.
      Assert.Equal(2, host.Node("All Music", "By Year").Nodes.Count);
    }
  }
}
