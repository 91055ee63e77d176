/*
 * Modal prompt for a playlist name. The caller may seed the text box through InitialName, show the
 * dialog, then read PlName: OK stores the text if it is non-empty, Cancel sets it to null, and
 * Return in the text box behaves like clicking OK.
 */
#region using
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Collections;  /* for Hashtable */
using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion

namespace GarmeNo
{
	/// <summary>
	/// Summary description for ChoosePLNameDlg.
	/// </summary>
	[ComVisible(false)]
	public partial class ChoosePLNameDlg : System.Windows.Forms.Form
	{
		#region variables
		private string plName;
		private string initialName;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button acceptPlnameBTN;
		private System.Windows.Forms.Button cancelBtn;
		#endregion

		#region public get/set
		public string InitialName
		{
			get 
			{
				return this.initialName;
			}
			set
			{
				this.initialName = value;
				// This writes straight into the text box, so it works only after the constructor
				// has run InitializeComponent.
				textBox1.Text = initialName;
			}
		}
		public string PlName
		{
			get
			{
				return plName;
			}
		}
		#endregion
		
		#region constructors & local methods
		public ChoosePLNameDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		private void ChoosePLNameDlg_Activated(object sender, System.EventArgs e)
		{
            textBox1.Focus();
		}
		private void acceptPlnameBTN_Click(object sender, System.EventArgs e)
		{
			// On empty text, plName keeps whatever it held (null for a fresh dialog), yet the
			// button's DialogResult still reports OK to the caller.
			if (textBox1.Text != "")
			{
				this.plName = textBox1.Text;				
			}
			this.Close();
		}
		private void cancelBtn_Click(object sender, System.EventArgs e)
		{
			this.plName = null;
			this.Close();
		}
        private void textBox1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                acceptPlnameBTN.PerformClick();
            }

        }
		#endregion
	}
}
