/*
 * These tests check MediaStorage directly, without the control. A FileScanner bound to the storage
 * loads three generated two-second MP3s, and the third has an empty artist and album and year 0.
 * Each test adds tracks to the library and the active playlist, then reads back titles per list
 * name and PlayListMode and the catalog names. Each test gets a fresh storage and folder, and
 * Dispose deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using MediaImport;
using StorageClasses;
using Xunit;

namespace GarmeNo.Tests
{
  /// <summary>
  /// The rules of the library and its lists that the jobs rest on.
  /// </summary>
  public class MediaStorageTests : IDisposable
  {
    private readonly string dir = TestAudio.TempDir();
    private MediaStorage db = new MediaStorage();
    private readonly FileScanner scanner = new FileScanner();
    private readonly AudioFile ann, bob, anon;

    public MediaStorageTests()
    {
      // The scanner is given this storage before any track is loaded through it.
      scanner.SetDataBaseStorage(db);
      ann = Load("a.mp3", "Alpha", "Ann", "First", 2001);
      bob = Load("b.mp3", "Beta", "Bob", "First", 2002);
      // anon gives each test a track whose empty artist and album and year 0 must not make catalog
      // entries.
      anon = Load("c.mp3", "Gamma", "", "", 0);
    }

    public void Dispose()
    {
      Directory.Delete(dir, true);
    }

    private AudioFile Load(string name, string title, string artist, string album, uint year)
    {
      // Every track shares the genre Rock, and the last argument gives each track 2 seconds.
      return scanner.TryLoadFile(TestAudio.Mp3(Path.Combine(dir, name), title, artist, album, "Rock", year, 1, 2));
    }

    private List<string> Titles(string name, PlayListMode mode)
    {
      return db.GetPLTrackList(name, mode).Select(af => af.FileTag.Title).ToList();
    }

    [Fact]
    public void AddedTracksAreClassifiedAndEmptyValuesMakeNoList()
    {
      // ann is added a second time, yet the lists below hold three tracks, so a duplicate does not
      // make a second row.
      db.AddFile(ann); db.AddFile(bob); db.AddFile(anon); db.AddFile(ann);

      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Titles("Default", PlayListMode._USER_DEFINED));
      // Three tracks of 2 seconds each give a playlist length of 6.
      Assert.Equal(6, db.GetCurrentPL().GetInfo().length);
      Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Titles("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION));
      // Gamma's empty artist makes no "" entry, and its year 0 is likewise missing from the years.
      Assert.Equal(new[] { "Ann", "Bob" }, db.GetPLListFromDB(PlayListMode._ARTISTS));
      Assert.Equal(new[] { "Alpha", "Beta" }, Titles("First", PlayListMode._ALBUMS));
      Assert.Equal(new[] { "2001", "2002" }, db.GetPLListFromDB(PlayListMode._YEARS));
      // A name with no list yields an empty track list rather than an exception.
      Assert.Empty(Titles("Nobody", PlayListMode._ARTISTS));
    }

    [Fact]
    public void MyPlaylistsHoldsWhatUserPlaylistsHold()
    {
      db.AddFile(ann);
      // Activating an unknown user playlist name creates it, and the next AddFile goes into it.
      db.ActivatePL("Other", PlayListMode._USER_DEFINED);
      db.AddFile(bob);
      db.ActivatePL("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION);
      // Row 0 of the full collection is Alpha, and removing it there also takes it out of Default
      // and the artist catalog.
      db.RemoveAtDB(0);

      // The cached collection holds the tracks of the user playlists: only Beta, in Other, is
      // left.
      Assert.Equal(new[] { "Beta" }, Titles("CACHED_MUSIC_COL", PlayListMode._CACHED_MUSIC_COLLECTION));
      Assert.Empty(Titles("Default", PlayListMode._USER_DEFINED));
      Assert.Equal(new[] { "Bob" }, db.GetPLListFromDB(PlayListMode._ARTISTS));
    }

    [Fact]
    public void LastUserPlaylistStaysAndRemovingCurrentHandsItOn()
    {
      // Default is the only user playlist here, so it cannot be removed.
      Assert.False(db.RemovePL("Default", PlayListMode._USER_DEFINED));
      db.ActivatePL("Rock", PlayListMode._USER_DEFINED);

      // Rock is the active playlist, so removing it makes Default active.
      Assert.True(db.RemovePL("Rock", PlayListMode._USER_DEFINED));
      Assert.Equal("Default", db.GetActivePLName());
      Assert.False(db.PlExists("Rock", PlayListMode._USER_DEFINED));
    }

    [Fact]
    public void SwapRefusesRowsOutsideTheList()
    {
      db.AddFile(ann); db.AddFile(bob);

      // With two rows, indices 2 and -1 fall outside 0..1 and the swap is refused. Only 0 and 1
      // reorder the list.
      Assert.False(db.SwapItems(1, 2));
      Assert.False(db.SwapItems(-1, 0));
      Assert.True(db.SwapItems(0, 1));
      Assert.Equal(new[] { "Beta", "Alpha" }, Titles("Default", PlayListMode._USER_DEFINED));
    }

    [Fact]
    public void HiddenTracksLeaveTheLibraryListsUntilReload()
    {
      db.AddFile(ann); db.AddFile(bob);
      db.ActivatePL("Ann", PlayListMode._ARTISTS);
      // Row 0 of Ann's artist list is Alpha.
      db.HideItem(0);
      // With false, hidden tracks stay out of the rebuilt library lists, so Ann's list is empty,
      // but user playlists keep them.
      db.ReClassifyDB(false);

      Assert.Equal(0, db.GetPLSize());
      Assert.Equal(new[] { "Beta" }, Titles("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION));
      Assert.Equal(2, db.GetPLTrackList("Default", PlayListMode._USER_DEFINED).Count);

      // With true, the hidden track comes back, so Ann's list has one row again and both artists
      // return.
      db.ReClassifyDB(true);
      Assert.Equal(1, db.GetPLSize());
      Assert.Equal(new[] { "Ann", "Bob" }, db.GetPLListFromDB(PlayListMode._ARTISTS));
    }

    [Fact]
    public void ClearDBKeepsOnlyTracksOfUserPlaylists()
    {
      db.AddFile(ann); db.AddFile(bob);
      // This removes Beta from Default only, so the library still holds it.
      db.RemoveAt(1);

      // With true, only tracks still in a user playlist are kept: Alpha stays, Beta goes.
      db.ClearDB(true);
      Assert.Equal(new[] { "Alpha" }, Titles("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION));

      // With false, the library and catalog are emptied, yet Default still lists its one file.
      db.ClearDB(false);
      Assert.Empty(Titles("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION));
      Assert.Empty(db.GetPLListFromDB(PlayListMode._ARTISTS));
      Assert.Single(db.GetFullList());
    }

    [Fact]
    public void DeadTracksLeaveTheLibraryAndEveryList()
    {
      db.AddFile(ann); db.AddFile(bob);
      // Deleting Beta's file on disk makes it dead for RemoveDead.
      File.Delete(bob.AFileInfo.FullName);

      db.RemoveDead();

      Assert.Equal(new[] { "Alpha" }, Titles("Default", PlayListMode._USER_DEFINED));
      Assert.Equal(new[] { "Ann" }, db.GetPLListFromDB(PlayListMode._ARTISTS));
      Assert.Equal(new[] { ann.AFileInfo.FullName }, db.GetFullList());
    }

    [Fact]
    public void ReloadedTrackTakesTheRowAndIsClassifiedByItsNewValues()
    {
      db.AddFile(ann);
      // The row object is kept to check that reloading reuses it rather than making a new one.
      ListViewItem row = db.GetListViewItem(0);
      AudioFile edited = Load("a.mp3", "Alpha 2", "Zoe", "First", 2001);

      db.ReloadItem(ann, edited, 0);

      Assert.Same(row, db.GetListViewItem(0));
      // SubItems[1] is the title column, the same column the host's Titles reads.
      Assert.Equal("Alpha 2", row.SubItems[1].Text);
      Assert.Same(edited, db.GetFileByKey(edited.Key));
      // The edited track is reclassified under its new artist and leaves the old one.
      Assert.Equal(new[] { "Alpha 2" }, Titles("Zoe", PlayListMode._ARTISTS));
      Assert.Empty(Titles("Ann", PlayListMode._ARTISTS));
    }

    [Fact]
    public void PlaylistsSurviveSerializationTwiceInARow()
    {
      db.AddFile(ann); db.AddFile(bob);
      db.ActivatePL("Other", PlayListMode._USER_DEFINED);
      db.AddFile(bob);
      BinaryFormatter bf = new BinaryFormatter();
      MemoryStream pls = new MemoryStream(), lib = new MemoryStream();

      // The first call's result is thrown away. The serialized second call must still carry every
      // playlist, which is the "twice" in the test name.
      db.ConservePLs();
      bf.Serialize(pls, db.ConservePLs());
      bf.Serialize(lib, db.GetBaseForSerialization());
      // Both streams are rewound so that deserializing reads from their starts.
      pls.Position = lib.Position = 0;
      // A new storage is built from the library dictionary, and the playlists are restored onto it
      // afterwards.
      db = new MediaStorage((Dictionary<string, AudioFile>)bf.Deserialize(lib));
      db.UnConservePLs((SerializablePlayListBase)bf.Deserialize(pls));

      Assert.Equal("Default", db.GetActivePLName());
      Assert.Equal(new[] { "Alpha", "Beta" }, Titles("Default", PlayListMode._USER_DEFINED));
      Assert.Equal(new[] { "Beta" }, Titles("Other", PlayListMode._USER_DEFINED));
      Assert.Equal(new[] { "Alpha", "Beta" }, Titles("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION));
      // IsActual holds after the round trip because the file of row 0 still exists.
      Assert.True(db.GetItemAInfo(0).IsActual);
    }
  }
}
