using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MediaImport;

namespace StorageClasses
{
  /// <summary>
  /// The library of tracks, keyed by AudioFile.Key, with the user playlists and the lists built
  /// from the library: ALL_MUSIC_COL, one list per artist, album, genre and year value, and
  /// CACHED_MUSIC_COL with every track some user playlist holds.
  /// </summary>
  internal class MediaStorage
  {
    private const string allMusicName = "ALL_MUSIC_COL";
    private const string cachedMusicName = "CACHED_MUSIC_COL";
    private static readonly PlayListMode[] byModes =
      { PlayListMode._ARTISTS, PlayListMode._ALBUMS, PlayListMode._GENRES, PlayListMode._YEARS };

    private Dictionary<string, AudioFile> library;
    private List<PLinfo> userPLs = new List<PLinfo>();
    private PLinfo allMusic;
    private Dictionary<PlayListMode, Dictionary<string, PLinfo>> byLists;
    private PLinfo cachedMusic;

    private PLinfo current;
    private string curName;
    private PlayListMode curMode;

    public MediaStorage() : this(new Dictionary<string, AudioFile>())
    {
    }

    /// <summary>
    /// Load counts and list rows stored with the tracks are dropped and the lists built anew.
    /// </summary>
    public MediaStorage(Dictionary<string, AudioFile> storage)
    {
      library = storage;
      // BinaryFormatter gives FileInfo back unread; under Mono it then reports the file missing.
      foreach (AudioFile af in library.Values) af.AFileInfo.Refresh();
      Rebuild(true, true);
      ActivatePL("Default", PlayListMode._USER_DEFINED);
    }

    #region Playlists

    internal PLinfo ActivatePL(string name, PlayListMode mode)
    {
      current = Resolve(name, mode);
      curName = current.Name;
      curMode = mode;
      return current;
    }

    /// <summary>
    /// A user playlist that does not exist yet is created empty; a missing By list is an empty
    /// list that is not kept.
    /// </summary>
    private PLinfo Resolve(string name, PlayListMode mode)
    {
      switch (mode)
      {
        case PlayListMode._USER_DEFINED:
          PLinfo pl = FindUserPL(name);
          if (pl == null)
          {
            pl = new PLinfo(name, PlayListMode._USER_DEFINED);
            userPLs.Add(pl);
          }
          return EnsureLoaded(pl);
        case PlayListMode._FULL_MUSIC_COLLECTION:
          return allMusic;
        case PlayListMode._CACHED_MUSIC_COLLECTION:
          ReCacheUserItems();
          return cachedMusic;
        default:
          PLinfo byPL;
          if (byLists[mode].TryGetValue(name, out byPL)) return byPL;
          return new PLinfo(name, PlayListMode._SYSTEM_GENERATED);
      }
    }

    private PLinfo FindUserPL(string name)
    {
      return userPLs.Find(delegate(PLinfo pl) { return string.Equals(pl.Name, name, StringComparison.OrdinalIgnoreCase); });
    }

    /// <summary>
    /// Fills a conserved playlist back from its keys; keys the library no longer holds drop out.
    /// </summary>
    private PLinfo EnsureLoaded(PLinfo pl)
    {
      if (pl.items == null)
      {
        AudioFile af;
        foreach (string key in pl.UnConserve())
        {
          if (library.TryGetValue(key, out af)) pl.AddItem(af);
        }
      }
      return pl;
    }

    internal bool PlExists(string name, PlayListMode mode)
    {
      if (mode == PlayListMode._USER_DEFINED) return FindUserPL(name) != null;

      string[] names = GetPLListFromDB(mode);
      return names != null && Array.IndexOf(names, name) >= 0;
    }

    internal bool RemovePL(string name, PlayListMode mode)
    {
      PLinfo pl = FindUserPL(name);

      if (mode != PlayListMode._USER_DEFINED || pl == null || userPLs.Count < 2) return false;

      userPLs.Remove(pl);
      if (current == pl) ActivatePL(userPLs[0].Name, PlayListMode._USER_DEFINED);
      return true;
    }

    internal void RenameActivePL(string name)
    {
      current.Name = name;
      curName = name;
    }

    internal string GetActivePLName()
    {
      return current.Name;
    }

    internal PLinfo GetCurrentPL()
    {
      return current;
    }

    internal string[] GetPLListFromDB(PlayListMode mode)
    {
      List<string> names = new List<string>();

      if (mode == PlayListMode._USER_DEFINED)
        foreach (PLinfo pl in userPLs) names.Add(pl.Name);
      else if (byLists.ContainsKey(mode))
      {
        foreach (PLinfo pl in byLists[mode].Values)
          if (pl.ItemsCount > 0) names.Add(pl.Name);
      }
      else
        return null;

      names.Sort(StringComparer.Ordinal);
      return names.ToArray();
    }

    internal List<AudioFile> GetPLTrackList(string name, PlayListMode mode)
    {
      List<AudioFile> tracks = new List<AudioFile>();
      PLinfo pl = (mode == PlayListMode._USER_DEFINED && FindUserPL(name) == null) ? null : Resolve(name, mode);

      if (pl != null)
        foreach (ListViewItem lvi in pl.items) tracks.Add((AudioFile)lvi.Tag);
      return tracks;
    }

    /// <summary>
    /// Marks every track that a user playlist holds and builds CACHED_MUSIC_COL of them.
    /// </summary>
    internal void ReCacheUserItems()
    {
      PLinfo cache = new PLinfo(cachedMusicName, PlayListMode._CACHED_MUSIC_COLLECTION);

      foreach (PLinfo pl in userPLs.ToArray())
      {
        foreach (ListViewItem lvi in EnsureLoaded(pl).items)
        {
          AudioFile af = (AudioFile)lvi.Tag;
          af.Cache();
          if (!cache.items.Contains(lvi)) cache.AddItem(af);
        }
      }

      if (current == cachedMusic && current != null) current = cache;
      cachedMusic = cache;
    }

    #endregion

    #region Current playlist

    internal void AddFile(AudioFile af)
    {
      AddToLibrary(af);
      current.AddItem(af);
    }

    internal void InsertFile(AudioFile af, int pos)
    {
      AddToLibrary(af);
      current.InsertItem(Math.Min(pos, current.ItemsCount), af);
    }

    private void AddToLibrary(AudioFile af)
    {
      if (library.ContainsKey(af.Key)) return;

      library.Add(af.Key, af);
      Classify(af);
    }

    internal int GetPLSize()
    {
      return current.ItemsCount;
    }

    internal ListViewItem GetListViewItem(int p)
    {
      return current.items[p];
    }

    internal AudioFile GetItemAInfo(int p)
    {
      return (AudioFile)current.items[p].Tag;
    }

    internal List<ListViewItem> ItemsCollection
    {
      get { return current.items; }
    }

    internal void SelectItem(int i)
    {
      current.SelectedIdx = i;
    }

    internal void ClearCurrent()
    {
      current.UnloadList();
      current.ClearList();
    }

    internal void RemoveAt(int i)
    {
      current.RemoveAt(i);
    }

    internal void CropIntCol(System.Collections.IList selected)
    {
      for (int i = current.ItemsCount - 1; i >= 0; i--)
      {
        if (!selected.Contains(i)) current.RemoveAt(i);
      }
    }

    /// <summary>
    /// Both rows change places and selection state, so the selection moves with them.
    /// </summary>
    internal bool SwapItems(int l, int r)
    {
      List<ListViewItem> items = current.items;

      if (l < 0 || r < 0 || l >= items.Count || r >= items.Count) return false;

      ListViewItem temp = items[l];
      items[l] = items[r];
      items[r] = temp;

      items[l].Selected = !items[l].Selected;
      items[r].Selected = !items[r].Selected;
      return true;
    }

    internal void RemoveNEfromCurPL()
    {
      current.CleanNE();
    }

    #endregion

    #region Library

    internal AudioFile GetFileByKey(string key)
    {
      AudioFile af;
      library.TryGetValue(key, out af);
      return af;
    }

    internal Dictionary<string, AudioFile> GetBaseForSerialization()
    {
      return library;
    }

    internal void RemoveDead()
    {
      foreach (AudioFile af in new List<AudioFile>(library.Values))
      {
        if (!af.IsActual) RemoveFromDB(af);
      }
    }

    internal void RemoveAtDB(int i)
    {
      RemoveFromDB(GetItemAInfo(i));
    }

    /// <summary>
    /// The track leaves the library and every list that holds it.
    /// </summary>
    private void RemoveFromDB(AudioFile af)
    {
      foreach (PLinfo pl in AllLists())
      {
        if (pl.items == null) continue;

        for (int i = pl.ItemsCount - 1; i >= 0; i--)
        {
          if (pl.items[i].Tag == af) pl.RemoveAt(i);
        }
      }
      library.Remove(af.Key);
    }

    private List<PLinfo> AllLists()
    {
      List<PLinfo> lists = new List<PLinfo>(userPLs);

      lists.Add(allMusic);
      lists.Add(cachedMusic);
      foreach (PlayListMode mode in byModes) lists.AddRange(byLists[mode].Values);
      if (!lists.Contains(current)) lists.Add(current);
      return lists;
    }

    internal void HideItem(int i)
    {
      GetItemAInfo(i).Hide();
    }

    internal void ReClassifyDB(bool unhide)
    {
      if (unhide)
        foreach (AudioFile af in library.Values) af.UnHide();

      Rebuild(true, false);
    }

    /// <summary>
    /// Tracks that no user playlist holds leave the library. The lists made from the library are
    /// rebuilt from what is left, or stay empty until ReClassifyDB.
    /// </summary>
    internal void ClearDB(bool doReClassifying)
    {
      HashSet<AudioFile> held = new HashSet<AudioFile>();

      foreach (PLinfo pl in userPLs)
        foreach (ListViewItem lvi in EnsureLoaded(pl).items) held.Add((AudioFile)lvi.Tag);

      foreach (AudioFile af in new List<AudioFile>(library.Values))
      {
        if (!held.Contains(af)) library.Remove(af.Key);
      }

      Rebuild(doReClassifying, false);
    }

    /// <summary>
    /// newAF was read from oldAF's file after a tag edit: it takes over oldAF's row, so every list
    /// holding that row shows the new values, and it is classified by them.
    /// </summary>
    internal void ReloadItem(AudioFile oldAF, AudioFile newAF, int p)
    {
      if (newAF != oldAF)
      {
        newAF.DuplicateFrom(oldAF);
        if (oldAF.IsHidden) newAF.Hide();
        library.Remove(oldAF.Key);
        library[newAF.Key] = newAF;
      }
      else
        newAF.ReloadView();

      ListViewItem view = newAF.GetView();

      foreach (PlayListMode mode in byModes)
      {
        foreach (PLinfo pl in byLists[mode].Values)
        {
          int idx = pl.items.IndexOf(view);
          if (idx >= 0) pl.RemoveAt(idx);
        }
      }
      Classify(newAF);
    }

    /// <summary>
    /// Every library track's path; each track takes its position as its UID.
    /// </summary>
    internal List<string> GetFullList()
    {
      List<string> paths = new List<string>();

      foreach (AudioFile af in library.Values) paths.Add(af.SetID(paths.Count));
      return paths;
    }

    #endregion

    #region Classification

    /// <summary>
    /// Puts a track that is not hidden into ALL_MUSIC_COL and into the list of each of its
    /// non-empty artist, album, genre and year values, once.
    /// </summary>
    private void Classify(AudioFile af)
    {
      if (af.IsCatalogized || af.IsHidden) return;

      allMusic.AddItem(af);

      foreach (PlayListMode mode in byModes)
      {
        string value = ClassValue(af, mode);
        if (string.IsNullOrEmpty(value)) continue;

        PLinfo pl;
        if (!byLists[mode].TryGetValue(value, out pl))
        {
          pl = new PLinfo(value, PlayListMode._SYSTEM_GENERATED);
          byLists[mode].Add(value, pl);
        }
        pl.AddItem(af);
      }
      af.IsCatalogized = true;
    }

    private static string ClassValue(AudioFile af, PlayListMode mode)
    {
      switch (mode)
      {
        case PlayListMode._ARTISTS: return af.FileTag.Artist;
        case PlayListMode._ALBUMS: return af.FileTag.Album;
        case PlayListMode._GENRES: return af.FileTag.GenreName;
        default: return af.FileTag.Year;
      }
    }

    /// <summary>
    /// Builds ALL_MUSIC_COL and the By lists anew. With dropViews the tracks' rows and load counts
    /// are dropped (they are stale after loading or PLinfo.Conserve); otherwise the old lists are
    /// unloaded, so the rows stay shared with the user playlists. A current list made from the
    /// library is the rebuilt one afterwards.
    /// </summary>
    private void Rebuild(bool classify, bool dropViews)
    {
      if (!dropViews)
      {
        allMusic.UnloadList();
        foreach (PlayListMode mode in byModes)
          foreach (PLinfo pl in byLists[mode].Values) pl.UnloadList();
      }

      allMusic = new PLinfo(allMusicName, PlayListMode._SYSTEM_GENERATED);
      cachedMusic = new PLinfo(cachedMusicName, PlayListMode._CACHED_MUSIC_COLLECTION);
      byLists = new Dictionary<PlayListMode, Dictionary<string, PLinfo>>();
      foreach (PlayListMode mode in byModes) byLists[mode] = new Dictionary<string, PLinfo>();

      foreach (AudioFile af in library.Values)
      {
        if (dropViews) af.Conserve();
        af.IsCatalogized = false;
      }

      if (classify)
        foreach (AudioFile af in library.Values) Classify(af);

      if (current != null && curMode != PlayListMode._USER_DEFINED) current = Resolve(curName, curMode);
    }

    #endregion

    #region Serialization

    /// <summary>
    /// The user playlists in conserved form; a list already conserved is taken as it is. Conserve
    /// drops the tracks' rows, so the lists made from the library are rebuilt.
    /// </summary>
    internal SerializablePlayListBase ConservePLs()
    {
      SerializablePlayListBase spb = new SerializablePlayListBase();

      foreach (PLinfo pl in userPLs)
      {
        if (pl.items != null) pl.Conserve();
        spb.playLists.Add(pl);
      }

      Rebuild(true, true);
      return spb;
    }

    /// <summary>
    /// Takes the loaded user playlists back; Default is current.
    /// </summary>
    internal void UnConservePLs(SerializablePlayListBase spb)
    {
      if (spb.playLists.Count > 0) userPLs = spb.playLists;

      ActivatePL("Default", PlayListMode._USER_DEFINED);
      ReCacheUserItems();
    }

    #endregion
  }
}
