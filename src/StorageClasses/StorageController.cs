/*
 * Connects the UI to the media library. It holds one MediaStorage and one FileScanner in static
 * fields shared by every instance, forwards playlist and library operations to the storage, and
 * saves or restores the storage on disk with BinaryFormatter. Deserialize must run before any
 * method that uses the storage, because it is the only place that creates the storage and hands it
 * to the scanner through AssignDB. File adding goes through ProceedFileCollection, which raises
 * WorkIsQueued, ProgressChanged, ListSizeChanged and WorkIsDone in that order. Failures in
 * loading, saving and switching playlists are shown in a native message box, not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Permissions;

using GarmeNo;


namespace StorageClasses
{
  internal class StorageController{

    private static MediaStorage mediaDB;
    private static FileScanner mainFS;
    
    private ProgressChangedAction progressChanged;
    private ChangePLVirtualSizeAction listSizeChanged;
    private EditActions workIsDone;
    private EditActions workIsQueued;
    
    /// <summary>
    /// The accessors are marked Synchronized, so adding and removing handlers locks on this
    /// instance; handlers are invoked through the backing fields.
    /// </summary>
    public event ProgressChangedAction ProgressChanged{
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {progressChanged += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {progressChanged -= value;}
    }
    public event ChangePLVirtualSizeAction ListSizeChanged{
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {listSizeChanged += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {listSizeChanged -= value;}
    }
    public event EditActions WorkIsDone{
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {workIsDone += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {workIsDone -= value;}
    }
    public event EditActions WorkIsQueued{
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {workIsQueued += value;}
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {workIsQueued -= value;}
    }


    

      /// <summary>
      /// Each new instance replaces the shared scanner, and the storage is attached to it later by
      /// AssignDB.
      /// </summary>
      public StorageController()
      {
        mainFS = new FileScanner();
      }


      /// <summary>
      /// Must follow every assignment of mediaDB, so that the scanner works against the current
      /// storage.
      /// </summary>
      private void AssignDB()
      {
        mainFS.SetDataBaseStorage(mediaDB);
      }
      

      /// <summary>
      /// The object parameter fits a parameterized thread start; this one expects a ThreadInfo
      /// carrying the paths and the insert position.
      /// </summary>
      public void NewThreadAction(object o)
      {
        ThreadInfo i = (ThreadInfo)o;
        ProceedFileCollection(i.Array, i.Pos);

      }
      
      public void AddingThreadAction(object o)
      {
        ProceedFileCollection((string[])o);
      }

      /// <summary>
      /// Expands the dropped paths, tries to load each one and appends the files that load; a file
      /// that fails is skipped but still advances the progress.
      /// </summary>
      private void ProceedFileCollection(string[] list)
      {
        string[] paths = FileScanner.ProceedDropCollection(list);
        
        int i = 0;
        
        workIsQueued();

        foreach (string s in paths)
        {
            MediaImport.AudioFile af;

            af = mainFS.TryLoadFile(s);

            if (af != null)
            {
              mediaDB.AddFile(af);
            }
            // The percent is taken before the increment, with integer division, so 4 paths report
            // 0, 25, 50 and 75; an empty list never divides, because the loop body does not run.
            progressChanged(new ProgressChangedEventArgs(100 * i++ / paths.Length, "Adding files to playlist"));
        }

        // Listeners learn the new size and the end of the work before the user items are
        // re-cached.
        listSizeChanged(mediaDB.GetPLSize());
        workIsDone();
        mediaDB.ReCacheUserItems();
      }

      private void ProceedFileCollection(string[] list, int pos)
      {
        string[] paths = FileScanner.ProceedDropCollection(list);

        int i = 0;

        workIsQueued();
        foreach (string s in paths)
        {
          MediaImport.AudioFile af;

          af = mainFS.TryLoadFile(s);

          if (af != null)
          {
            // pos advances only after a successful load, so loaded files land side by side, e.g.
            // starting at 5 with the middle one of three failing, they go to 5 and 6.
            mediaDB.InsertFile(af, pos++);
          }
          progressChanged(new ProgressChangedEventArgs(100 * i++ / paths.Length, "Adding files to playlist"));
        }

        listSizeChanged(mediaDB.GetPLSize());

        workIsDone();
        mediaDB.ReCacheUserItems();
      }

      internal int GetPlayListIndexCount()
      {
        return mediaDB.GetPLSize();
      }

      internal MediaImport.AudioFile GetItemInfo(int p)
      {
        return mediaDB.GetItemAInfo(p);
      }

      internal ListViewItem GetAItem(int p)
      {
        ListViewItem lVI = mediaDB.GetListViewItem(p);
        // The text of the returned item is blanked before it is handed out.
        lVI.Text = string.Empty;
        return lVI;
      }

      public void ClearCurrentPL()
      {
        mediaDB.ClearCurrent();
      }

      internal PLinfo SwitchCurrentPL(string name, PlayListMode mode)
      {
        try{
        return mediaDB.ActivatePL(name, mode);
        }
        catch(Exception exc)
        {
          // Errors become a message box and a null result, which callers must check.
          InteropHelper.NativeMB(exc.Message, 0, "Switch curpl", IntPtr.Zero);
          return null;
        }
      }

      internal bool PlExists(string p, PlayListMode mode)
      {
        return mediaDB.PlExists(p, mode);
      }

      internal void RemoveItems(System.Collections.IList selectedIndexCollection)
      {
        // Removes from the last listed index back to the first, so with ascending indices [2, 5],
        // index 5 goes before 2 and 2 still points at the right item.
        for(int i = selectedIndexCollection.Count; i>0; i--)
        {
          mediaDB.RemoveAt((int)selectedIndexCollection[i-1]);
        }
      }

      internal void CropItems(System.Collections.IList selectedIndexCollection)
      {
        mediaDB.CropIntCol(selectedIndexCollection);
      }

      public StringBuilder GetM3UPList()
      {
        StringBuilder sb = new StringBuilder();
        MediaImport.AudioFile af;

      foreach (ListViewItem lvO in mediaDB.ItemsCollection)
      {
        af = (MediaImport.AudioFile)lvO.Tag;
        // Writes one full path per line, each ending in a line feed.
        sb.AppendFormat("{0}\n", af.AFileInfo.FullName);
      }
      return sb;
    }

      internal StringBuilder GetPLSPList()
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("[playlist]");
        int i = 0;
        MediaImport.AudioFile af;
        
        foreach (ListViewItem lvO in mediaDB.ItemsCollection)
        {
        af = (MediaImport.AudioFile)lvO.Tag;
        // Entries are numbered from 1, e.g. the first gives File1, Title1 as artist - title, and
        // Length1 from the tag length.
        sb.AppendFormat("File{0}={1}\nTitle{0}={2} - {3}\nLength{0}={4}\n", ++i,af.AFileInfo.FullName,af.FileTag.Artist,af.FileTag.Title,af.FileTag.Length );
       }
        // i ends equal to the number of entries written.
        sb.AppendFormat("NumberOfEntries={0}\n", i);
        sb.AppendLine("Version=2");
        return sb;
      }

      internal string GetCurPlName()
      {
        return mediaDB.GetActivePLName();
      }

      internal string[] GetDBSysPL(PlayListMode mode)
      {
        return mediaDB.GetPLListFromDB(mode);
      }

      internal PlayListMode GetCurPLType()
      {
        return mediaDB.GetCurrentPL().PlMode;
      }

      internal List<ListViewItem> LVCollection
      {
        get { 
          // Hands out the current playlist's own list, so changes made through it bypass the
          // playlist's running totals.
          return mediaDB.GetCurrentPL().items; 
        }
      } 

      public static string AppDataFolder
      {
        get{
          // Forward slashes are appended to the folder path, and Windows accepts them as
          // separators.
          string avDir = @"/Lanvator/AV MP3 Player-Morpher 4.0";

          return Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData) + avDir;
        }
      }


      internal void Serialize()
      {
        FileStream fs = null;
        BinaryFormatter bf = new BinaryFormatter();

        try
        {
          string dataDir = AppDataFolder;

          if(!Directory.Exists(dataDir+"/Organizer"))
          {
            Directory.CreateDirectory(dataDir+"/Organizer");
          }

          // FileMode.Create overwrites an earlier file of the same name.
          fs = new FileStream(dataDir+"/Organizer/plbase.avpl",
            FileMode.Create, FileAccess.Write, FileShare.None);

          // Playlists are conserved and written first; then Default is activated and the library
          // is written to a second file.
          bf.Serialize(fs, mediaDB.ConservePLs());

          fs.Close();

          mediaDB.ActivatePL("Default", PlayListMode._USER_DEFINED);

          fs = new FileStream(dataDir + "/Organizer/organizer.avdb",
            FileMode.Create, FileAccess.Write, FileShare.None);

          bf.Serialize(fs, mediaDB.GetBaseForSerialization());

          fs.Close();
        }
        catch(Exception exct)
        {
          // A failure closes any open stream and is only reported; if the first file fails, the
          // second is never written.
          if (fs != null) fs.Close();
          InteropHelper.NativeMB(exct.Message, 0, "Serialization", IntPtr.Zero);
        }

      }


     internal void Deserialize()
      {
        FileStream fs = null;

        try
        {
          string dataDir = AppDataFolder;
      
          if (!Directory.Exists(dataDir + "/Organizer"))
          {
            Directory.CreateDirectory(dataDir + "/Organizer");
          }

          // Without a saved library, the session starts with an empty MediaStorage.
          if (File.Exists(dataDir + "/Organizer/organizer.avdb"))
          {  fs = new FileStream(dataDir + "/Organizer/organizer.avdb",
              FileMode.Open, FileAccess.Read, FileShare.None);
        }
          else
          {
            mediaDB = new MediaStorage();
            AssignDB();
            return;
          }
      

        Dictionary<string, MediaImport.AudioFile> storage;
        BinaryFormatter bf = new BinaryFormatter();

        try
        {
          // A library file that cannot be read as the expected dictionary is dropped, and empty
          // storage is used instead.
          storage = (Dictionary<string, MediaImport.AudioFile>)bf.Deserialize(fs);
        }
        catch
        {
          mediaDB = new MediaStorage();
          AssignDB();
          fs.Close();
          return;
        }

        mediaDB = new MediaStorage(storage);

        if (mediaDB != null)
        {
          AssignDB();
        }
        else
        {
          mediaDB = new MediaStorage();
          AssignDB();
          fs.Close();
          return;
        }
        fs.Close();

        if (File.Exists(dataDir + "/Organizer/plbase.avpl"))
        {  fs = new FileStream(dataDir + "/Organizer/plbase.avpl",
            FileMode.Open, FileAccess.Read, FileShare.None);
        }
        else
        {
          // Without saved playlists the loaded library stays, with its Default playlist.
          fs.Close();
          return;
        }

        // Playlists are restored only after the library, since UnConservePLs is called on the
        // storage just loaded.
        SerializablePlayListBase spb = (SerializablePlayListBase)bf.Deserialize(fs);

        mediaDB.UnConservePLs(spb);

        fs.Close();
        }
        catch(Exception exct)
        {
          // Any other failure, including one while reading playlists, replaces even an already
          // loaded library with empty storage.
          if (fs != null) fs.Close();
          InteropHelper.NativeMB(exct.Message, 0, "AV Organizer", IntPtr.Zero);
          mediaDB = new MediaStorage();
          AssignDB();
        }
      }

      internal void RenameCurPL(string p)
      {
        mediaDB.RenameActivePL(p);
      }

      internal bool DeletePlayList(string p, PlayListMode playListMode)
      {
        return mediaDB.RemovePL(p, playListMode);
      }

      internal long GetTotalTimeInSecs()
      {
        long i = 0;
        MediaImport.AudioFile af;

        // Sums tag lengths over the current playlist on every call, unlike GetDispInfo, which
        // returns the playlist's kept totals.
        foreach (ListViewItem lVI in mediaDB.GetCurrentPL().items)
        {
          af = (MediaImport.AudioFile)lVI.Tag;
          i += af.FileTag.Length;
        }

        return i;
      }

      internal DispInfo GetDispInfo()
      {

        return mediaDB.GetCurrentPL().GetInfo();
      }

      internal long GetTotalSizeInBytes()
      {
        long i = 0;
        MediaImport.AudioFile af;

        foreach (ListViewItem lVI in mediaDB.GetCurrentPL().items)
        {
          af = (MediaImport.AudioFile)lVI.Tag;
          // Size counts only files whose IsActual is true, the same rule the playlist's own totals
          // follow.
          if (af.IsActual)
            i += af.AFileInfo.Length;
        }

        return i;
      }
      
      internal void ClearDB(bool doReClassifying)
      {
        mediaDB.ClearDB(doReClassifying);
      }

      internal void SelectItem(int activeItemIdx)
      {
        mediaDB.SelectItem(activeItemIdx);
      }

      internal bool SwapItems(int l, int r)
      {
        return mediaDB.SwapItems(l,r);
      }

      internal void RemoveDead()
      {
        mediaDB.RemoveDead();
      }
      
      internal void ReloadItem(MediaImport.AudioFile item, int p)
      {
        // Rescans the file from its path; if that fails, the stored item is left as it is.
        MediaImport.AudioFile af = mainFS.TryLoadFile(item.AFileInfo.FullName);
        if (af != null)
        {
        // The fresh copy is marked as not catalogized before it replaces the old one.
        af.IsCatalogized = false;
        mediaDB.ReloadItem(item,af,p);
      }
      }

      internal List<string> EnumerateDataBase()
      {
        return mediaDB.GetFullList();
      }

      internal List<MediaImport.AudioFile> GetPLTrackList(string p, PlayListMode playListMode)
      {
        return mediaDB.GetPLTrackList(p, playListMode);
      }

      internal void RemoveItemsFromDB(ListView.SelectedIndexCollection selectedIndexCollection)
      {
        // Removes from the end backwards as RemoveItems does, then reclassifies the library once.
        for(int i = selectedIndexCollection.Count; i>0; i--)
        {
          mediaDB.RemoveAtDB(selectedIndexCollection[i-1]);
        }
        ReClassifyDB(false);
      }

      internal void RemoveNEfromCurPL()
      {
         mediaDB.RemoveNEfromCurPL();
      }

      internal void ReClassifyDB(bool unhide)
      {
        mediaDB.ReClassifyDB(unhide);
      }

      internal void DisappearItemsFromDBLists(System.Collections.IList selectedIndexCollection)
      {
        for (int i = selectedIndexCollection.Count; i > 0; i--)
        {
          // Items are hidden rather than removed, and the library is then reclassified once.
          mediaDB.HideItem((int)selectedIndexCollection[i - 1]);
        }
        ReClassifyDB(false);
      }
  }
}
