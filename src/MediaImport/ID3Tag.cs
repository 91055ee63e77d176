/*
 * Holds ID3 tag values together with MPEG frame properties. ID3V11Fields and ID3V2Fields each keep
 * the values of one tag version plus a flag saying whether that version was present, and ID3Tag
 * owns one of each alongside layer, CRC, emphasis and VBR details. Whoever fills the tag sets the
 * version fields and their IsIncluded flags first, then calls FillBase to copy the preferred
 * version into the common Tag properties.
 */
using System;
using System.Runtime.InteropServices;


namespace MediaImport
{
	#region ID3V11Fields
	/// <summary>
	/// Values of an ID3 version 1.1 tag; all text defaults to an empty string, so an unfilled tag
	/// reads as blanks rather than null.
	/// </summary>
	[Serializable()] 
	[ComVisible(false)]
	public class ID3V11Fields
	{
		string title="";
		string album="";
		string genreName="";
		string artist="";
		string trackNum="";
		string comments="";
		string year="";
		/// <summary>
		/// Must be set true by whoever fills this object; FillBase in ID3Tag reads these values
		/// only when no included version 2 tag outranks them.
		/// </summary>
		bool isIncluded=false;

		#region get and set
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title=value;
			}
		}
		public string TrackNum
		{
			get
			{
				return trackNum;
			}
			set
			{
				trackNum=value;
			}
		}
		public bool IsIncluded
		{
			get
			{
				return isIncluded;
			}
			set
			{
				isIncluded=value;
			}
		}
	
		public string Artist
		{
			get
			{
				return artist;
			}
			set
			{
				artist=value;
			}
		}
		public string Album
		{
			get
			{
				return album;
			}
			set
			{
				album=value;
			}
		}
	
		public string GenreName
		{
			get
			{
				return genreName;
			}
			set
			{
				genreName=value;
			}
		}
		public string Comments
		{
			get
			{
				return comments;
				
			}
			set
			{
				comments=value;
			}
		}
		public string Year
		{
			get
			{
				return year;
			}
			set
			{
				year=value;
			}
		}
		#endregion
	}
	#endregion

	#region ID3V2Fields
	/// <summary>
	/// Values of an ID3 version 2 tag, a wider set than version 1.1; FillBase copies only the seven
	/// fields the two versions share into the base Tag.
	/// </summary>
	[Serializable()] 
	[ComVisible(false)]
	public class ID3V2Fields
	{
		string title="";
		string album="";
		string genreName="";
		string artist="";
		string comments="";
		string year="";
		string trackCount="";
		string trackNum="";
		string composer="";
		string originalArtist="";
		string copyright="";
		string url="";
		string encodedBy="";
		
		bool isIncluded=false;
		bool isCover=false;
		bool isRemix=false;
        
		/// <summary>
		/// These are not initialized, so both read 0 until a caller sets them.
		/// </summary>
		byte majorVersion;
		byte revisionNumber;
		#region get and set
		public bool IsIncluded
		{
			get
			{
				return isIncluded;
			}
			set
			{
				isIncluded=value;
			}
		}

		public string TrackNum
		{
			get
			{
				return trackNum;
			}
			set
			{
				trackNum=value;
			}
		}
		public bool IsCover
		{
			get
			{
				return isCover;
			}
			set
			{
				isCover=value;
			}
		}
		public string Artist
		{
			get
			{
				return artist;
			}
			set
			{
				artist=value;
			}
		}

		public bool IsRemix
		{
			get
			{
				return isRemix;
			}
			set
			{
				isRemix=value;
			}
		}
		public string Album
		{
			get
			{
				return album;
			}
			set
			{
				album=value;
			}
		}
         
        public string TrackCount
		{
			get
			{
				return trackCount;
			}
			set
			{
				trackCount=value;
			}
		}
		public string GenreName
		{
			get
			{
				return genreName;
			}
			set
			{
				genreName=value;
			}
		}
		public string Comments
		{
			get
			{
				return comments;
			}
			set
			{
				comments=value;
			}
		}
		public string Year
		{
			get
			{
				return year;
			}
			set
			{
				year=value;
			}
		
		}
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title=value;
			}
		}
		public byte MajorVersion
		{
			get
			{
				return majorVersion;
			}
			set
			{
				majorVersion=value;
			}
		}
		public byte RevisionNumber
		{
			get
			{
				return revisionNumber;
			}
			set
			{
				revisionNumber=value;
			}
		}
		
		public string Composer
		{
			get
			{
				return composer;
			}
			set
			{
				composer=value;
			}
		}
		public string OriginalArtist
		{
			get
			{
				return originalArtist;
			}
			set
			{
				originalArtist=value;
			}
		}
		public string Copyright
		{
			get
			{
				return copyright;
			}
			set
			{
				copyright=value;
			}
		}
		public string Url
		{
			get
			{
				return url;
			}
			set
			{
				url=value;
			}
		}
		public string EncodedBy
		{
			get
			{
				return encodedBy;
			}
			set
			{
				encodedBy=value;
			}
		}
	
		#endregion
	}
	#endregion

	#region ID3 Tag
	[Serializable()] 
	[ComVisible(false)]
	public class ID3Tag:Tag
	{
		/// <summary>
		/// Both field sets are created in the constructor, and FillBase reads their IsIncluded
		/// flags without a null check, so assigning null through ID3V1 or ID3V2 makes FillBase
		/// throw a NullReferenceException.
		/// </summary>
		ID3V2Fields iD3V2;
		ID3V11Fields iD3V1;
        private bool writeFlag;
		private string mpegType;
		private int layerIndex;
		private bool hasCRC;
		private string emphasis;
		private bool isVBR;
		private string vbrString;
		private bool copyrighted;
		private bool original;
        
		#region constructors and local functions
		/// <summary>
		/// Starts with empty field sets whose IsIncluded flags are false, so FillBase does nothing
		/// until one is marked included.
		/// </summary>
		public ID3Tag()
		{
			iD3V1=new ID3V11Fields();
			iD3V2=new ID3V2Fields();
		}
		#endregion

		#region get & set

		public string VbrString
		{
			get
			{
				return vbrString;
			}
			set
			{
				vbrString=value;
			}
		}
		public bool IsVBR
		{
			get
			{
				return isVBR;
			}
			set
			{
				isVBR=value;
			}
		}
		public string Emphasis
		{
			get
			{
				return emphasis;
			}
			set
			{
				emphasis=value;
			}
		}
		public bool HasCRC
		{
			get
			{
				return hasCRC;
			}
			set
			{
				hasCRC=value;
			}
		}
		public bool Original
		{
			get
			{
				return original;
			}
			set
			{
				original=value;
			}
		}
		public bool Copyrighted
		{
			get
			{
				return copyrighted;
			}
			set
			{
				copyrighted=value;
			}
		}
		public int LayerIndex
		{
			get
			{
				return layerIndex;
			}
			set
			{
				layerIndex=value;
			}
		}
		
		public string MpegType
		{
			get
			{
				return mpegType;
			}
			set
			{
				mpegType=value;
			}
		}
		public ID3V2Fields ID3V2
		{
			get
			{
				return iD3V2;
			}
			set
			{
				iD3V2=value;
			}
		}

		public ID3V11Fields ID3V1
		{
			get
			{
				return iD3V1;
			}
			set
			{
				iD3V1=value;
			}
		}
		public bool  WriteFlag
		{
			get
			{
				return writeFlag;
			}
			set
			{
				writeFlag=value;
			}
		}
		#endregion

		#region EraseTag
		/// <summary>
		/// This override only calls the base; it does not touch the ID3V1 and ID3V2 field sets or
		/// the MPEG frame properties held here.
		/// </summary>
		public override void EraseTag()
		{
			base.EraseTag ();
			
		}
		#endregion
		
		#region FillBase
		/// <summary>
		/// Picks one source by priority: version 2 if it is included, otherwise version 1.1 if it
		/// is included; if neither flag is set, the base properties stay untouched. For example, a
		/// file with both tags gets the version 2 title even when the version 1.1 title differs.
		/// </summary>
		public void FillBase()
		{
			if (iD3V2.IsIncluded) 
			{
				Title=iD3V2.Title;
				Artist=iD3V2.Artist;
				Album=iD3V2.Album;
				Year=iD3V2.Year;
				// TrackNum, Year and GenreName are copied as the strings stored here, with no
				// numeric parsing.
				TrackNum=iD3V2.TrackNum;
				GenreName=iD3V2.GenreName;
				Comments=iD3V2.Comments;
			}
			else if (iD3V1.IsIncluded)
			{
				Title=iD3V1.Title;
				Artist=iD3V1.Artist;
				Album=iD3V1.Album;
				Year=iD3V1.Year;
				TrackNum=iD3V1.TrackNum;
				GenreName=iD3V1.GenreName;
				Comments=iD3V1.Comments;
			}
		}
		#endregion
	}
	#endregion
}
