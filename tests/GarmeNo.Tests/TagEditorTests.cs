/*
 * Builds a tagged MP3 in a fresh temp directory for each test instance and opens TagEditor on it.
 * Each test edits the dialog's text boxes, clicks OK or Cancel, and checks TrackChanged,
 * DialogResult and the file's bytes or tags. Invalid input or a read-only file must bring up
 * exactly one message box, keep the dialog open and leave the file byte for byte unchanged.
 * Message boxes are counted and closed by a timer that runs inside their modal loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using StorageClasses;
using Xunit;

namespace GarmeNo.Tests
{
  public class TagEditorTests : IDisposable
  {
    private readonly string dir = TestAudio.TempDir();
    private readonly string path;

    /// <summary>
    /// Title, artist, album, genre, year 1999, track 3 and a 2-second length are what the tests
    /// expect the text boxes to show.
    /// </summary>
    public TagEditorTests()
    {
      this.path = TestAudio.Mp3(Path.Combine(this.dir, "a.mp3"), "Old title", "Old artist", "Old album", "Rock", 1999, 3, 2);
    }

    public void Dispose()
    {
      // Clears the read-only attribute that ReadOnlyFileIsRefused sets, before the whole directory
      // is deleted.
      File.SetAttributes(this.path, FileAttributes.Normal);
      Directory.Delete(this.dir, true);
    }

    private TagEditor Open()
    {
      TagEditor dlg = new TagEditor(new FileScanner().TryLoadFile(this.path));
      // Show rather than ShowDialog, so the call returns and the test can set fields and click
      // buttons itself.
      dlg.Show();
      return dlg;
    }

    /// <summary>
    /// Clicks the button and returns how many message boxes the click opened: a timer ticking in the
    /// box's modal loop closes every other form of this thread.
    /// </summary>
    private static int Click(TagEditor dlg, Button button)
    {
      int boxes = 0;
      // A WinForms timer ticks only while messages are pumped: if no box opens, PerformClick
      // returns before any tick and the count stays 0.
      using (Timer closer = new Timer { Interval = 100 })
      {
        closer.Tick += (s, e) =>
        {
          // Skips the dialog under test and any form owned by another thread; every other open
          // form is taken to be a box opened by the click.
          foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != dlg && !f.InvokeRequired).ToArray())
          {
            boxes++;
            f.Close();
          }
        };
        closer.Start();
        button.PerformClick();
      }
      return boxes;
    }

    private void AssertRefused(Action<TagEditor> edit)
    {
      // The raw bytes are compared afterwards, so even an identical rewrite of the file would fail
      // the check.
      byte[] before = File.ReadAllBytes(this.path);
      using (TagEditor dlg = Open())
      {
        edit(dlg);
        // Exactly one message box, no track change, the dialog still visible and no OK result
        // together mean the input was refused.
        Assert.Equal(1, Click(dlg, dlg.okBtn));
        Assert.False(dlg.TrackChanged);
        Assert.True(dlg.Visible);
        Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
      }
      Assert.Equal(before, File.ReadAllBytes(this.path));
    }

    [Fact]
    public void OkWritesTheEditedFieldsIntoTheFile()
    {
      TagEditor dlg = Open();
      Assert.Equal(this.path, dlg.pathTB.Text);
      // The fields are first checked against the tags written by the constructor; the track number
      // 3 shows as "3".
      Assert.Equal(new[] { "Old title", "Old artist", "Old album", "3", "1999", "Rock" },
                   new[] { dlg.titleTB.Text, dlg.artistTB.Text, dlg.albumTB.Text, dlg.trackTB.Text, dlg.yearTB.Text, dlg.genreTB.Text });
      dlg.titleTB.Text = "New title";
      dlg.yearTB.Text = "2005";

      Assert.Equal(0, Click(dlg, dlg.okBtn));

      Assert.True(dlg.TrackChanged);
      Assert.Equal(DialogResult.OK, dlg.DialogResult);
      // Disposed before TagLib reopens the file to read what OK wrote.
      dlg.Dispose();
      using (TagLib.File file = TagLib.File.Create(this.path))
      {
        Assert.Equal("New title", file.Tag.Title);
        Assert.Equal(2005u, file.Tag.Year);
        // Artist and track were not touched in the dialog, yet they still hold their old values
        // after the save.
        Assert.Equal("Old artist", file.Tag.FirstPerformer);
        Assert.Equal(3u, file.Tag.Track);
      }
    }

    [Fact]
    public void YearThatIsNotFourDigitsIsRefused()
    {
      // Four characters long, but one of them is not a digit.
      AssertRefused(dlg => dlg.yearTB.Text = "19x9");
    }

    [Fact]
    public void TrackNumberThatIsNotANumberIsRefused()
    {
      AssertRefused(dlg => dlg.trackTB.Text = "abc");
    }

    [Fact]
    public void ReadOnlyFileIsRefused()
    {
      // Set before the dialog opens, so valid edits can only fail when OK tries to write.
      File.SetAttributes(this.path, FileAttributes.ReadOnly);
      AssertRefused(dlg => dlg.titleTB.Text = "New title");
    }

    [Fact]
    public void CancelWritesNothing()
    {
      byte[] before = File.ReadAllBytes(this.path);
      using (TagEditor dlg = Open())
      {
        dlg.titleTB.Text = "New title";
        // Cancel opens no box and writes nothing, even though the title box was edited.
        Assert.Equal(0, Click(dlg, dlg.cancelBtn));
        Assert.Equal(DialogResult.Cancel, dlg.DialogResult);
        Assert.False(dlg.TrackChanged);
      }
      Assert.Equal(before, File.ReadAllBytes(this.path));
    }
  }
}
