using System;
using System.Runtime.InteropServices;

namespace MediaImport
{
	/// <summary>
	/// Summary description for WMATag.
	/// </summary>
	[Serializable()] 
	[ComVisible(false)]
	public class WMATag:Tag
	{
		#region fields
		string copyright="";
		#endregion
		#region get/set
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
		#endregion

		public WMATag()
		{
		}

		public override void EraseTag()
		{
			base.EraseTag ();
		}
	}
}
