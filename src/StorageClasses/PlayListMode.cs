using System;
using System.Windows.Forms;
using MediaImport;

namespace StorageClasses
{
    /// <summary>
    /// Playlist operation mode in AVOrg context (below)
    /// Mode must be always defined for the current playlist
    /// </summary>
    [Flags]
    internal enum PlayListMode
    {
        // Default mode = manually organized playlist
        _USER_DEFINED = 0x00,
        /// <summary>
        /// Grouping modes take one bit each, so they can be combined with bitwise OR; the
        /// user-defined mode is zero and can only be tested by equality.
        /// </summary>
        _ARTISTS = 0x01, _ALBUMS = 0x02, _GENRES = 0x04, _YEARS = 0x08,
        // Music library mode is for displaying library info
        _CACHED_MUSIC_COLLECTION = 0x10,
        /// <summary>
        /// The library modes take bits above the grouping bits so they never overlap them.
        /// </summary>
        _FULL_MUSIC_COLLECTION = 0x20,
        // Lists that storage builds from the library (All Music and the By lists)
        _SYSTEM_GENERATED = 0x40
    }
}
