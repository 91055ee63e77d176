/*
 * Tests FileScanner against real audio files written into a temporary folder that Dispose deletes
 * after each test. One test expands a folder with ProceedDropCollection, loads each path with
 * TryLoadFile and checks the tag text, stream values, TagType and list row it gives. The others
 * check that bad paths give null, that untagged files give empty text, that an MP3 is found past
 * zero padding, and that a file is taken from the library while its key holds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MediaImport;
using StorageClasses;
using Xunit;

namespace GarmeNo.Tests
{
  public class FileScannerTests : IDisposable
  {
    private readonly string dir = TestAudio.TempDir();

    public void Dispose()
    {
      // The recursive delete also removes the subfolders that the tests create.
      Directory.Delete(this.dir, true);
    }

    private string In(params string[] parts)
    {
      return Path.Combine(new[] { this.dir }.Concat(parts).ToArray());
    }

    [Fact]
    public void FolderIsExpandedRecursivelyAndOnlyTheAudioFilesLoad()
    {
      Directory.CreateDirectory(In("sub", "deeper"));
      TestAudio.Mp3(In("v2.mp3"), "Second", "Artist A", "Album A", "Rock", 1999, 3, 3);
      TestAudio.Mp3(In("sub", "deeper", "v1.mp3"), "First", "Artist B", "Album B", "Jazz", 2001, 7, 61, true);
      TestAudio.Flac(In("sub", "c.flac"), "Lossless", "Artist C", "Album C", "Pop", 2010, 5);
      TestAudio.Wav(In("sub", "sound.wav"), 1);
      File.WriteAllText(In("sub", "deeper", "notes.mp3"), "just some text, not an mp3 at all");

      string[] paths = FileScanner.ProceedDropCollection(new[] { this.dir });

      // ProceedDropCollection does not filter anything, so the WAV file and the text-only
      // notes.mp3 are both listed. Only TryLoadFile refuses them.
      Assert.Equal(5, paths.Length);
      FileScanner scanner = new FileScanner();
      var loaded = paths.Select(p => scanner.TryLoadFile(p)).Where(af => af != null)
                        .ToDictionary(af => af.FileTag.Title);
      // ToDictionary throws on a repeated key, so this also checks that each title loads only
      // once.
      Assert.Equal(new[] { "First", "Lossless", "Second" }, loaded.Keys.OrderBy(k => k));

      Tag v2 = loaded["Second"].FileTag;
      Assert.Equal(new object[] { "Artist A", "Album A", "Rock", "1999", "3", 3, 128, 44100, 2, "MP3" },
                   new object[] { v2.Artist, v2.Album, v2.GenreName, v2.Year, v2.TrackNum, v2.Length,
                                  v2.BitRate, v2.SampleRate, v2.Channels, v2.Codec });
      Assert.Equal(new FileInfo(In("v2.mp3")).Length, v2.Size);
      Assert.Equal(TagType.MM, loaded["Second"].TagType);
      Assert.True(loaded["Second"].HasTag);
      ListViewItem row = loaded["Second"].ReloadView();
      // The last column joins Codec and BitRate, so "MP3" and 128 give "MP3 (128 kbps)".
      Assert.Equal("MP3 (128 kbps)", row.SubItems[row.SubItems.Count - 1].Text);
      Assert.NotEqual(Color.Gray, row.ForeColor);

      AudioFile v1 = loaded["First"];
      // A length of 61 seconds is shown as "1:01".
      Assert.Equal(new object[] { "Artist B", "Album B", "Jazz", "2001", "7", 61, "1:01" },
                   new object[] { v1.FileTag.Artist, v1.FileTag.Album, v1.FileTag.GenreName, v1.FileTag.Year,
                                  v1.FileTag.TrackNum, v1.FileTag.Length, v1.FileTag.LengthStr });
      // The only tag on disk is ID3v1, so MakeAudioFile sets TagType.ID3v1, while HasTag stays
      // true because onDisk is not None.
      Assert.Equal(TagType.ID3v1, v1.TagType);
      Assert.True(v1.HasTag);
      Assert.Equal(Color.Gray, v1.ReloadView().ForeColor);

      Tag flac = loaded["Lossless"].FileTag;
      Assert.IsType<XIPHTag>(flac);
      // TestAudio.Flac is given no track number, so TagLib reports 0 and Number turns that into
      // "".
      Assert.Equal(new object[] { "Artist C", "2010", "", "", 5, 44100, 2, "FLAC" },
                   new object[] { flac.Artist, flac.Year, flac.TrackNum, flac.Comments, flac.Length,
                                  flac.SampleRate, flac.Channels, flac.Codec });
    }

    [Fact]
    public void MissingFolderOrUnreadablePathGivesNull()
    {
      FileScanner scanner = new FileScanner();
      File.WriteAllText(In("broken.flac"), "fLaC and then nothing that a FLAC file needs");
      // The file is refused either while its type is read or when TagLib opens it. Both catch
      // blocks return null.
      Assert.Null(scanner.TryLoadFile(In("broken.flac")));
      Assert.Null(scanner.TryLoadFile(In("nowhere.mp3")));
      // A relative path is resolved against the current directory, where no such file exists.
      Assert.Null(scanner.TryLoadFile("relative/missing.mp3"));
      // FileInfo.Exists is false for a folder, so TryLoadFile returns null before reading
      // anything.
      Assert.Null(scanner.TryLoadFile(this.dir));
    }

    [Fact]
    public void UntaggedFilesGiveEmptyTextAndNoTag()
    {
      foreach (string path in new[] { TestAudio.Mp3(In("bare.mp3"), null, null, null, null, 0, 0, 2),
                                      TestAudio.Flac(In("bare.flac"), null, null, null, null, 0, 2) })
      {
        AudioFile af = new FileScanner().TryLoadFile(path);

        // The FLAC file is expected to give None as well, because MakeAudioFile masks out
        // FlacMetadata before it tests for a tag.
        Assert.Equal(TagType.None, af.TagType);
        Assert.False(af.HasTag);
        Assert.Equal(new[] { "", "", "", "", "", "", "" }, new[] { af.FileTag.Title, af.FileTag.Artist,
          af.FileTag.Album, af.FileTag.Year, af.FileTag.TrackNum, af.FileTag.GenreName, af.FileTag.Comments });
        // The title column falls back to the file name.
        Assert.Contains("bare", af.ReloadView().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
      }
    }

    [Fact]
    public void ZeroPaddedMp3IsRecognisedPastThePadding()
    {
      string path = TestAudio.Mp3(In("padded.mp3"), "Padded", "A", "B", "Rock", 2005, 1, 4, true);
      // 20 zero bytes: more than the first 16 read, and the frames then start off a 16-byte boundary.
      File.WriteAllBytes(path, new byte[20].Concat(File.ReadAllBytes(path)).ToArray());

      // The first 16 bytes are all zero, so the file can only be recognised if level 2 reads on
      // from the reader past them.
      AudioFile af = new FileScanner().TryLoadFile(path);

      Assert.NotNull(af);
      Assert.Equal("Padded", af.FileTag.Title);
      Assert.Equal(4, af.FileTag.Length);
    }

    [Fact]
    public void KnownFileIsTakenFromTheLibraryUntilItChanges()
    {
      string path = TestAudio.Mp3(In("known.mp3"), "Before", "A", "B", "Rock", 2005, 1, 2);
      MediaStorage db = new MediaStorage();
      FileScanner scanner = new FileScanner();
      // With the library set, TryLoadFile looks up the key made from LastWriteTime ticks and the
      // file length before it reads any tag.
      scanner.SetDataBaseStorage(db);
      AudioFile first = scanner.TryLoadFile(path);
      db.AddFile(first);

      // The file is unchanged, so its key is found and the stored instance comes back.
      Assert.Same(first, scanner.TryLoadFile(path));

      // A tag edit rewrites the file, so its key changes and the file is read again.
      DateTime written = File.GetLastWriteTime(path);
      using (TagLib.File file = TagLib.File.Create(path))
      {
        file.Tag.Title = "After";
        file.Save();
      }
      // Moving the write time 5 seconds later makes the ticks part of the key differ, even if the
      // save lands within the file system's timestamp resolution.
      File.SetLastWriteTime(path, written.AddSeconds(5));
      AudioFile reloaded = scanner.TryLoadFile(path);

      Assert.NotSame(first, reloaded);
      Assert.Equal("After", reloaded.FileTag.Title);
    }
  }
}
