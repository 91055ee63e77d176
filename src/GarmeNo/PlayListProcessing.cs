/*
 * Keeps one playlist in memory as a list of ListView items whose Tag holds the
 * MediaImport.AudioFile, plus running size and length totals in a DispInfo. Adding, inserting and
 * removing adjust those totals as they go. In system-generated playlists, adding marks a file
 * loaded and removing unloads it. Before binary serialization, Conserve swaps the unserializable
 * item list for an array of file keys, and UnConserve hands the keys back with an empty list to
 * refill.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;

using GarmeNo;

namespace GarmeNo
{
  #region DispatcherZone
  /// <summary>
  /// Callback shapes for reporting a new list size and for inserting a file at a position.
  /// </summary>
  internal delegate void ChngSizeAction(int size);
  internal delegate void InsertAction(MediaImport.AudioFile af, int pos);
  #endregion

}



namespace StorageClasses
{
  [Serializable]
  internal class PLinfo
  {   
    private string name;
    private string key;
    private PlayListMode plMode;
    /// <summary>
    /// Filled only by Conserve, so the playlist content survives serialization while items is
    /// skipped.
    /// </summary>
    private string[] itemsKeys;
    private DispInfo plInformation;
    private bool isContentChanged;
    
    [NonSerialized]
    internal List<ListViewItem> items;
    private int selectedIdx = -1;

    public int SelectedIdx
    {
        get { return selectedIdx; }
        set { selectedIdx = value; }
    }

    public string Key
    {
      get { return key; }
    }

    public string Name
    {
      get { return name; }
      // Renaming rebuilds the key from the new name plus the mode, e.g. "Rock" in _USER_DEFINED
      // becomes "Rock_USER_DEFINED", so one name in two modes yields two keys.
      set { name = value; key = value + plMode.ToString(); }
    }

    internal PlayListMode PlMode
    {
      get { return plMode; }
    }

    public PLinfo(string name, PlayListMode mode)
    {
        // An empty name is rejected with a localized message.
        if (!name.Equals(string.Empty))
      this.name = name;
        else
            throw new Exception(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_PLEMP));
 
      plMode = mode;
      items = new List<ListViewItem>(); 
      plInformation = new DispInfo();
      key = name + mode.ToString();
    }

    internal void InsertItem(int pos, MediaImport.AudioFile newAF)
    {
      if (newAF.IsLoaded)
      {
        if (!items.Contains(newAF.GetView()))
        {
          items.Insert(pos, newAF.GetView());
          if (plMode == PlayListMode._SYSTEM_GENERATED)
            newAF.SetLoaded();
        }
        else return; // already listed: nothing to count
      }
      else
      {
        // A file that is not yet loaded may have no view, in which case ReloadView builds one
        // before it is inserted.
        items.Insert(pos, (newAF.GetView() == null ? newAF.ReloadView() : newAF.GetView()));
        if (plMode == PlayListMode._SYSTEM_GENERATED)
          newAF.SetLoaded();
      }
      // Only the size depends on IsActual; the length is added for every file that gets here, and
      // RemoveAt subtracts by the same rule, so the totals stay balanced.
      if(newAF.IsActual)
      plInformation.size += newAF.AFileInfo.Length;
      plInformation.length += newAF.FileTag.Length;
    }

    internal void AddItem(MediaImport.AudioFile newAF)
    {
      if (newAF.IsLoaded)
      {
        if (!items.Contains(newAF.GetView()))
        {
          items.Add(newAF.GetView());
          if (plMode == PlayListMode._SYSTEM_GENERATED)
            newAF.SetLoaded();
        }
        else return; // already listed: nothing to count
      }
      else
      {
        items.Add((newAF.GetView() == null ? newAF.ReloadView() : newAF.GetView()));
        if (plMode == PlayListMode._SYSTEM_GENERATED)
          newAF.SetLoaded();
      }
      if (newAF.IsActual)
      plInformation.size += newAF.AFileInfo.Length;
      plInformation.length += newAF.FileTag.Length;
    }

    internal int ItemsCount
    {
      get { return items.Count; }
    }

    /// <summary>
    /// Takes the AudioFile from the item's Tag before the item is removed, and returns it so the
    /// caller still holds the removed file.
    /// </summary>
    internal MediaImport.AudioFile RemoveAt(int p)
    {
      MediaImport.AudioFile storedItem = (MediaImport.AudioFile)items[p].Tag;
      items.RemoveAt(p);
      if(plMode == PlayListMode._SYSTEM_GENERATED)
      storedItem.Unload();
      if(storedItem.IsActual)
      plInformation.size -= storedItem.AFileInfo.Length;
      plInformation.length -= storedItem.FileTag.Length;
      return storedItem;
    }


    private void RemoveAt(int i, MediaImport.AudioFile aF)
    {
      items.RemoveAt(i);
      if (plMode == PlayListMode._SYSTEM_GENERATED)
        aF.Unload();
      if (aF.IsActual)
      plInformation.size -= aF.AFileInfo.Length;
      plInformation.length -= aF.FileTag.Length;
    }

    /// <summary>
    /// After this call items is null, so any member that touches the list throws until UnConserve
    /// has run.
    /// </summary>
    internal PLinfo Conserve()
    {
      itemsKeys = new string[items.Count];
      int i = 0;
      MediaImport.AudioFile af;

      foreach (ListViewItem lvi in items)
      {
        af = (MediaImport.AudioFile)lvi.Tag;
        af.Conserve();
        itemsKeys[i++] = af.Key;
      }

      items = null;
      plInformation.Clear();
      return this;
    }

    /// <summary>
    /// The caller re-adds the files matching these keys, in their stored order, to the new empty
    /// list.
    /// </summary>
    internal string[] UnConserve()
    {
      items = new List<ListViewItem>();
      return itemsKeys;
    }

    internal void RefreshItem(int p, MediaImport.AudioFile newAF)
    {
      items[p] = newAF.GetView();
    }

    internal void UnloadList()
    {
      // Only system-generated playlists unload their files; the items stay listed while the totals
      // are reset.
      if (plMode != PlayListMode._SYSTEM_GENERATED) return;

      foreach (ListViewItem li in items)
      {
        ((MediaImport.AudioFile)li.Tag).Unload();
      }
      plInformation.Clear();
    }

    internal bool CleanNE()
    {
      bool anyRemoved = false; 
      // Walks backwards so that removing index i does not shift the indices still to be visited.
      for (int i = (items.Count-1); i >= 0; i--)
      {
        MediaImport.AudioFile af = items[i].Tag as MediaImport.AudioFile;
        if (af.IsActual == false)
        { RemoveAt(i,af);
          if (!anyRemoved) anyRemoved = true; }
      }
      return anyRemoved;
    }

    internal DispInfo GetInfo()
    {
      // Totals are rebuilt from scratch only after ClearList has flagged a change; otherwise the
      // running totals kept by add and remove are returned.
      if (isContentChanged)
      {
        plInformation.Clear();
        MediaImport.AudioFile item;

        foreach (ListViewItem lvO in items)
        {
          item = (MediaImport.AudioFile)lvO.Tag;
          plInformation.length += item.FileTag.Length;

          if (item.IsActual)
            plInformation.size += item.AFileInfo.Length;
        }
        isContentChanged = false;
      }
      
        return plInformation;
    }

    internal void ClearList()
    {
      items.Clear();
      plInformation.Clear();
      // Makes the next GetInfo recount, which on the now empty list gives zero totals.
      isContentChanged = true;
    }
  }
}
