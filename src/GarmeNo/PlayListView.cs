/*
 * Shows a playlist as a details-mode ListView in virtual mode, so rows are not held by the control
 * but are supplied on demand up to VirtualListSize. The constructor turns on double buffering and
 * then runs InitializeComponent. That builds nine columns, restores their display order and widths
 * from application settings, and stores a sorter type in each column's Tag, which InitializeSorter
 * then turns into a ListViewSorter. ApplyLanguage later replaces the header captions, and
 * SaveSettings copies column widths back into the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using SortManager;

namespace GarmeNo
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PlayListView : ListView
    {
        #region Variabili private

        private const int WM_USER = 0x0400;
        private const int OCM__BASE = WM_USER + 0x1c00;
        private const int WM_REFLECT = OCM__BASE;
        private const int WM_NOTIFY = 0x004E;
        private const int NM_CUSTOMDRAW = -12;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader numClmn;
        private System.Windows.Forms.ColumnHeader artistClmn;
        private System.Windows.Forms.ColumnHeader titleClmn;
        private System.Windows.Forms.ColumnHeader trckClmn;
        private System.Windows.Forms.ColumnHeader albumClmn;
        private System.Windows.Forms.ColumnHeader rateClmn;
        private System.Windows.Forms.ColumnHeader timeClmn;
        private System.Windows.Forms.ColumnHeader genreClmn;
        private System.Windows.Forms.ColumnHeader yearClmn;
        private System.Windows.Forms.ColumnHeader codecClmn;

        /// <summary>
        /// Created by InitializeSorter with one sorter type per column in Columns order, so it is
        /// non-null once construction finishes.
        /// </summary>
        private ListViewSorter sortMgr;
        #endregion

        #region Proprieta' pubbliche
        /// <summary>
        /// Sorting starts disabled, and turning it on goes through this object.
        /// </summary>
        public ListViewSorter SortMgr
        {
            get { return sortMgr; }
        }
        #endregion

        #region Metodi pubblici
        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing true);
        /// ListView always gets to release its own resources afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Eight display indexes come from settings before the columns are added, while numClmn is
        /// pinned to index 0 with zero width and no caption. AddRange fixes the Columns order as
        /// number, title, artist, album, track, genre, year, length, codec. InitializeSorter reads
        /// the Tag types in exactly that order, so adding or reordering a column here changes which
        /// sorter serves which index. Year uses the case-sensitive text sorter. OwnerDraw is false,
        /// and ListView raises DrawItem and DrawColumnHeader only while it is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.numClmn = new System.Windows.Forms.ColumnHeader();
            this.artistClmn = new System.Windows.Forms.ColumnHeader();
            this.titleClmn = new System.Windows.Forms.ColumnHeader();
            this.albumClmn = new System.Windows.Forms.ColumnHeader();
            this.trckClmn = new System.Windows.Forms.ColumnHeader();
            this.genreClmn = new System.Windows.Forms.ColumnHeader();
            this.timeClmn = new System.Windows.Forms.ColumnHeader();
            this.yearClmn = new System.Windows.Forms.ColumnHeader();
            this.codecClmn = new System.Windows.Forms.ColumnHeader();

            this.codecClmn.DisplayIndex =
                Properties.Settings.Default.codecCHidx;
            this.yearClmn.DisplayIndex =
                Properties.Settings.Default.yearCHidx;
            this.timeClmn.DisplayIndex =
                Properties.Settings.Default.timeCHidx;
            this.genreClmn.DisplayIndex =
                Properties.Settings.Default.genreCHidx;
            this.trckClmn.DisplayIndex =
                Properties.Settings.Default.trckCHidx;
            this.albumClmn.DisplayIndex =
                Properties.Settings.Default.albumCHidx;
            this.titleClmn.DisplayIndex =
                Properties.Settings.Default.titleCHidx;
            this.artistClmn.DisplayIndex =
                Properties.Settings.Default.artistCHidx;

            this.SuspendLayout();
            // 
            // numClmn
            // 
            this.numClmn.DisplayIndex = 0;
            this.numClmn.Text = "";
            this.numClmn.Tag = typeof(ListViewInt32Sort);
            this.numClmn.Width = 0;
            // 
            // artistClmn
            // 
            this.artistClmn.Text = "Artist";
            this.artistClmn.Tag = typeof(ListViewTextCaseInsensitiveSort);
            this.artistClmn.Width = Properties.Settings.Default.artistCHwidth;
            // 
            // titleClmn
            // 
            this.titleClmn.Text = "Title";
            this.titleClmn.Tag = typeof(ListViewTextCaseInsensitiveSort);
            this.titleClmn.Width = Properties.Settings.Default.titleCHwidth;
            // 
            // albumClmn
            // 
            this.albumClmn.Text = "Album";
            this.albumClmn.Tag = typeof(ListViewTextCaseInsensitiveSort);
            this.albumClmn.Width = Properties.Settings.Default.albumCHwidth;
            // 
            // trckClmn
            // 
            this.trckClmn.Text = "Track No.";
            this.trckClmn.Tag = typeof(ListViewInt32Sort);
            this.trckClmn.Width = Properties.Settings.Default.trckCHwidth;
            // 
            // genreClmn
            // 
            this.genreClmn.Text = "Genre";
            this.genreClmn.Tag = typeof(ListViewTextCaseInsensitiveSort);
            this.genreClmn.Width = Properties.Settings.Default.genreCHwidth;
            // 
            // timeClmn
            // 
            this.timeClmn.Text = "Length";
            this.timeClmn.Tag = typeof(ListViewTrackLengthSort);
            this.timeClmn.Width = Properties.Settings.Default.timeCHwidth;
            // 
            // yearClmn
            // 
            this.yearClmn.Text = "Year";
            this.yearClmn.Tag = typeof(ListViewTextSort);
            this.yearClmn.Width = Properties.Settings.Default.yearCHwith;
            // 
            // codecClmn
            // 
            this.codecClmn.Text = "Codec";
            this.codecClmn.Tag = typeof(ListViewTextCaseInsensitiveSort);
            this.codecClmn.Width = Properties.Settings.Default.codecCHwidth;
            // 
            // playListView
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {  
            this.numClmn,this.titleClmn,this.artistClmn,this.albumClmn,this.trckClmn,this.genreClmn,this.yearClmn,this.timeClmn, this.codecClmn});
            this.AllowDrop = true;
            this.VirtualMode = true;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FullRowSelect = true;
            this.UseCompatibleStateImageBehavior = false;
            this.Name = "playListView";
            this.ShowGroups = false;
            this.View = System.Windows.Forms.View.Details;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);

            InitializeSorter();

            this.OwnerDraw = false;
            this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(PlayListView_DrawColumnHeader);
            this.DrawItem += new DrawListViewItemEventHandler(PlayListView_DrawItem);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// Each state flag is tested on its own, so a subitem that is both selected and focused
        /// runs both blocks in turn. Grayed, Checked, Default, Hot and Marked only set DrawDefault,
        /// handing the subitem back to the system renderer.
        /// </summary>
        void PlayListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            if ((e.ItemState & ListViewItemStates.Selected) != 0)
            {
                e.DrawFocusRectangle(e.Bounds);
                e.DrawText(TextFormatFlags.HidePrefix | TextFormatFlags.Internal | TextFormatFlags.NoPadding);
            }

            if ((e.ItemState & ListViewItemStates.Grayed) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.ItemState & ListViewItemStates.Checked) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.ItemState & ListViewItemStates.Focused) != 0)
            {
                // The fill color comes from the current skin, so SkinInfo.CreateDefaultSkin must
                // have run before a focused subitem is drawn; otherwise CurrentSkin is null and
                // this line throws.
                SolidBrush sb = new SolidBrush(SkinInfo.CurrentSkin.GrayTextColor);
                Pen p = new Pen(Color.FromArgb(35,40,55), 1.0f);
                p.DashStyle = DashStyle.Dot;
                e.Graphics.FillRectangle(sb, e.Bounds);
                e.DrawFocusRectangle(e.Bounds);
                e.Graphics.DrawRectangle(p, e.Bounds);
                e.DrawText(TextFormatFlags.HidePrefix | TextFormatFlags.Internal | TextFormatFlags.NoPadding);
                e.DrawText();
            }

            if ((e.ItemState & ListViewItemStates.Default) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.ItemState & ListViewItemStates.Hot) != 0)
            {
                e.DrawDefault = true;
            }

            if ((e.ItemState & ListViewItemStates.Marked) != 0)
            {
                e.DrawDefault = true;
            }

        }

        /// <summary>
        /// Row-level twin of the subitem handler, with the same state tests in the same order;
        /// DrawFocusRectangle takes no bounds here because the event arguments already carry the
        /// row rectangle.
        /// </summary>
        void PlayListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                e.DrawFocusRectangle();
                e.DrawText(TextFormatFlags.HidePrefix | TextFormatFlags.Internal | TextFormatFlags.NoPadding);
            }
            
            if ((e.State & ListViewItemStates.Grayed) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.State & ListViewItemStates.Checked) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.State & ListViewItemStates.Focused) != 0)
            {
                // Same skin dependency as the subitem handler: a fill in
                // CurrentSkin.GrayTextColor, then a one-pixel dotted outline over the row bounds.
                SolidBrush sb = new SolidBrush(SkinInfo.CurrentSkin.GrayTextColor);
                Pen p = new Pen(Color.FromArgb(35, 40, 55), 1.0f);
                p.DashStyle = DashStyle.Dot;
                e.Graphics.FillRectangle(sb, e.Bounds);
                e.DrawFocusRectangle();
                e.Graphics.DrawRectangle(p, e.Bounds);
                e.DrawText(TextFormatFlags.HidePrefix | TextFormatFlags.Internal | TextFormatFlags.NoPadding);
                e.DrawText();
            }

            if ((e.State & ListViewItemStates.Default) != 0)
            {
                e.DrawDefault = true;

            }

            if ((e.State & ListViewItemStates.Hot) != 0)
            {
                e.DrawDefault = true;
            }

            if ((e.State & ListViewItemStates.Marked) != 0)
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Column headers are always left to the system renderer.
        /// </summary>
        void PlayListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Must run after Columns is filled, because it reads every column's Tag. A Tag that is not
        /// a Type makes the cast throw, and a null Tag becomes a null entry. The sorter is built
        /// over this control and left disabled.
        /// </summary>
        private void InitializeSorter()
        {

            // Creiamo un array di Type e vi copiamo l'array dei tipi di ordinatore
            List<Type> sortTypes = new List<Type>();
            foreach (ColumnHeader clmn in this.Columns)
            {
                sortTypes.Add((Type)clmn.Tag);
            }
            this.sortMgr = new ListViewSorter(this, sortTypes.ToArray());
            this.sortMgr.SortEnabled = false;
        }
        public PlayListView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Each header gets the string looked up by its ID, with the English caption passed
        /// alongside; numClmn keeps its empty caption.
        /// </summary>
        public void ApplyLanguage()
        {
            this.artistClmn.Text = LanguageSettings.GetLangString("Artist", StringIDs.IDS_AVO_ARTIST);
            this.titleClmn.Text = LanguageSettings.GetLangString("Title", StringIDs.IDS_AVO_TITLE);
            this.albumClmn.Text = LanguageSettings.GetLangString("Album", StringIDs.IDS_AVO_ALBUM);
            this.trckClmn.Text = LanguageSettings.GetLangString("Track No.", StringIDs.IDS_AVO_TRACKN);
            this.genreClmn.Text = LanguageSettings.GetLangString("Genre", StringIDs.IDS_AVO_GENRE);
            this.timeClmn.Text = LanguageSettings.GetLangString("Length", StringIDs.IDS_AVO_LENGTH);
            this.yearClmn.Text = LanguageSettings.GetLangString("Year", StringIDs.IDS_AVO_YEAR);
            this.codecClmn.Text = LanguageSettings.GetLangString("Codec", StringIDs.IDS_AVO_CODEC);
        }
        /// <summary>
        /// Hides the base method. Outside virtual mode it defers to ListView. In virtual mode the
        /// request goes through only if the index is below VirtualListSize and the window handle
        /// exists. For example, with VirtualListSize 10, index 9 sends message 4115 with the index
        /// as wParam and 0 as lParam, while index 10 does nothing. The test is only an upper bound.
        /// </summary>
        public void EnsureVisible(int index)
        {
            if (!this.VirtualMode)
            {
                base.EnsureVisible(index);
                return;
            }

            if (index < VirtualListSize &&
                 this.IsHandleCreated)
            {
                InteropHelper.SendMsg(this.Handle, 4115, index, 0);
            }
        }
        /// <summary>
        /// Writes eight column widths into the in-memory settings. Display order and the number
        /// column are not stored, and Save is not called here.
        /// </summary>
        internal void SaveSettings()
        {
            Properties.Settings.Default.albumCHwidth =
                this.albumClmn.Width;
            Properties.Settings.Default.artistCHwidth =
                this.artistClmn.Width;
            Properties.Settings.Default.titleCHwidth =
                this.titleClmn.Width;
            Properties.Settings.Default.codecCHwidth =
                this.codecClmn.Width;
            Properties.Settings.Default.genreCHwidth =
                this.genreClmn.Width;
            Properties.Settings.Default.trckCHwidth =
                this.trckClmn.Width;
            Properties.Settings.Default.yearCHwith =
                this.yearClmn.Width;
            Properties.Settings.Default.timeCHwidth =
                this.timeClmn.Width;
        }
        #endregion
    }
}
