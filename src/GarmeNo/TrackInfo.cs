/*
 * Fixed-layout record of one track's audio properties and text tags, shaped for marshalling: each
 * text field is declared as an inline 512-byte array, so the struct maps onto a native layout with
 * buffers of that size.
 */
#region using
using System.Drawing.Imaging;
using System.Collections;  /* for Hashtable */
using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion

namespace GarmeNo
{
	/// <summary>
	/// Summary description for TrackInfo.
	/// </summary>
    internal struct TrackInfo
    {
        #region vars
        public int m_kbps;
        public int m_frequency;
        public int m_channels;
        public int m_lengthmsec;
        public int m_fileSize;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] m_artist;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] m_track;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] m_album;
        public int m_year;
        public int m_preference;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] m_genre;
        #endregion

        /// <summary>
        /// A default TrackInfo leaves every byte array null, so call this before filling or
        /// marshalling it; each text buffer then holds exactly the 512 bytes the attribute
        /// declares, starting all zero.
        /// </summary>
        public void Initialize()
        {
            m_kbps = 0;
            m_frequency = 0;
            m_channels = 0;
            m_lengthmsec = 0;
            m_fileSize = 0;
            m_artist = new byte[512];
            m_artist[0] = 0;
            m_track = new byte[512];
            m_track[0] = 0;
            m_album = new byte[512];
            m_album[0] = 0;
            m_year = 0;
            m_preference = 0;
            m_genre = new byte[512];
            m_genre[0] = 0;
        }
	}
}
