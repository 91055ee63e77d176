using System;
using System.Runtime.InteropServices;

namespace MediaImport
{
	/// <summary>
	/// Summary description for XIPHTag.
	/// </summary>
	[Serializable()] 
	[ComVisible(false)]
	public class XIPHTag:Tag
	{
		#region fields
		string version="";
		string performer="";
		string engeneer="";
		string copyright="";
		string license="";
		string organization="";
		string description="";
		string location="";
		string contact="";
		string iscr="";
		int nominalbitrate;
		int samplerate;
		long samplescount;
		byte channels;  /* number of channels */
		int  vorbisversion;
		#endregion

		#region get/set
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version=value;
			}
		}
		public string Performer
		{
			get
			{
				return performer;
			}
			set
			{
				performer=value;
			}
		}
		public string Engeneer
		{
			get
			{
				return engeneer;
			}
			set
			{
				engeneer=value;
			}
		}
		public string Copyright
		{
			get
			{
				return base.Copyright;
			}
			set
			{
				base.Copyright=value;
			}
		}
		public string License
		{
			get
			{
				return license;
			}
			set
			{
				license=value;
			}
		}
		public string Organization
		{
			get
			{
				return organization;
			}
			set
			{
				organization=value;
			}
		}
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location=value;
			}
		}
		public string Contact
		{
			get
			{
				return contact;
			}
			set
			{
				contact=value;
			}
		}
		public string Iscr
		{
			get
			{
				return iscr;
			}
			set
			{
				iscr=value;
			}
		}
		public int NominalBitRate
		{
			get
			{
				return nominalbitrate;
			}
			set
			{
				nominalbitrate=value;
			}
		}
		
		/// <summary>
		/// Stored as a long, so counts above 2,147,483,647 fit.
		/// </summary>
		public long SamplesCount
		{
			get
			{
				return samplescount;
			}
			set
			{
				samplescount=value;
			}
		}
		
		/// <summary>
		/// The getter narrows the base value with an explicit cast; above 255 only the low eight
		/// bits survive in an unchecked build, so 258 reads back as 2.
		/// </summary>
		public byte Channels
		{
			get
			{
				return (byte)base.Channels;
			}
			set
			{
				base.Channels=value;
			}
		}
		
		public int VorbisVersion
		{
			get
			{
				return vorbisversion;
			}
			set
			{
				vorbisversion=value;
			}
		}
		#endregion


		public XIPHTag()
		{
			
		}

		/// <summary>
		/// This override only calls the base; the text and stream fields declared in this class
		/// keep their values.
		/// </summary>
		public override void EraseTag()
		{
			base.EraseTag ();
			
		}

	}
}
