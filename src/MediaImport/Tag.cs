/*
 * Carries the metadata read for one media file: text fields, audio properties, file size, length
 * and a rating, and it can be serialized. Text fields start as empty strings and numbers as zero,
 * except the length, which starts at -1. The Length setter also rebuilds the minutes-and-seconds
 * text in LengthStr. The rating changes only through Rate, IncRating and DecRating.
 */
using System;
using System.Runtime.InteropServices;

namespace MediaImport
{
    [Serializable]
    [ComVisible(false)]
    public class Tag
    {
        private string title       = "";
        private string album       = "";
        private string artist      = "";
        private string genreName    = "";
        private string year        = "";
        private string trackNum     = "";
        private int bitrate     = 0;
        private int samplerate  = 0;
        private long size   = 0;
        private string comments      = "";
        private string copyright     = "";
        /// <summary>
        /// Whole seconds; -1 means not yet set, and LengthStr stays empty until the Length setter
        /// runs.
        /// </summary>
        private int    length        = -1; // In secondi
        private string lengthStr     = "";
        private ulong  samples       = 0;
        private int    channels      = 0;
        private string codec         = "";
        private string codec_ex_info = "";

        /// <summary>
        /// None of the rating methods apply any bounds to this value.
        /// </summary>
        private short rating    = 0;

        #region Proprieta' pubbliche
        public string Codec
        {
            get { return codec; }
            set { codec = value; }
        }
        public string Codec_ex_info
        {
            get { return codec_ex_info; }
            set { codec_ex_info = value; }

        }
        public short Rating
        {
            get { return rating; }
        }

        /// <summary>
        /// Minutes are not wrapped into hours, and seconds below 10 get a leading zero. For
        /// example, 125 gives 2:05, 130 gives 2:10 and 3725 gives 62:05.
        /// </summary>
        public int Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
                int seconds = value % 60;
                if(seconds / 10 > 0)
                    this.lengthStr = String.Format("{0}:{1}", value / 60, seconds);
                else
                    this.lengthStr = String.Format("{0}:0{1}", value / 60, seconds);

            }
        }
        public ulong Samples
        {
            get
            {
                return this.samples;
            }
            set
            {
                this.samples = value;
            }
        }
        public int Channels
        {
            get
            {
                return this.channels;
            }
            set
            {
                this.channels = value;
            }
        }
        public string Comments
        {
            get
            {
                return this.comments;
            }
            set
            {
                this.comments = value;
            }
        }

        public string Artist
        {
            get { return artist; }
            set { artist = value; }
        }

        public string Album
        {
            get { return album; }
            set { album = value; }
        }

        public string GenreName
        {
            get { return genreName; }
            set { genreName = value; }
        }

        public string Year
        {
            get { return year; }
            set { year = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Copyright
        {
            get
            {
                return this.copyright;
            }
            set
            {
                this.copyright = value;
            }
        }

        public string TrackNum
        {
            get { return trackNum; }
            set { trackNum = value; }
        }

        public int BitRate
        {
            get { return bitrate; }
            set { bitrate = value; }
        }

        public int SampleRate
        {
            get { return samplerate; }
            set { samplerate = value; }
        }

        public long Size
        {
            get { return size; }
            set { size = value; }
        }
        public string LengthStr
        {
            get { return lengthStr; }
        }
        #endregion 

        #region Metodi pubblici
        /// <summary>
        /// Only reads rVal, so the caller's variable is left as it was.
        /// </summary>
        public void Rate(ref short rVal)
        {
            rating = rVal;
        }
        public void IncRating()
        {
            rating++;
        }
        public void DecRating()
        {
            rating--;
        }
        /// <summary>
        /// Does nothing in this class; because it is virtual, an override in a subclass decides
        /// what erasing means.
        /// </summary>
        public virtual void EraseTag()
        {
           
        }
        #endregion
    }
}
