namespace MediaImport
{
    /// <summary>
    /// Pre defined audio file types.
    /// </summary>
    internal enum PreDefinedFileType
    {
        /// <summary>
        /// The explicit zero fixes the start; the rest count up from it, so inserting a member
        /// shifts every later value.
        /// </summary>
        MP3 = 0,    // (supports ID3v1, ID3v2.2 and ID3v2.3 and ID3v2.4)
        FLAC,	    // (supports ID3v2, VorbisComments, PictureTag and contains own header)
        OGG, 	    // (Supports VORBIS ONLY)
        WV,	        // (supports ID3v2 and APEv2)
        APE,	    // (suppports APEv1 and APEv2)
        WMA,	    // (supports ASF)
        WAV,        // (WAV format is not supported)
        /// <summary>
        /// Marks a file whose type is not yet determined, as opposed to WRONGFILE, which is a known
        /// but unsupported tag protocol.
        /// </summary>
        STILLUNKNOWN, // Still not determined its type
        WRONGFILE // Tag protocol is not supported
    }
}
