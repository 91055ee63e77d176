/*
 * Shows one track's path and tag values for editing, and writes them back to the file when OK is
 * pressed. The constructor fills localized labels, copies the current tag into the text boxes and
 * applies the skin's edit-box colours. okBtn_Click runs WriteTag, which validates the year and
 * track number, refuses read-only files and saves through TagLib. Only a successful save sets
 * trackChanged and closes the dialog with OK. OnPaint draws the skin's dialog bitmaps as a
 * three-by-three grid behind the controls.
 */
#region using
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using MediaImport;

#endregion

namespace GarmeNo
{
	/// <summary>
	/// Edits the tag fields of one track and writes them into the file through TagLibSharp.
	/// </summary>
	[ComVisible(false)]
	public partial class TagEditor : System.Windows.Forms.Form
	{
		#region variables
		/// <summary>
		/// Supplies the file path and the starting tag values; the dialog reads it but never
		/// changes it.
		/// </summary>
		private AudioFile audioFile;
		/// <summary>
		/// Set only after the file was written, so the caller reloads the track only then.
		/// </summary>
		private bool trackChanged;
		private System.Windows.Forms.Label pathLbl;
		private System.Windows.Forms.Label titleLbl;
		private System.Windows.Forms.Label artistLbl;
		private System.Windows.Forms.Label albumLbl;
		private System.Windows.Forms.Label trackLbl;
		private System.Windows.Forms.Label yearLbl;
		private System.Windows.Forms.Label genreLbl;
		private System.Windows.Forms.Label commentLbl;
		internal System.Windows.Forms.TextBox pathTB;
		internal System.Windows.Forms.TextBox titleTB;
		internal System.Windows.Forms.TextBox artistTB;
		internal System.Windows.Forms.TextBox albumTB;
		internal System.Windows.Forms.TextBox trackTB;
		internal System.Windows.Forms.TextBox yearTB;
		internal System.Windows.Forms.TextBox genreTB;
		internal System.Windows.Forms.TextBox commentTB;
		internal System.Windows.Forms.Button okBtn;
		internal System.Windows.Forms.Button cancelBtn;
		#endregion

		#region public get/set
		/// <summary>
		/// Stays false when the dialog is cancelled or every attempt is refused, so the caller can
		/// skip reloading the track.
		/// </summary>
		public bool TrackChanged
		{
			get
			{
				return this.trackChanged;
			}
		}
		#endregion

		#region constructors & local methods
		internal TagEditor(AudioFile audioFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent must run before this point because it creates the labels and
			// boxes filled below.
			this.audioFile = audioFile;

			this.Text = LanguageSettings.GetLangString("Tag Editor", StringIDs.IDS_AVO_TGEDCAPT);
			this.pathLbl.Text = LanguageSettings.GetLangString("Track's path:", StringIDs.IDS_AVO_TRPATH);
			this.titleLbl.Text = LanguageSettings.GetLangString("Title:", StringIDs.IDS_AVO_TITLE);
			this.artistLbl.Text = LanguageSettings.GetLangString("Artist:", StringIDs.IDS_AVO_ARTIST);
			this.albumLbl.Text = LanguageSettings.GetLangString("Album:", StringIDs.IDS_AVO_ALBUM);
			this.trackLbl.Text = LanguageSettings.GetLangString("Track's Number:", StringIDs.IDS_AVO_TRACKN);
			this.yearLbl.Text = LanguageSettings.GetLangString("Year:", StringIDs.IDS_AVO_YEAR);
			this.genreLbl.Text = LanguageSettings.GetLangString("Genre:", StringIDs.IDS_AVO_GENRE);
			this.commentLbl.Text = LanguageSettings.GetLangString("Comment:", StringIDs.IDS_AVO_COMMENTS);
			this.okBtn.Text = LanguageSettings.GetLangString("OK", StringIDs.IDS_AVO_OK);
			this.cancelBtn.Text = LanguageSettings.GetLangString("Cancel", StringIDs.IDS_AVO_CANCEL);

			this.pathTB.Text = audioFile.AFileInfo.FullName;
			MediaImport.Tag tag = audioFile.FileTag;
			// With no tag the boxes stay empty, and pressing OK then writes empty text fields and
			// zero for the year and track.
			if (tag != null)
			{
				this.titleTB.Text = tag.Title;
				this.artistTB.Text = tag.Artist;
				this.albumTB.Text = tag.Album;
				this.trackTB.Text = tag.TrackNum;
				this.yearTB.Text = tag.Year;
				this.genreTB.Text = tag.GenreName;
				this.commentTB.Text = tag.Comments;
			}

			// Without a skin the designer's colours stay.
			SkinInfo skin = SkinInfo.CurrentSkin;
			if (skin != null)
			{
				// The read-only path box is recoloured along with the editable ones.
				TextBox[] boxes = { this.pathTB, this.titleTB, this.artistTB, this.albumTB, this.trackTB,
									this.yearTB, this.genreTB, this.commentTB };
				foreach (TextBox box in boxes)
				{
					box.BackColor = skin.EditBoxBackColor;
					box.ForeColor = skin.EditBoxForeColor;
				}
			}
		}
		/// <summary>
		/// Checks the year, the track number and the read-only flag, then writes every field into
		/// the file. Returns false, after telling the user why, when something is refused or the
		/// write fails; the file is then left as it was.
		/// </summary>
		private bool WriteTag()
		{
			string path = this.audioFile.AFileInfo.FullName;
			// Only year and track are trimmed; the text fields are written exactly as typed.
			string year = this.yearTB.Text.Trim();
			string track = this.trackTB.Text.Trim();
			uint yearNum = 0;
			uint trackNum = 0;
			string error = null;

			// For example, "20011" fails the length check, while "99" and "20a1" fail the numeric
			// check. NumberStyles.None also rejects signs and inner spaces, such as "+200" or "1
			// 2". An empty year leaves yearNum at 0.
			if (year.Length > 4)
				error = LanguageSettings.GetLangString("Incorrect year. It contains more than 4 symbols.", StringIDs.IDS_AVO_MSG_YRLEN);
			else if (year.Length != 0 && (year.Length != 4 || !uint.TryParse(year, NumberStyles.None, CultureInfo.InvariantCulture, out yearNum)))
				error = LanguageSettings.GetLangString("Incorrect year. It should be numeric and 4 symbols.", StringIDs.IDS_AVO_MSG_YRINC);
			else if (track.Length != 0 && !uint.TryParse(track, NumberStyles.None, CultureInfo.InvariantCulture, out trackNum))
				error = LanguageSettings.GetLangString("Wrong track's number. It should be a whole number.", StringIDs.IDS_AVO_MSG_WRONGTRNUM);
			else if (File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
				error = LanguageSettings.GetLangString("File is read-only", StringIDs.IDS_AVO_MSG_FLRDONLY);

			if (error == null)
			{
				try
				{
					using (TagLib.File file = TagLib.File.Create(path))
					{
						file.Tag.Title = this.titleTB.Text;
						// An empty box gives an empty array rather than an array holding one empty
						// string.
						file.Tag.Performers = this.artistTB.Text.Length == 0 ? new string[0] : new string[] { this.artistTB.Text };
						file.Tag.Album = this.albumTB.Text;
						// trackNum and yearNum are 0 when their boxes were left empty.
						file.Tag.Track = trackNum;
						file.Tag.Year = yearNum;
						file.Tag.Genres = this.genreTB.Text.Length == 0 ? new string[0] : new string[] { this.genreTB.Text };
						file.Tag.Comment = this.commentTB.Text;
						file.Save();
					}
				}
				catch (Exception)
				{
					// Any exception from opening, changing or saving the file ends up here as a
					// single message.
					error = LanguageSettings.GetLangString("Cannot write tag information to '", StringIDs.IDS_AVO_MSG_CNTWRTAG) + path + "'";
				}
			}

			if (error != null)
			{
				// The dialog's own handle is passed as owner, so the message box is parented to
				// this form.
				InteropHelper.NativeMB(error, 0, this.Text, this.Handle);
				return false;
			}
			// Reached only when validation passed and Save returned without throwing.
			this.trackChanged = true;
			return true;
		}
		private void okBtn_Click(object sender, System.EventArgs e)
		{
			// A refused or failed write keeps the dialog open so the values can be corrected.
			if (this.WriteTag())
			{
				// DialogResult is set before Close so ShowDialog returns OK to the caller.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
		/// <summary>
		/// Stretches each dialog slice of the current skin over its part of the client area; slices
		/// the skin lacks are skipped.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			SkinInfo skin = SkinInfo.CurrentSkin;
			if (skin == null)
				return;

			// The skin's border sizes split the client area; for example, with w = 420 and l = r =
			// 10, the header's middle piece starts at x = 10 and is 400 wide.
			int l = skin.TELeftWidth;
			int r = skin.TERightWidth;
			int t = skin.TETopHeight;
			int b = skin.TEBottomHeight;
			int w = this.ClientSize.Width;
			int h = this.ClientSize.Height;

			// Top row, middle row and bottom row, each as left, centre and right; the centre
			// column and middle row stretch to fill whatever the borders leave.
			DrawSlice(e.Graphics, skin.DialogHeaderLeftAngle, 0, 0, l, t);
			DrawSlice(e.Graphics, skin.DialogHeader, l, 0, w - l - r, t);
			DrawSlice(e.Graphics, skin.DialogHeaderRightAngle, w - r, 0, r, t);
			DrawSlice(e.Graphics, skin.DialogVerticalLBorder, 0, t, l, h - t - b);
			DrawSlice(e.Graphics, skin.DialogBackground, l, t, w - l - r, h - t - b);
			DrawSlice(e.Graphics, skin.DialogVerticalRBorder, w - r, t, r, h - t - b);
			DrawSlice(e.Graphics, skin.DialogLeftCorner, 0, h - b, l, b);
			DrawSlice(e.Graphics, skin.DialogHorizontalBorder, l, h - b, w - l - r, b);
			DrawSlice(e.Graphics, skin.DialogRightCorner, w - r, h - b, r, b);
		}
		private static void DrawSlice(Graphics g, Bitmap slice, int x, int y, int width, int height)
		{
			// Slices whose size comes out zero or negative are skipped, which happens when the
			// borders are larger than the client area.
			if (slice != null && width > 0 && height > 0)
				g.DrawImage(slice, new Rectangle(x, y, width, height));
		}
		#endregion
	}
}
