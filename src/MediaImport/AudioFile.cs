/*
 * Represents one audio file in a media library, holding its tag, its FileInfo and flags for
 * catalog, cache, hidden and tag state. The object is serializable except for its ListViewItem.
 * SetLoaded and Unload form a reference count, and IsLoaded reports whether that count is above
 * zero. ReloadView builds a single list row for the object and reuses it on later calls. Conserve
 * drops that row and clears the count, and DuplicateFrom hands one object's row and count over to
 * another.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MediaImport
{
    [Serializable()]
    class AudioFile
    {
        /// <summary>
        /// Stays 0 until SetID assigns a value.
        /// </summary>
        int uID; // unique ID
        Tag fileTag;
        FileInfo aFileInfo;
        AudioFileType aFileType;
        TagType tagType;
        bool isCached;
        bool isCatalogized;
        bool hasTag;
        bool isHidden;

        public int refCount; // number of times this object is currently loaded
        string key;   // A key to distinguish between files, generated from file's write time and length

        //we want to be able to assign a view, but not save it:
        [NonSerialized()]
        ListViewItem assignedLVI = null;

        public AudioFile(AudioFileType type, Tag fileTag, FileInfo fi)
        {
            aFileType = type;
            this.fileTag = fileTag;
            aFileInfo = fi;
            // Example: ticks 637000000000000000 and length 4096 give "637000000000000000_4096".
            // The key is fixed at construction, and two files with equal write time and length
            // share a key.
            key = fi.LastWriteTime.Ticks.ToString() + "_" + fi.Length.ToString();
            isCached = false;
        }

        public bool IsCatalogized
        {
            get { return isCatalogized; }
            set { isCatalogized = value; }
        }

        /// <summary>
        /// Checks the disk each time it is read; aFileInfo itself is not refreshed.
        /// </summary>
        public bool IsActual
        {
            get
            {
                return File.Exists(aFileInfo.FullName);
            }
        }
        public int UID
        {
            get { return uID; }
        }
        public bool HasTag
        {
            get { return hasTag; }
            set { hasTag = value; }
        }

        public string Key
        {
            get { return key; }
        }
        public bool IsLoaded
        {
            get { return refCount > 0; }
        }

        public bool IsHidden
        {
            get { return isHidden; }
        }

        public bool IsCached
        {
            get { return isCached; }
        }
        internal Tag FileTag
        {
            get { return fileTag; }
            set { fileTag = value; }
        }

        internal FileInfo AFileInfo
        {
            get { return aFileInfo; }
        }

        internal AudioFileType AFileType
        {
            get { return aFileType; }
        }

        internal TagType TagType
        {
            get { return tagType; }
            set { tagType = value; }
        }

        /// <summary>
        /// Reusing the same ListViewItem lets a list already showing this row update in place.
        /// Sub-items are cleared and re-added in a fixed column order: title, artist, album, track,
        /// genre, year, length, then codec with bitrate.
        /// </summary>
        internal ListViewItem ReloadView()
        {
            ListViewItem item;

            if (assignedLVI == null)
                assignedLVI = item = new ListViewItem();
            else
                item = assignedLVI;

            item.SubItems.Clear();
            // Tag points back at this object, so list code can get from a row to its AudioFile.
            item.Tag = this;
            item.UseItemStyleForSubItems = true;

            if (tagType == TagType.ID3v1)
                item.ForeColor = System.Drawing.Color.Gray;

            // An empty title falls back to the file name without its extension, so "song.mp3"
            // shows as "song".
            if (fileTag.Title.CompareTo("") == 0)
                item.SubItems.Add(Path.GetFileNameWithoutExtension(aFileInfo.Name));
            else
                item.SubItems.Add(fileTag.Title);

            item.SubItems.Add(fileTag.Artist);
            item.SubItems.Add(fileTag.Album);
            item.SubItems.Add(fileTag.TrackNum);
            item.SubItems.Add(fileTag.GenreName);
            item.SubItems.Add(fileTag.Year);
            item.SubItems.Add(fileTag.LengthStr);
            // For example, codec "MP3" with bit rate 192 shows as "MP3 (192 kbps)".
            item.SubItems.Add(fileTag.Codec + string.Format(" ({0} kbps)", fileTag.BitRate));

            return item;
        }
        internal ListViewItem GetView()
        {
            return assignedLVI;
        }
        internal void Cache()
        {
            isCached = true;
        }
        internal void SetLoaded()
        {
            refCount++;
        }

        /// <summary>
        /// Stores the id and returns the file's full path to the caller.
        /// </summary>
        internal string SetID(int uid)
        {
            this.uID = uid;
            return aFileInfo.FullName;
        }

        /// <summary>
        /// Afterwards IsLoaded is false and GetView returns null until ReloadView creates a new
        /// row.
        /// </summary>
        internal void Conserve()
        {
            this.assignedLVI = null;
            this.refCount = 0;
        }

        /// <summary>
        /// Each call must match an earlier SetLoaded. A call at zero throws instead of letting the
        /// count go negative.
        /// </summary>
        internal void Unload()
        {
            if (refCount > 0)
            {
                refCount--;
            }
            else
                throw new Exception("refcounting error");
        }

        /// <summary>
        /// Takes over the other object's load count and row, then ReloadView refills that row with
        /// this object's tag data and points its Tag here. If the other object had no row, a new
        /// one is created.
        /// </summary>
        internal void DuplicateFrom(AudioFile item)
        {
            this.refCount = item.refCount;
            this.assignedLVI = item.GetView();
            ReloadView();

        }

        internal void Hide()
        {
            isHidden = true;
        }

        internal void UnHide()
        {
            isHidden = false;
        }

    }
}
