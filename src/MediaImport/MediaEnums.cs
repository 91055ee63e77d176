using System;

namespace MediaImport
{
    /// <summary>
    /// Track's information types
    /// </summary>
    [Flags]
    internal enum TagType
    {
        /// <summary>
        /// Flags enum: None is zero so it can stand for no tag kind, and MM takes the lowest bit.
        /// </summary>
        MM = 0x01, None = 0x00, ID3v1 = 0x02
    }

    ///<summary>
    ///Audio file type.
    ///<seealso cref="MediaImport.PreDefinedFileType"/>
    ///</summary>
    internal enum AudioFileType
    {
        MM
    }

    ///<summary>
    ///Playlist's extensions.
    ///<seealso cref="MediaImport.PreDefinedFileType"/>
    ///</summary>
    internal enum PlayListExstensions
    {
        /// <summary>
        /// Default numbering gives M3U the value 0 and PLS the value 1.
        /// </summary>
        M3U, PLS
    }
}
