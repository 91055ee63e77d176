/*
 * Holds the look of the current skin: colors and fonts for lists, buttons, edit boxes and
 * captions, a state image list, and the pieces of a framed dialog for the tag editor. A single
 * instance is shared through the static CurrentSkin, which is null until CreateDefaultSkin runs
 * and is replaced on each later call. To build the dialog frame, set DialogImageFileName and the
 * four border sizes first, then call SplitDialogBitmap, which cuts the image into nine bitmaps.
 * Assigning a non-null DialogSkin instead throws away any pieces already cut.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml.XPath;
using System.Windows.Forms;

namespace GarmeNo
{
    [ComVisible(false)]
    class SkinInfo
    {
        /// <summary>
        /// Shared instance read by drawing code such as PlayListView's focus painting; it stays
        /// null until CreateDefaultSkin.
        /// </summary>
        private static SkinInfo currentSkin;

        private String skinName;

        ImageList stateIL;
        Font headerFont;
        Color activeCaptionColor;
        Color  buttonTextColor;
        Color groupBoxForeColor;
        Color comboBoxForeColor;
        Color editBoxForeColor;

        Color comboBoxBackColor;
        Color editBoxBackColor;

        /// <summary>
        /// The playing-item colors start as red, while every other Color field starts as
        /// Color.Empty until its setter runs.
        /// </summary>
        Color playingItemBckg = Color.Red;
        Color playingItemTextColor = Color.Red;
        Font playingItemFont;
        Color listsTextColor;

        Color labelTextColor;
        Color playListBckg;
        Color grayTextColor;
        Color selItemBkgColor;
        Color windowColor;
        Color highLightColor;


        #region Tag Editor Data
        // Dialog Data
        string dialogImageFileName;
        /// <summary>
        /// These hold the nine pieces made by SplitDialogBitmap: four corners, top and bottom
        /// edges, left and right edges, and the middle. They stay null until a split succeeds and
        /// are cleared again by the DialogSkin setter.
        /// </summary>
        Bitmap dialogLeftCorner;
        Bitmap dialogRightCorner;
        Bitmap dialogHeader;
        Bitmap dialogHeaderLeftAngle;
        Bitmap dialogHeaderRightAngle;
        Bitmap dialogBackground;
        Bitmap dialogHorizontalBorder;
        /// <summary>
        /// A whole-image alternative to the nine pieces. Only the DialogSkin setter assigns it, and
        /// SplitDialogBitmap leaves it alone.
        /// </summary>
        Bitmap dialogSkin;
        Bitmap dialogVerticalLBorder;
        Bitmap dialogVerticalRBorder;
        /// <summary>
        /// Frame sizes in pixels, measured in from each edge of the dialog image. SplitDialogBitmap
        /// reads them as its cut lines at the moment it runs, so changing them later does not recut
        /// existing pieces.
        /// </summary>
        int tE_LeftWidth;
        int tE_RightWidth;
        int tE_TopHeight;
        int tE_BottomHeight;
        /// <summary>
        /// Caption height and font are only stored; the split does not read them.
        /// </summary>
        int tE_CaptionHeight;
        Font tE_CaptionFont;
        #endregion

        /// <summary>
        /// Each call builds a fresh instance with just the name set, so every color, font and
        /// bitmap falls back to its field default. Code still holding the previous CurrentSkin
        /// keeps the old object.
        /// </summary>
        public static void CreateDefaultSkin(String skinName)
        {
            currentSkin = new SkinInfo(skinName);
        }
        /// <summary>
        /// Returns null before CreateDefaultSkin has run.
        /// </summary>
        internal static  SkinInfo CurrentSkin{ 

            get { return SkinInfo.currentSkin; }
        }
        
       

        private SkinInfo() { }
        public SkinInfo(String skinName)
        {
            this.skinName = skinName;
        }
        #region Proprieta' pubbliche
        public String SkinName
        {
            get { return this.skinName; }
        }
        public ImageList StateIL
        {
            get {return this.stateIL;}
            set { this.stateIL = value; }
        }
        public Color ActiveCaptionColor
        {
            get { return this.activeCaptionColor; }
            set { this.activeCaptionColor = value; }
        }

        public Color ButtonTextColor
        {
            get { return this.buttonTextColor; }
            set { this.buttonTextColor = value; }
        }

        public Font HeaderFont
        {
            get { return this.headerFont; }
            set { this.headerFont = value; }
        }

        public Color GroupBoxForeColor
        {
            get { return this.groupBoxForeColor; }
            set { this.groupBoxForeColor = value; }
        }
        public Color ComboBoxForeColor
        {
            get { return this.comboBoxForeColor; }
            set { this.comboBoxForeColor = value; }
        }
        public Color EditBoxForeColor
        {
            get { return this.editBoxForeColor; }
            set { this.editBoxForeColor = value; }
        }
        public Color ComboBoxBackColor
        {
            get { return this.comboBoxBackColor; }
            set { this.comboBoxBackColor = value; }
        }
        public Color EditBoxBackColor
        {
            get { return this.editBoxBackColor; }
            set { this.editBoxBackColor = value; }
        }
        public Color PlayingItemBckg
        {
            get { return this.playingItemBckg; }
            set { this.playingItemBckg = value; }
        }
        public Color PlayingItemTextColor
        {
            get { return this.playingItemTextColor; }
            set { this.playingItemTextColor = value; }
        }
        public Font PlayingItemFont
        {
            get { return this.playingItemFont; }
            set { this.playingItemFont = value; }
        }
        public Color ListsTextColor
        {
            get { return this.listsTextColor; }
            set { this.listsTextColor = value; }
        }
        public Color LabelTextColor
        {
            get { return this.labelTextColor; }
            set { this.labelTextColor = value; }
        }
        public Color PlayListBckg
        {
            get { return this.playListBckg; }
            set { this.playListBckg = value; }
        }

        /// <summary>
        /// PlayListView fills focused rows and subitems with this color.
        /// </summary>
        public Color GrayTextColor
        {
            get { return this.grayTextColor; }
            set { this.grayTextColor = value; }
        }

        public Color SelItemBkgColor
        {
            get { return this.selItemBkgColor; }
            set { this.selItemBkgColor = value; }
        }

        public Color WindowColor
        {
            get { return this.windowColor; }
            set { this.windowColor = value; }
        }

        /// <summary>
        /// Reads and writes the highLightColor field.
        /// </summary>
        public Color BtnHighLightColor
        {
            get { return this.highLightColor; }
            set { this.highLightColor = value; }
        }
        #endregion



        #region TAG_Editor Skin
        /// <summary>
        /// Metodo che taglia il bitmap del dialog nelle sue nove parti
        /// </summary>
        public void SplitDialogBitmap()
        {
             // With no file name set it returns without touching the pieces, so earlier pieces
             // survive. A missing or unreadable file makes the Bitmap constructor throw.
             if (this.dialogImageFileName == null ||
                 this.dialogImageFileName == String.Empty)
                 return;
            // Each piece is a separate 32-bit ARGB Clone of a rectangle, so disposing the original
            // at the end of this block leaves the pieces usable. If one Clone throws, the pieces
            // assigned before it already hold new bitmaps and the rest keep their old ones.
            using (Bitmap original = new Bitmap(this.dialogImageFileName))
            {
                int w = original.Width;
                int h = original.Height;
                // Take a 200 by 150 image with left 10, right 12, top 30 and bottom 8. It gives
                // header corners (0,0,10,30) and (188,0,12,30), header (10,0,178,30), side borders
                // (0,30,10,112) and (188,30,12,112), bottom edge (10,142,178,8), bottom corners
                // (0,142,10,8) and (188,142,12,8), and background (10,30,178,112). Left plus right
                // must stay below the width, and top plus bottom below the height. Otherwise a
                // rectangle is empty or reaches outside the image, and Clone throws.
                this.dialogHeaderLeftAngle  = original.Clone(new Rectangle(0     ,0       ,this.tE_LeftWidth,this.tE_TopHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this.dialogHeaderRightAngle = original.Clone(new Rectangle(w-this.tE_RightWidth,0       ,this.tE_RightWidth,this.tE_TopHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this.dialogHeader           = original.Clone(new Rectangle(this.tE_LeftWidth ,0       ,w - this.tE_RightWidth - this.tE_LeftWidth, this.tE_TopHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                this.dialogVerticalLBorder  = original.Clone(new Rectangle(0                 , this.tE_TopHeight, this.tE_LeftWidth , h - this.tE_TopHeight - this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this.dialogHorizontalBorder = original.Clone(new Rectangle(this.tE_LeftWidth , h - this.tE_BottomHeight, w - this.tE_LeftWidth- this.tE_RightWidth, this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb); 
                this.dialogVerticalRBorder  = original.Clone(new Rectangle(w-this.tE_RightWidth, this.tE_TopHeight, this.tE_RightWidth , h - this.tE_TopHeight - this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            
                this.dialogLeftCorner       = original.Clone(new Rectangle(0                 , h - this.tE_BottomHeight, this.tE_LeftWidth, this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                this.dialogRightCorner      = original.Clone(new Rectangle(w - this.tE_RightWidth, h - this.tE_BottomHeight, this.tE_RightWidth, this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                this.dialogBackground = original.Clone(new Rectangle(this.tE_LeftWidth, this.tE_TopHeight,
                                                                     w  - this.tE_RightWidth - this.tE_LeftWidth, h - this.tE_TopHeight - this.tE_BottomHeight),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }


        }
        public string DialogImageFileName
        {
            get
            { return this.dialogImageFileName; }
            set
            { this.dialogImageFileName = value; }
        }
        public Bitmap DialogLeftCorner 
        {
            get 
            { return this.dialogLeftCorner; }
            set 
            { this.dialogLeftCorner = value; }
        }
        public Bitmap DialogRightCorner
        {
            get
            { return this.dialogRightCorner; }
            set
            { this.dialogRightCorner = value; }
        }
        public Bitmap DialogHeader
        {
            get 
            { return this.dialogHeader; }
            set 
            { this.dialogHeader = value; }
        }
        public Bitmap DialogHeaderLeftAngle
        {
            get
            { return this.dialogHeaderLeftAngle; }
            set
            { this.dialogHeaderLeftAngle = value; }
        }
        public Bitmap DialogHeaderRightAngle
        {
            get
            { return this.dialogHeaderRightAngle; }
            set
            { this.dialogHeaderRightAngle = value; }
        }
        public Bitmap DialogBackground
        {
            get 
            { return this.dialogBackground; }
            set 
            { this.dialogBackground = value; }
        }
        public Bitmap DialogHorizontalBorder
        {
            get 
            { return this.dialogHorizontalBorder; }
            set 
            { this.dialogHorizontalBorder = value; }
        }
        /// <summary>
        /// A non-null value sets all nine pieces to null before storing the image. A null value is
        /// ignored, leaving both the pieces and the previous image in place.
        /// </summary>
        public Bitmap DialogSkin
        {
            get
            { return dialogSkin; }
            set
            {
                if (value != null)
                {
                    dialogLeftCorner = dialogHeader = dialogHeaderLeftAngle = dialogHeaderRightAngle
                        = dialogHorizontalBorder = dialogLeftCorner = dialogRightCorner = dialogVerticalLBorder
                            = dialogVerticalRBorder = dialogBackground = null; 
                    dialogSkin = value;
                }
            }
        }
        public Bitmap DialogVerticalLBorder
        {
            get 
            { return this.dialogVerticalLBorder; }
            set 
            { this.dialogVerticalLBorder = value; }
        }
        public Bitmap DialogVerticalRBorder
        {
            get 
            { return this.dialogVerticalRBorder; }
            set 
            { this.dialogVerticalRBorder = value; }
        }
        public int TELeftWidth
        {
            get { return this.tE_LeftWidth; }
            set { this.tE_LeftWidth = value; }
        }
        public int TERightWidth
        {
            get { return this.tE_RightWidth; }
            set { this.tE_RightWidth = value; }
        }
        public int TETopHeight
        {
            get { return this.tE_TopHeight; }
            set { this.tE_TopHeight = value; }
        }
        public int TEBottomHeight
        {
            get { return this.tE_BottomHeight; }
            set { this.tE_BottomHeight = value; }
        }
        public int TECaptionHeight
        {
            get { return this.tE_CaptionHeight; }
            set { this.tE_CaptionHeight = value; }
        }
        public Font TECaptionFont
        {
            get { return this.tE_CaptionFont; }
            set { this.tE_CaptionFont = value; }
        }

        #endregion
    }
}
