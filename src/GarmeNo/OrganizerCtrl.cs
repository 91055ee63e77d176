/*
 * Runs a COM-visible music organizer panel: a library tree of catalog groups and user playlists
 * beside a virtual-mode list whose rows come from SC, or from tempStorage while filtering.
 * Selecting a node clears the filter and may call SwitchPL, after which RefreshList resets the
 * list size and the row cache that the virtual item handlers read. File additions and drops run
 * one SC job at a time on new threads through QueueUserWork, and SC's events return to the UI
 * thread with Invoke. The host picks tracks with PlayNextTrack or PlayPreviousTrack, then calls
 * Mark and GetCurrentTrack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

using StorageClasses;
using MediaImport;



namespace GarmeNo
{

    /// <summary>
    /// COM clients create the control by this fixed Guid and ProgId; ClassInterfaceType.None
    /// generates no class interface, so COM calls go through the interfaces the class implements,
    /// here IMethods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0586FB5D-746B-4d5c-BCA6-4094839D6528")]
    [ProgId("AV Music Organizer")]
    [ComVisible(true)]
    public class OrganizerCtrl : UserControl, IMethods
    {

        #region Fields
        /// <summary>
        /// Every playlist, catalog and database operation in this control is a call on SC; its
        /// event handlers are attached at the end of AdditionalInitialization, after the first
        /// lists are built from the data SC.Deserialize loaded in the constructor.
        /// </summary>
        private StorageController SC = new StorageController();

        /// <summary>
        /// Skin file path last set through XmlSkinPath; ApplySkin reads it and returns without any
        /// change when no file exists at that path.
        /// </summary>
        private string xmlSkinPath = "";

        /// <summary>
        /// Mirrors the library toolbar button and its saved setting; ShowPanels combines it with
        /// showInfo to decide which panels collapse.
        /// </summary>
        private bool showLib = false;
        /// <summary>
        /// Mirrors the info-panel toolbar button; together with showLib it decides which split
        /// panels ShowPanels collapses.
        /// </summary>
        private bool showInfo = false;
        /// <summary>
        /// When true, every row index in the view refers to tempStorage instead of SC's current
        /// playlist; GetItem, GetItemAF, GetItemInfo, SwapItems, PlayListRows and the status totals
        /// all branch on it. The FilterEnabled property also switches the sort manager, while
        /// searchRequestTB_ModifiedChanged writes the field alone.
        /// </summary>
        private bool filterEnabled = false;
        /// <summary>
        /// True while an SC job runs, from QueueUserWork or the queued event until DoAction
        /// receives false. While set, QueueUserWork starts nothing, SwitchPL returns early, drops
        /// are refused, and RefreshList and QuickRefresh leave the list size for SC's size event to
        /// set.
        /// </summary>
        private bool actionIsStarted = false;
        /// <summary>
        /// Case-insensitive pattern built by ApplyFilter from the filter box text; reset to null on
        /// every text change.
        /// </summary>
        private Regex filter = null;

        /// <summary>
        /// Clone of the playing row taken before it was recolored; it is non-null while a row is
        /// marked, and UnMarkPlayingItem restores the row's ForeColor from it.
        /// </summary>
        private ListViewItem originalView = null;
        /// <summary>
        /// Set by the host through SetPlayingOrder; selects the shuffle branch of PlayNextTrack and
        /// PlayPreviousTrack.
        /// </summary>
        private bool isShuffle = false;
        /// <summary>
        /// Set through SetRepeatMode; when the sequential order runs past either end of the list it
        /// wraps to the other end instead of stopping.
        /// </summary>
        private bool isRepeat = false;

        /// <summary>
        /// Row indices picked in shuffle mode, oldest first, so PlayPreviousTrack can step back
        /// through them; cleared by every SwitchPL call because the indices belong to one playlist.
        /// </summary>
        private List<int> shuffleHistory = new List<int>();

        /// <summary>
        /// The ListViewItem recolored by MarkPlayingItem; in filter mode it is a tempStorage entry,
        /// which ApplyFilter took from SC.LVCollection.
        /// </summary>
        private ListViewItem nowPlayingItem = null;
        /// <summary>
        /// Position of the current pick in shuffleHistory; PlayNextTrack moves it forward and
        /// PlayPreviousTrack moves it back, stopping at 0.
        /// </summary>
        private int shufflePos = 0;
        /// <summary>
        /// Row the next playback request uses: GetCurrentTrack, GetActiveTrackCaption and Mark read
        /// it, and -1 means no row. Selection changes, double-clicks, the play menu item and the
        /// next and previous methods write it.
        /// </summary>
        private int toPlayItemIdx = 0;
        /// <summary>
        /// Row marked as playing, or -1; sequential next and previous step from it, and the tag
        /// editor refuses this row.
        /// </summary>
        private int nowPlayingTrackIdx = -1;
        /// <summary>
        /// Focused row from the last selection change, or the row SC reports as selected after a
        /// switch; it is the starting row when nothing plays and is reselected by RefreshList and
        /// QuickRefresh.
        /// </summary>
        private int activeItemIdx = -1;

        /// <summary>
        /// Window handle given by the host through SetWnd; PlayTrack passes it to
        /// InteropHelper.PlayTrack.
        /// </summary>
        private IntPtr dlgwnd = IntPtr.Zero;
        /// <summary>
        /// Handle stored by SetParent.
        /// </summary>
        private IntPtr parentwnd = IntPtr.Zero;

        /// <summary>
        /// Rows matching the filter, in playlist order, or null when no filter is set. ApplyFilter
        /// fills it with the ListViewItem objects of SC.LVCollection, so selection, color and
        /// tooltip changes on an entry also show on that row once the filter is cleared.
        /// </summary>
        private List<ListViewItem> tempStorage = null;
        /// <summary>
        /// Number of entries in tempStorage; GetPlayListIndexCount returns it while filtering.
        /// </summary>
        private int tempListLength = 0;

        #region Cache part

            /// <summary>
            /// Rows fetched for the range of the last CacheVirtualItems call. Setting it to null
            /// through ClearCache sends RetrieveVirtualItem back to GetItem, which has to happen
            /// whenever rows change order, count or source, or the view keeps showing the items
            /// held before.
            /// </summary>
            private ListViewItem[] m_cache;
            /// <summary>
            /// List index of m_cache[0]; a request for index i reads m_cache[i - m_firstItem].
            /// </summary>
            private int m_firstItem;
            /// <summary>
            /// While false, CacheVirtualItems keeps the old cache; a left mouse-up on the list sets
            /// it back to true.
            /// </summary>
            private bool cacheEnabled = true;

        #endregion

        #region Misc

            /// <summary>
            /// Set together with firstItemIdx at each left mouse-down on a row.
            /// </summary>
            private int prevItemIdx = 0;
            /// <summary>
            /// Row where the last left mouse-down landed; SelectItemsRange skips this row so it
            /// keeps its state.
            /// </summary>
            private int firstItemIdx = 0;
            /// <summary>
            /// True when the last left mouse-down hit an already selected row; the following
            /// mouse-up then deselects every row but the focused one.
            /// </summary>
            private bool selClicked = false;

            /// <summary>
            /// Set by every change to playlists or the database; MakeCatalogXML skips exporting
            /// while it is false and both export files exist, and clears it after a full export. It
            /// starts true so that check does not skip the first export.
            /// </summary>
            private bool isLibraryChanged = true;

        #endregion

        #region Drag-and-drop

            /// <summary>
            /// Whether the dragged data carries a file-drop list, as found by the last DragEnter on
            /// the tree or the list; the tree's DragOver allows a copy only when it is true.
            /// </summary>
            private bool allowedDataTypeIsDragging = false;

            /// <summary>
            /// First selected row of the move session started by BeginDrag, or -1 when none runs. A
            /// left mouse-up on the list ends the session; while one runs the list's DragOver
            /// offers a move and its DragDrop ignores drops.
            /// </summary>
            private int firstDragItemIdx = -1;
            /// <summary>
            /// Indices of the rows being moved, ascending as BeginDrag copied them; each move
            /// rewrites an entry to the row's new index, so repeated clicks keep moving the same
            /// tracks.
            /// </summary>
            private int[] dragCollection;

        #endregion

        #endregion

        #region Properties

            /// <summary>
            /// The setter tells the sort manager first, handing it the current tempStorage when
            /// enabling, and only then stores the flag; the getter returns the field.
            /// </summary>
            private bool FilterEnabled
            {
                get
                {
                    return this.filterEnabled;
                }
                set
                {
                    if (value)
                        this.playListView.SortMgr.EnableFilterMode(this.tempStorage);
                    else
                        this.playListView.SortMgr.DisableFilterMode();

                    this.filterEnabled = value;
                }
            }

        #endregion

        #region Constructor and Dispose

            /// <summary>
            /// Builds the controls, loads the language dictionary, restores SC from its saved data,
            /// then fills and wires everything in AdditionalInitialization. The order matters:
            /// ApplyLanguage needs the dictionary, and the first refreshes read from SC. Any
            /// exception is shown in a native message box and leaves the control partly set up.
            /// </summary>
            public OrganizerCtrl()
            {
                try
                {

                    // Visual styles are switched on before InitializeComponent creates the
                    // controls that use them.
                    Application.EnableVisualStyles();

                    InitializeComponent();

                    LanguageSettings.InitializeDictionary();

                    SC.Deserialize();

                    AdditionalInitialization();

                    // Selects the Default user playlist again once every list is loaded, so it is
                    // the node shown as selected.
                    this.libraryTreeView.SelectedNode = this.libraryTreeView.Nodes["My Playlists"].Nodes["Default"];

                }
                catch (Exception e)
                {
                    InteropHelper.NativeMB(e.Message, 0, "Form constructor", this.Handle);
                }
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
                protected override void Dispose(bool disposing)
                {
                    // components holds the context menus created with it in InitializeComponent,
                    // so disposing it disposes them.
                    if (disposing && (components != null))
                        components.Dispose();

                    base.Dispose(disposing);
                }

        #endregion

        #region Methods

            #region Initialization

                /// <summary>
                /// Replaces designer texts, tooltips and node captions with strings from
                /// LanguageSettings. Only Text and ToolTipText change; node Name keys such as "All
                /// Music" stay as InitializeComponent set them, so the Nodes[...] lookups elsewhere
                /// keep working in any language.
                /// </summary>
                private void ApplyLanguage()
                {
                    try
                    {
                        // Without a loaded dictionary the English designer texts stay.
                        if (!LanguageSettings.DictLoaded) return;

                        // playlist view

                        playListView.ApplyLanguage();

                        // library tree view

                        refreshToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_REFRESH);
                        reloadToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RELOAD);
                        removeDeadEntriesToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_REMDEDENT);
                        addFilesToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDFLS);
                        addFoldersToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDDIR);
                        addFolderToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDDIR);
                        createNewToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CRNPLCAP);
                        openPlaylistToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_OPPL);
                        deletePlayListToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RMPLCAP);
                        renamePlaylistToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RNMPL);
                        saveAsToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_SAVEPLAS);

                        createNewPlaylistToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CRNPL);

                        addFilesToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDFLS);

                        createNewPlayListToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CRNPLCAP);
                        deletePlayListToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RMPLCAP);

                        // toolbar

                        showLibraryBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_SHHLIB);
                        showFileInfoBtn.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_SHHINFO);

                        createNewPlBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CRNPL);
                        addTracksToPlBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDFLSTOPL);
                        removeCurPlBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RMCURPL);
                        openPlBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_OPENPL);
                        moveUpBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MOVESLTRUP);
                        moveDownBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MOVESLTRDW);
                        cleanDbBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CLTRDB);
                        removeItemsBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RMNEXTIT);
                        filterLabel.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRFILTER);
                        searchRequestTB.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_PLHEREFLTTEXT);

                        // other context menus

                        addItemsToNewPlaylistToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDITTONPL);
                        addItemsIntoExistingPlaylistToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ADDITITOPL);                        
                        editFileTagToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_EDFLTAG);
                        playTrackToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_PLTRACK);
                        findObjectToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_FNDTRGCAP);
                        refreshListToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_REFRLST);
                        cropToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CROPCAP);
                        clearListToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CLEARLSTCAP);
                        removeToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RAMOCECAP);
                        deleteToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_EMPCATDATACAP);
                        toolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRRATING);
                        rateToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CURRATE1);
                        currentRate1ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CURRATEN1);
                        setToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE5);
                        rate4ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE4);
                        rate3ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE3);
                        rate2ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE2);
                        rate1ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE1);
                        rate0ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATE0);
                        rate1ToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATEM1);
                        rate2ToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATEM2);
                        rate3ToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATEM3);
                        rate4ToolStripMenuItem1.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATEM4);
                        rate5ToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_RATEM5);
                        massTaggerToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MASSTAG);
                        massRemoverToolStripMenuItem.Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MASRM);

                        // save dialog

                        savePlFIleDlg.Filter = LanguageSettings.GetLangString(StringIDs.IDS_AVO_OPENPLFILTER);

                        // status bar
                        statusPB.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_PRPROG);                        
                        sizeLabel.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_TOTALSIZE);
                        

                        // library
                        libraryTreeView.Nodes["All Music"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_ALLMSC);
                        // Group and root nodes are found by their Name key, which this method
                        // leaves unchanged.
                        libraryTreeView.Nodes["All Music"].Nodes["By Artist"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_BYART);
                        libraryTreeView.Nodes["All Music"].Nodes["By Genre"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_BYGENR);
                        libraryTreeView.Nodes["All Music"].Nodes["By Year"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_BYYEAR);
                        libraryTreeView.Nodes["My Playlists"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MYPLS);
                        // Only the caption changes here; libraryTreeView_AfterSelect passes a
                        // node's Text to SwitchPL, so this caption is the name used when the
                        // Default node is selected.
                        libraryTreeView.Nodes["My Playlists"].Nodes["Default"].Text = LanguageSettings.GetLangString("Default", StringIDs.IDS_AVO_DEFAULT);

                        
                        showLibraryBTN.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_SHHLIB);
                        showFileInfoBtn.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_SHHINFO);

                       
                        openFileDlg.Title = LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_CHFADD);

                        // status bar

                        trackNumLabel.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_NUMOFTR);
                        totalPLTimeLabel.ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_TOTALT);
                       

                        // library

                        libraryTreeView.Nodes["All Music"].Nodes["By Album"].Text = LanguageSettings.GetLangString(StringIDs.IDS_AVO_BYALB);
                        libraryTreeView.Nodes["My Playlists"].Nodes["Default"].ToolTipText = LanguageSettings.GetLangString(StringIDs.IDS_AVO_DEFPL);

                    }
                    catch (Exception ee)
                    {
                        // Any failure, such as a missing node key, is reported in a managed
                        // message box, and the strings set before it stay.
                        MessageBox.Show(ee.Message);                        
                    }
                }

                // initial method

                private void AdditionalInitialization()
                {
                    // Translation runs first so the texts are final before panels are shown and
                    // lists are filled.
                    ApplyLanguage();

                    // misc

                    showLib = Properties.Settings.Default.showLibBtnChecked;
                    // Panel visibility is restored from the saved user settings and copied to the
                    // toggle buttons, whose CheckedChanged handlers write the same values back.
                    showInfo = Properties.Settings.Default.showInfoBtnChecked;

                    this.showLibraryBTN.Checked = showLib;
                    this.showFileInfoBtn.Checked = showInfo;

                    // Selecting Default raises libraryTreeView_AfterSelect, which switches SC to
                    // that playlist when its text differs from SC's current playlist name.
                    this.libraryTreeView.SelectedNode = this.libraryTreeView.Nodes["My Playlists"].Nodes["Default"];

                    ShowPanels();

                    // Mono sizes a toolbar text box by its text, which leaves the empty filter box
                    // 0 pixels wide.
                    this.searchRequestTB.TextBox.MinimumSize = this.searchRequestTB.Size;

                    // The sort manager receives SC before any list is built.
                    this.playListView.SortMgr.SetStorage(this.SC);

                    // The list, the catalog groups under All Music and the user playlist nodes are
                    // all built from the data SC.Deserialize loaded.
                    this.RefreshList();
                    this.RefreshCatalog();
                    this.RefreshUserPLs();

                    // A refresh request from the sort manager rebuilds the whole list through
                    // RefreshList.
                    this.playListView.SortMgr.RefreshNow += new EditActions(SortMgr_RefreshNow);


                    // Settings and SC's data are saved when the application exits; SaveSettings
                    // runs the same handler for the host.
                    Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

                    // SC may raise these events from job threads, so each handler hands UI work to
                    // the control's thread with Invoke.
                    this.SC.WorkIsDone += new EditActions(SC_WorkIsDone);
                    this.SC.WorkIsQueued += new EditActions(SC_WorkIsQueued);
                    this.SC.ProgressChanged += new ProgressChangedAction(SC_ProgressChanged);

                    this.SC.ListSizeChanged += new ChangePLVirtualSizeAction(SC_ListSizeChanged);
                }

                // set up visual styles

                private void ApplySkin()
                {
                    // Without a file at xmlSkinPath nothing changes, not even the default skin.
                    if (!File.Exists(this.xmlSkinPath)) return;

                    // Image Source attributes inside the module are resolved relative to the skin
                    // file's folder.
                    string xmlSkinDir = Path.GetDirectoryName(this.xmlSkinPath);

                    // A default skin named after the file is created first; each recognized
                    // element below then overwrites fields of SkinInfo.CurrentSkin, so fields the
                    // file omits keep their defaults.
                    SkinInfo.CreateDefaultSkin(Path.GetFileNameWithoutExtension(this.xmlSkinPath));

                    XmlReader SkinReader;

                    try
                    {
                        // DTDs are parsed, but with no XmlResolver external DTDs and entities are
                        // not fetched; the file is not validated.
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Parse;
                        settings.XmlResolver = null;
                        settings.ValidationType = ValidationType.None;

                        SkinReader = XmlReader.Create(this.xmlSkinPath, settings);
                    }
                    catch
                    {
                        // A file the reader cannot open leaves the default skin in place and skips
                        // SplitDialogBitmap.
                        return;
                    }

                    
                    // Read before the first Read call, while the reader is still on no node; the
                    // loop below stops on an end element with this name or when Read reaches the
                    // end of the file.
                    string mainNodeName = SkinReader.Name;

                    // Each element is matched by name, and the attributes a case needs are read
                    // from the reader's current element.
                    while(SkinReader.Read())
                    {
                        if (SkinReader.NodeType == XmlNodeType.Element)
                        {
                            // Set only by a MODULE element whose Name attribute matches this
                            // control; it opens the inner loop below.
                            bool parseModule = false;

                            switch(SkinReader.Name)
                            {
                                #region AV Settings

                                    case "MODULE": parseModule = (SkinReader.HasAttributes) && ("AV Music Organizer" == SkinReader.GetAttribute("Name"));
                                                   break;

                                #endregion

                                #region Dialog Part

                                    // Four int.Parse calls: a missing or non-numeric attribute
                                    // throws, the exception is swallowed, fields parsed before it
                                    // keep their new values, and DialogSkin is cleared only when
                                    // all four succeed.
                                    case "SWScaleDialog":   try
                                                            {
                                                                SkinInfo.CurrentSkin.TELeftWidth = int.Parse(this.ReadAttribute("LeftWidth", SkinReader));
                                                                SkinInfo.CurrentSkin.TERightWidth = int.Parse(this.ReadAttribute("RightWidth", SkinReader));
                                                                SkinInfo.CurrentSkin.TETopHeight = int.Parse(this.ReadAttribute("TopHeight", SkinReader));
                                                                SkinInfo.CurrentSkin.TEBottomHeight = int.Parse(this.ReadAttribute("BottomHeight", SkinReader));

                                                                SkinInfo.CurrentSkin.DialogSkin = null;
                                                            }
                                                            catch
                                                            {

                                                            }

                                                            break;

                                #endregion

                                #region Buttons Part

                                    // Colors are "r;g;b" strings decoded by ParseColorString; a
                                    // missing attribute gives white, while a malformed one throws
                                    // out of ApplySkin because only the dialog case is guarded.
                                    case "SWGroupBox":      SkinInfo.CurrentSkin.GroupBoxForeColor = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            break;

                                    // SWScaleButton and SWButton both set ButtonTextColor, so
                                    // whichever element comes later in the file wins.
                                    case "SWScaleButton":   SkinInfo.CurrentSkin.ButtonTextColor = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            break;

                                #endregion

                                #region Drop Down Part

                                    case "SWButton":        SkinInfo.CurrentSkin.ButtonTextColor = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            break;

                                    case "SWComboBox":      SkinInfo.CurrentSkin.ComboBoxForeColor = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            SkinInfo.CurrentSkin.ComboBoxBackColor  = ParseColorString(this.ReadAttribute("BkColor", SkinReader));
                                                            break;
                                    case "SWEditBox":       SkinInfo.CurrentSkin.EditBoxForeColor = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            SkinInfo.CurrentSkin.EditBoxBackColor  = ParseColorString(this.ReadAttribute("BkColor", SkinReader));
                                                            // The filter box takes the edit box colors at once.
                                                            searchRequestTB.BackColor = SkinInfo.CurrentSkin.EditBoxBackColor;
                                                            searchRequestTB.ForeColor = SkinInfo.CurrentSkin.EditBoxForeColor;
                                                            break;
                                    // The LogFont attribute string is turned into a LOGFONT and
                                    // then a Font, stored as HeaderFont.
                                    case "SWHeaderCtrl":    LOGFONT headerFont = new LOGFONT(this.ReadAttribute("LogFont", SkinReader));
                                                            SkinInfo.CurrentSkin.HeaderFont  = Font.FromLogFont(headerFont);
                                                            break;
                                    case "SWStatic":    SkinInfo.CurrentSkin.LabelTextColor  = ParseColorString(this.ReadAttribute("TextColor", SkinReader));
                                                            break;

                                #endregion

                                #region Colors

                                    // The colors table sets six shared colors and then applies
                                    // them to this control's menus, panels, tree, info box, status
                                    // labels and list inside one suspended layout pass.
                                    case "COLORS_TABLE":    SkinInfo.CurrentSkin.ListsTextColor = this.ParseColorString(this.ReadAttribute("COLOR_WINDOWTEXT", SkinReader));
                                                            SkinInfo.CurrentSkin.GrayTextColor = this.ParseColorString(this.ReadAttribute("COLOR_GRAYTEXT", SkinReader));
                                                            SkinInfo.CurrentSkin.SelItemBkgColor = this.ParseColorString(this.ReadAttribute("COLOR_BACKGROUND", SkinReader));
                                                            SkinInfo.CurrentSkin.WindowColor = this.ParseColorString(this.ReadAttribute("COLOR_WINDOW", SkinReader));
                                                            SkinInfo.CurrentSkin.BtnHighLightColor = this.ParseColorString(this.ReadAttribute("COLOR_BTNHIGHLIGHT", SkinReader));
                                                            SkinInfo.CurrentSkin.ActiveCaptionColor = this.ParseColorString(this.ReadAttribute("COLOR_ACTIVECAPTION", SkinReader));

                                                            this.SuspendLayout();

                                                            // Every context menu gets the list text color as
                                                            // foreground and the selected-item background color
                                                            // as its background.
                                                            this.myPlsCMS.ForeColor =
                                                            this.playListCMS.ForeColor =
                                                            this.uplCMS.ForeColor =
                                                            this.playListItemCMS.ForeColor =
                                                            this.dataBaseLibCMS.ForeColor =
                                                            this.plListCMS.ForeColor = SkinInfo.CurrentSkin.ListsTextColor;

                                                            this.myPlsCMS.BackColor =
                                                            this.playListCMS.BackColor =
                                                            this.uplCMS.BackColor =
                                                            this.playListItemCMS.BackColor =
                                                            this.dataBaseLibCMS.BackColor =
                                                            this.plListCMS.BackColor = SkinInfo.CurrentSkin.SelItemBkgColor;

                                                            gripToolStrip.BackColor = SkinInfo.CurrentSkin.BtnHighLightColor;
                                                            libSplitContainer.BackColor =
                                                            mainSplitContainer.BackColor = SkinInfo.CurrentSkin.BtnHighLightColor;
                                                            statusPanel.BackColor = SkinInfo.CurrentSkin.BtnHighLightColor;

                                                            fileInfoRTB.ForeColor = 
                                                            libraryTreeView.ForeColor =
                                                            this.filterLabel.ForeColor = SkinInfo.CurrentSkin.ListsTextColor;

                                                            sizeLabel.ForeColor =
                                                            totalPLTimeLabel.ForeColor =
                                                            trackNumLabel.ForeColor = SkinInfo.CurrentSkin.ListsTextColor;

                                                            this.playListView.ForeColor = SkinInfo.CurrentSkin.ListsTextColor;

                                                            this.gripToolStrip.BackColor = SkinInfo.CurrentSkin.BtnHighLightColor;
                                                            this.BackColor = 
                                                            this.playListView.BackColor =
                                                            this.fileInfoRTB.BackColor =
                                                            this.libraryTreeView.BackColor = SkinInfo.CurrentSkin.WindowColor;

                                                            this.playListItemCMS.ForeColor = SkinInfo.CurrentSkin.ListsTextColor;

                                                            this.ResumeLayout();

                                                            break;

                                #endregion

                                default:                    break;
                            };

                            // main skin parsing

                            while (parseModule && SkinReader.Read() && (SkinReader.Name != "MODULE"))
                            {
                                switch (SkinReader.GetAttribute("ID"))
                                {
                                    // The toolbar strip holds ten 24x24 icons side by side in
                                    // toolbar button order, so it must be at least 240 pixels
                                    // wide; on a narrower image Clone throws, the catch ends the
                                    // case, and buttons already set keep their new icons.
                                    case "Main_TB": string navPath = SkinReader.GetAttribute("Source");

                                                    if ((navPath == "") || !File.Exists(xmlSkinDir + Path.DirectorySeparatorChar + navPath)) break;

                                                    try
                                                    {
                                                        Bitmap tbBitmap = new Bitmap(xmlSkinDir + Path.DirectorySeparatorChar + navPath);

                                                        if (tbBitmap == null) break;

                                                        this.showLibraryBTN.Image       = tbBitmap.Clone(new Rectangle(  0, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.showFileInfoBtn.Image      = tbBitmap.Clone(new Rectangle( 24, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.createNewPlBTN.Image       = tbBitmap.Clone(new Rectangle( 48, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.addTracksToPlBTN.Image     = tbBitmap.Clone(new Rectangle( 72, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.removeCurPlBTN.Image       = tbBitmap.Clone(new Rectangle( 96, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.openPlBTN.Image            = tbBitmap.Clone(new Rectangle(120, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.moveUpBTN.Image            = tbBitmap.Clone(new Rectangle(144, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.moveDownBTN.Image          = tbBitmap.Clone(new Rectangle(168, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.cleanDbBTN.Image           = tbBitmap.Clone(new Rectangle(192, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                        this.removeItemsBTN.Image       = tbBitmap.Clone(new Rectangle(216, 0, 24, 24), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                                                    }
                                                    catch
                                                    {

                                                    }
                                                    break;                            
                                    
                                    // Only the full path of an existing dialog image is stored.
                                    case "Dialog":  navPath = SkinReader.GetAttribute("Source");

                                                    if ((navPath != "") && File.Exists(xmlSkinDir + Path.DirectorySeparatorChar + navPath))
                                                    {
                                                        SkinInfo.CurrentSkin.DialogImageFileName = xmlSkinDir + Path.DirectorySeparatorChar + navPath;
                                                    }
                                                    break;

                                    // The list strip is cut into eight 16x16 images at x = 0, 16,
                                    // ..., 112, so it must be at least 128 pixels wide; they
                                    // become the tree's state images.
                                    case "List":    navPath = SkinReader.GetAttribute("Source");

                                                    if ((navPath != string.Empty) && File.Exists(xmlSkinDir + Path.DirectorySeparatorChar + navPath))
                                                    {
                                                        try
                                                        {
                                                            Bitmap tbBitmap = new Bitmap(xmlSkinDir + Path.DirectorySeparatorChar + navPath);

                                                            if (tbBitmap == null) break;

                                                            SkinInfo.CurrentSkin.StateIL = new ImageList();
            
                                                            for (int i = 0; i < 128; i += 16)
                                                                SkinInfo.CurrentSkin.StateIL.Images.Add(tbBitmap.Clone(new Rectangle(i, 0, 16, 16), System.Drawing.Imaging.PixelFormat.Format32bppArgb));

                                                            // Root nodes get image 1 when expanded and 0 when
                                                            // collapsed, the same pair
                                                            // libraryTreeView_AfterExpand and AfterCollapse
                                                            // switch between; the four group nodes get fixed
                                                            // images.
                                                            this.libraryTreeView.StateImageList = SkinInfo.CurrentSkin.StateIL;

                                                            //root nodes
                                                            this.libraryTreeView.Nodes["All Music"].StateImageIndex = (this.libraryTreeView.Nodes["All Music"].IsExpanded) ? 1 : 0;
                                                            this.libraryTreeView.Nodes["My Playlists"].StateImageIndex = (this.libraryTreeView.Nodes["My Playlists"].IsExpanded) ? 1 : 0;

                                                            //leaf nodes
                                                            this.libraryTreeView.Nodes["All Music"].Nodes["By Album"].StateImageIndex  = 3;
                                                            this.libraryTreeView.Nodes["All Music"].Nodes["By Artist"].StateImageIndex = 6;
                                                            this.libraryTreeView.Nodes["All Music"].Nodes["By Genre"].StateImageIndex  = 4;
                                                            this.libraryTreeView.Nodes["All Music"].Nodes["By Year"].StateImageIndex   = 5;                                                   
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                    break;
                                }
                            }
                        }

                        // Besides this check, the loop ends when Read reaches the end of the file.
                        if ((SkinReader.NodeType == XmlNodeType.EndElement) && (SkinReader.Name == mainNodeName)) break;

                    }

                    SkinReader.Close();

                    // Runs only when the reader was created, after every element has been read.
                    SkinInfo.CurrentSkin.SplitDialogBitmap();
                }

                /// <summary>
                /// Turns "r;g;b" into a color: "255;128;0" gives R 255, G 128, B 0. Extra parts are
                /// ignored; fewer than three parts, non-numbers or values outside 0 to 255 throw to
                /// the caller.
                /// </summary>
                private Color ParseColorString(string rgb)
                {
                    // A missing attribute arrives as null and maps to white.
                    if (rgb == null) return Color.White;

                    string[] elements = rgb.Split(';');

                    return Color.FromArgb(int.Parse(elements[0]), int.Parse(elements[1]), int.Parse(elements[2]));
                }

                /// <summary>
                /// Returns String.Empty for an empty name, a null reader or an element without
                /// attributes, and null when the element has attributes but not this one, as
                /// XmlReader.GetAttribute does.
                /// </summary>
                private string ReadAttribute(string name, XmlReader reader)
                {
                    if (name.Equals(String.Empty) || reader == null) return String.Empty;

                    string res = string.Empty;

                    if (reader.HasAttributes)
                        res = reader.GetAttribute(name);
                    
                    return res;
                }

            #endregion
            
            #region Events

                // library

                private void libraryTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
                {
                    // Only root nodes switch state images; ApplySkin gives them the same 0 or 1 by
                    // their expanded state.
                    if (e.Node.Parent == null)
                        e.Node.StateImageIndex = 0;
                }

                private void libraryTreeView_AfterExpand(object sender, TreeViewEventArgs e)
                {
                    if (e.Node.Parent == null)
                        e.Node.StateImageIndex = 1;
                }

                // helpers

                private void ApplyFilter(string request)
                {
                    // 1 create regex

                    // A request that is no valid pattern, such as "e (1", is matched as plain text.
                    try
                    {
                        // The text is first tried as a pattern, matched case-insensitively, with
                        // '.' also matching newlines.
                        this.filter = new Regex(request, RegexOptions.Compiled
                                                        | RegexOptions.Singleline
                                                        | RegexOptions.IgnoreCase);
                    }
                    catch (ArgumentException)
                    {
                        this.filter = new Regex(Regex.Escape(request), RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    }

                    // 2 filter all items

                    this.tempListLength = 0;
                    // A fresh list each time, so every keystroke filters the whole playlist in
                    // SC.LVCollection rather than the previous result.
                    this.tempStorage = new List<ListViewItem>();

                    // The sort manager gets the new list before it is filled.
                    this.playListView.SortMgr.EnableFilterMode(this.tempStorage);

                    bool isFit = false;

                    // Walks every row of SC.LVCollection in order, so tempStorage keeps the
                    // playlist order.
                    for (int clmIdx, SC_Len = this.SC.LVCollection.Count, i = 0; i < SC_Len; i++)
                    {
                        ListViewItem current = this.SC.LVCollection[i];

                        // Only the first three columns are tested, and the first matching one
                        // decides; a row with fewer than three subitems makes the SubItems indexer
                        // throw.
                        for (clmIdx = 0; clmIdx < 3; clmIdx++)
                        {
                            ListViewItem.ListViewSubItem subItem = current.SubItems[clmIdx];

                            if (this.filter.IsMatch(subItem.Text))
                            {
                                // The matching column's text becomes the row's tooltip, and it
                                // stays on the shared item after the filter is cleared.
                                current.ToolTipText = subItem.Text;
                                isFit = true;
                                break;
                            }
                        }

                        if (isFit)
                        {
                            this.tempStorage.Add(current);
                            this.tempListLength = this.tempStorage.Count;
                            isFit = false;
                        }
                    }

                    // 3 refresh list

                    this.playListView.VirtualListSize = 0;
                    // With the size already at 0, the cache is cleared before the filtered count
                    // is set, so the view requests every row again instead of showing items cached
                    // for the old indices.
                    this.ClearCache();
                    this.playListView.VirtualListSize = this.tempListLength;

                    this.playListView.Refresh();
                }

                /// <summary>
                /// Size and cache are reset before SC.ClearCurrentPL, so the view does not ask for
                /// rows of the emptied playlist.
                /// </summary>
                private void EraseCurrentPL()
                {
                    this.playListView.VirtualListSize = 0;
                    this.ClearCache();
                    this.SC.ClearCurrentPL();

                    this.isLibraryChanged = true;
                }

                /// <summary>
                /// Fills the status bar with track count, size and total time, from SC.GetDispInfo
                /// normally or by summing the tempStorage tags in filter mode; with no selected row
                /// it also clears the info box.
                /// </summary>
                private void CalculatePLInfo()
                {
                    if (this.playListView.SelectedIndices.Count == 0)
                        this.ShowFileInfo(null);

                    if (!this.filterEnabled)
                    {
                        DispInfo plInfo = this.SC.GetDispInfo();

                        this.trackNumLabel.Text = this.SC.GetPlayListIndexCount().ToString() + LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRKS);

                        // Bytes divided by 1 000 000 in integer math: 2 500 000 bytes show as "2
                        // MB".
                        this.sizeLabel.Text = (plInfo.size / 1000000).ToString() + " MB";

                        long hours, mins, secs;

                        // The length is treated as seconds: 3725 gives secs 5, mins 62 and hours
                        // 1; the modulo below turns mins into 2, so the label reads "1:02:05".
                        // Hours are not padded and may exceed 24.
                        secs = plInfo.length % 60;
                        mins = plInfo.length / 60;
                        hours = plInfo.length / 3600;

                        mins %= 60;

                        // Adding the char '0' to a string concatenates, so 5 becomes "05".
                        string secs_s = (secs < 10) ? '0' + secs.ToString() : secs.ToString();
                        string mins_s = (mins < 10) ? '0' + mins.ToString() : mins.ToString();

                        this.totalPLTimeLabel.Text = string.Format("{0}:{1}:{2}", hours, mins_s, secs_s);
                    }
                    else
                    {
                        DispInfo plInfo = new DispInfo();

                        // Each row's Tag must hold an AudioFile; the summed length and size cover
                        // only the filtered rows.
                        foreach (ListViewItem item in this.tempStorage)
                        {
                            plInfo.length += ((AudioFile)item.Tag).FileTag.Length;
                            plInfo.size += ((AudioFile)item.Tag).AFileInfo.Length;
                        }

                        this.trackNumLabel.Text = this.tempStorage.Count.ToString() + LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRKS);

                        this.sizeLabel.Text = (plInfo.size / 1000000).ToString() + " MB";

                        long hours, mins, secs;

                        secs = plInfo.length % 60;
                        mins = plInfo.length / 60;
                        hours = plInfo.length / 3600;

                        mins %= 60;

                        string secs_s = (secs < 10) ? '0' + secs.ToString() : secs.ToString();
                        string mins_s = (mins < 10) ? '0' + mins.ToString() : mins.ToString();

                        this.totalPLTimeLabel.Text = string.Format("{0}:{1}:{2}", hours, mins_s, secs_s);                        
                    }
                }

                // library actions

                private void AddNewPL(string name)
                {
                    // Creates a user playlist node and makes it current, or only switches when SC
                    // already has a user playlist of that name; errors are shown in a native
                    // message box.
                    try
                    {
                        // if PL with given name already exists just switch

                        if (this.SC.PlExists(name, PlayListMode._USER_DEFINED))
                        {
                            // The existing node is found by its Name key; if the tree has none
                            // with that key the lookup yields null and the resulting exception is
                            // reported below.
                            SwitchPL(this.libraryTreeView.Nodes["My Playlists"].Nodes[name].Text, PlayListMode._USER_DEFINED);
                            return;
                        }

                        // 1 create treenode for new PL

                        TreeNode newNode = new TreeNode(name);

                        // Name is the key used by the Nodes[name], ContainsKey and IndexOfKey
                        // lookups.
                        newNode.Name = name;
                        // The tag tells libraryTreeView_AfterSelect, the drag checks and
                        // MakeCatalogXML that this node is a user playlist.
                        newNode.Tag = PlayListMode._USER_DEFINED;
                        newNode.ContextMenuStrip = uplCMS;
                        newNode.StateImageIndex = 7;

                        this.libraryTreeView.Nodes["My Playlists"].Nodes.Add(newNode);

                        // 2 switch to new PL

                        SwitchPL(newNode.Text, PlayListMode._USER_DEFINED);

                        // 3 refresh tree view

                        this.libraryTreeView.Sort();

                        // Selecting it raises libraryTreeView_AfterSelect, which clears the filter
                        // and calls SwitchPL again only when SC's current name differs from the
                        // node text.
                        this.libraryTreeView.SelectedNode = newNode;
                        this.isLibraryChanged = true;
                    }
                    catch (Exception e)
                    {
                        InteropHelper.NativeMB(e.Message, 0, "AddNewPL", this.Handle);
                    }
                }

                /// <summary>
                /// Picks the first free user playlist name by adding " (n)": with "Rock" and "Rock
                /// (1)" taken, the loop tries "Rock", then "Rock (1)", and creates "Rock (2)".
                /// </summary>
                private void AutoCreatePL(string plname)
                {
                    string suffix = "";
                    int num = 1;

                    while (this.SC.PlExists(plname + suffix, PlayListMode._USER_DEFINED))
                    {
                        suffix = " (" + num.ToString() + ")";
                        num++;
                    }

                    AddNewPL(plname + suffix);
                }

                private void SwitchPL(string name, PlayListMode mode)
                {
                    try
                    {
                        // The shuffle history is dropped before the busy check, so even a refused
                        // switch loses it.
                        this.shufflePos = 0;
                        this.shuffleHistory.Clear();

                        // While a job runs the switch is refused without a message;
                        // openPlBTN_Click waits for actionIsStarted to clear before switching.
                        if (this.actionIsStarted) return;

                        // Sorting is turned off before the current playlist changes.
                        this.playListView.SortMgr.DisableSorting();

                        // SC returns the row it holds as selected in the new playlist, which
                        // becomes both the active and the to-play row; no row counts as playing
                        // afterwards.
                        PLinfo info = this.SC.SwitchCurrentPL(name, mode);

                        this.nowPlayingTrackIdx = -1;
                        this.toPlayItemIdx = this.activeItemIdx = info.SelectedIdx;

                        this.RefreshList();
                    }
                    catch (Exception e)
                    {
                        InteropHelper.NativeMB(e.Message, 0, "SwitchPL", this.Handle);
                    }
                }

                private void RemoveItems(ListView.SelectedIndexCollection selectedIndexCollection)
                {
                    {
                        // Nothing is removed from the cached collection. User playlists lose the
                        // rows; any other kind passes them to SC.DisappearItemsFromDBLists and
                        // then rebuilds the catalog tree.
                        PlayListMode plm = this.SC.GetCurPLType();

                        if (plm == PlayListMode._CACHED_MUSIC_COLLECTION)
                            return;

                        // PlayListRows turns view indices into playlist row numbers, which differ
                        // in filter mode.
                        if (plm == PlayListMode._USER_DEFINED)
                            this.SC.RemoveItems(this.PlayListRows(selectedIndexCollection));
                        else
                        {
                            SC.DisappearItemsFromDBLists(this.PlayListRows(selectedIndexCollection));
                            this.RefreshCatalog();

                        }


                        // After removal the cache is dropped and, in filter mode, the filter runs
                        // again on the changed playlist before the list size is reset, so the
                        // filtered rows and count match it.
                        this.ClearCache();
                        if (this.filterEnabled) this.searchRequestTB_TextChanged(this, EventArgs.Empty);
                        this.playListView.VirtualListSize = this.GetPlayListIndexCount();
                        this.playListView.Refresh();

                        // Indices shift after removal, so only the focused row stays selected.
                        this.DeselectAllItemsExceptFocused();

                        this.CalculatePLInfo();

                        this.isLibraryChanged = true;
                    }
                }

                /// <summary>
                /// Writes the playlist text SC produces in M3U or PLS form to a new or truncated
                /// file in Encoding.Default; any error closes the writer and is shown in a message
                /// box.
                /// </summary>
                private void SavePL(string fileName, PlayListExstensions exst)
                {
                    StreamWriter @out = null;

                    try
                    {
                        FileStream fStr = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                        @out = new StreamWriter(fStr, Encoding.Default);

                        StringBuilder playlist = null;

                        // A format other than M3U or PLS leaves playlist null, and the Write call
                        // below then throws into the catch.
                        switch (exst)
                        {
                            case PlayListExstensions.M3U:   playlist = this.SC.GetM3UPList();
                                                            break;

                            case PlayListExstensions.PLS:   playlist = this.SC.GetPLSPList();
                                                            break;
                        }

                        @out.Write(playlist.ToString());

                        playlist = null;

                        @out.Close();
                    }
                    catch (Exception e)
                    {
                        if (@out != null) @out.Close();
                        InteropHelper.NativeMB(e.Message, 0, "m3u creation", this.Handle);
                    }
                }

                /// <summary>
                /// Builds the info panel text: seven labelled tag lines, a separator and three
                /// lines whose format strings come from the language dictionary; null clears the
                /// panel.
                /// </summary>
                private void ShowFileInfo(AudioFile targetAF)
                {
                    if (targetAF == null)
                    {
                        fileInfoRTB.Text = String.Empty;
                        return;
                    }

                    StringBuilder target = new StringBuilder();

                    Tag targetTag = targetAF.FileTag;

                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_ARTIST), targetTag.Artist));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_TITLE), targetTag.Title));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_ALBUM), targetTag.Album));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_GENRE), targetTag.GenreName));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_YEAR), targetTag.Year));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_CODEC), targetTag.Codec));
                    target.AppendLine(String.Format("{0}: {1}", LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRACKN), targetTag.TrackNum));
                    target.AppendLine();
                    target.AppendLine(String.Format("--------------------"));
                    target.AppendLine();
                    target.AppendLine(String.Format(LanguageSettings.GetLangString(StringIDs.IDS_AVO_TRLEN), targetTag.LengthStr));
                    target.AppendLine(String.Format(LanguageSettings.GetLangString(StringIDs.IDS_AVO_BITRATE), targetTag.BitRate));
                    // The file size is read only when IsActual is true; otherwise "-" is shown.
                    target.AppendLine(String.Format(LanguageSettings.GetLangString(StringIDs.IDS_AVO_FILESIZE), (targetAF.IsActual) ? targetAF.AFileInfo.Length.ToString() : "-" ));

                    fileInfoRTB.Text = target.ToString();
                }

                /// <summary>
                /// Same numbering rule as AutoCreatePL, but it returns the name: with "My playlist"
                /// taken the result is "My playlist (1)".
                /// </summary>
                private string FindEmptyAutoName(string p)
                {
                    string res = "";

                    int num = 1;

                    while (this.SC.PlExists(p + res, PlayListMode._USER_DEFINED))
                    {
                        res = " (" + num.ToString() + ")";
                        num++;
                    }

                    return p + res;
                }

                // tool bar

                private void RemoveNonExisting()
                {
                    // After SC.RemoveNEfromCurPL changes the current playlist, the list is rebuilt
                    // and the export marked stale.
                    this.SC.RemoveNEfromCurPL();
                    RefreshList();
                    this.isLibraryChanged = true;

                }

                /// <summary>
                /// ClearDB and FullClearLibrary differ only in the flag passed to SC.ClearDB; both
                /// rebuild the catalog tree and the list afterwards.
                /// </summary>
                private void ClearDB()
                {
                    this.SC.ClearDB(true);
                    RefreshCatalog();
                    this.isLibraryChanged = true;
                    RefreshList();
                }

                private void FullClearLibrary()
                {
                    this.SC.ClearDB(false);
                    RefreshCatalog();
                    this.isLibraryChanged = true;
                    RefreshList();
                }

            #endregion

            #region OnScrap

                /// <summary>
                /// Only the flag changes; the shuffle history is kept until the next playlist
                /// switch.
                /// </summary>
                public void SetPlayingOrder(bool isShuffle)
                {
                    this.isShuffle = isShuffle;
                }
                /// <summary>
                /// Read by the sequential branches of PlayNextTrack and PlayPreviousTrack at each
                /// end of the list.
                /// </summary>
                public void SetRepeatMode(bool isRepeating)
                {
                    this.isRepeat = isRepeating;
                }

                /// <summary>
                /// Marks the active row as the one to play; with no active row (-1) nothing
                /// happens.
                /// </summary>
                public void SelectTrack()
                {
                    if (this.activeItemIdx >= 0)
                    {
                        this.toPlayItemIdx = activeItemIdx;

                        Mark();
                    }
                }

                /// <summary>
                /// Removes the playing mark when a row has one.
                /// </summary>
                public void CheckSelection()
                {
                    if (this.originalView != null)
                    {
                        this.UnMarkPlayingItem();
                    }
                }

                /// <summary>
                /// Only chooses toPlayItemIdx; marking and playback are left to the caller (see
                /// Mark and GetCurrentTrack). In shuffle mode shuffleHistory is the history of picks
                /// and shufflePos the position in it. At the end of the history a new random pick
                /// is appended. After stepping back with PlayPreviousTrack it walks forward again:
                /// history [4,9,2] at position 0 gives 9 and moves to position 1.
                /// </summary>
                public void PlayNextTrack()
                {
                    // A new random pick is taken when the history is empty or the position is at
                    // its last entry; picks may repeat a row already played.
                    if (this.isShuffle)
                    {
                        if ((shuffleHistory.Count == 0) || (shuffleHistory.Count - 1 == shufflePos))
                        {
                            Random rand = new Random();

                            // Random.Next excludes the upper bound, so picks run from 0 to size -
                            // 1; with an empty list Next(0, 0) returns 0, which GetCurrentTrack
                            // then rejects as out of range.
                            toPlayItemIdx = rand.Next(0, this.playListView.VirtualListSize);
                            shuffleHistory.Add(toPlayItemIdx);
                            shufflePos = shuffleHistory.Count - 1;
                        }
                        else
                        {
                            toPlayItemIdx = shuffleHistory[++shufflePos];
                        }

                    }
                    else
                    {
                        // Sequential order: with 10 rows and row 9 playing, repeat wraps to 0, and
                        // without repeat both indices become -1. When nothing plays, the active
                        // row comes next.
                        if (this.nowPlayingTrackIdx >= 0)
                        {
                            if (this.nowPlayingTrackIdx + 1 < this.playListView.VirtualListSize)
                            {
                                this.toPlayItemIdx = this.nowPlayingTrackIdx + 1;
                            }
                            else
                            {
                                if (this.isRepeat)
                                {
                                    this.toPlayItemIdx = 0;
                                    
                                }
                                else
                                {
                                    this.toPlayItemIdx = -1;
                                    this.nowPlayingTrackIdx = -1;
                                }
                            }
                        }
                        else
                        {
                            this.toPlayItemIdx = this.activeItemIdx;
                        }
                    }
                }

                /// <summary>
                /// Asks the host window in dlgwnd to play; callers set toPlayItemIdx first.
                /// </summary>
                private void PlayTrack()
                {
                    InteropHelper.PlayTrack(this.dlgwnd);
                }

                /// <summary>
                /// Mirror of PlayNextTrack that only chooses toPlayItemIdx. In shuffle mode a
                /// history of fewer than two picks gives a fresh random row that is not recorded;
                /// otherwise the position steps back, stopping at 0: history [4,9,2] at position 2
                /// gives 9, and at position 0 gives 4 again.
                /// </summary>
                public void PlayPreviousTrack()
                {
                   
                    if (this.isShuffle)
                    {
                        if ((shuffleHistory.Count == 0) || (shuffleHistory.Count - 1 == 0))
                        {
                            Random rand = new Random();

                            toPlayItemIdx = rand.Next(0, this.playListView.VirtualListSize);
                        }
                        else
                        {
                            if (shufflePos - 1 >= 0) shufflePos--;

                            toPlayItemIdx = shuffleHistory[shufflePos];

                            
                        }

                    }
                    else
                    {

                        if (this.nowPlayingTrackIdx >= 0)
                        {
                            // Sequential order: from row 0, repeat wraps to the last row; without
                            // repeat both indices become -1.
                            if ((this.nowPlayingTrackIdx - 1 >= 0) && (this.playListView.VirtualListSize > 0))
                            {
                                this.toPlayItemIdx = this.nowPlayingTrackIdx - 1;
                                
                            }
                            else
                            {
                                if (this.isRepeat)
                                {
                                    this.toPlayItemIdx = this.playListView.VirtualListSize - 1;

                                }
                                else
                                {
                                    this.toPlayItemIdx = -1;
                                    this.nowPlayingTrackIdx = -1;
                                }
                            }
                        }
                        else
                        {
                            this.toPlayItemIdx = this.activeItemIdx;
                        }

                    }

                }

                /// <summary>
                /// Removes the playing mark when one exists.
                /// </summary>
                public void StopPlaying()
                {                    
                    if (this.originalView != null)
                    {
                        this.UnMarkPlayingItem();
                    }
                }

                public void PausePlaying()
                {

                }

                /// <summary>
                /// Marks toPlayItemIdx as the playing row after unmarking any previous one; a
                /// negative index leaves no row marked.
                /// </summary>
                public void Mark()
                {
                    // Unmarking reselects the active row, which Mono reports as a selection change
                    // that resets toPlayItemIdx, so the row to mark is taken first.
                    int toPlay = this.toPlayItemIdx;

                    if (this.originalView != null)
                    {
                        this.UnMarkPlayingItem();
                    }

                    if (toPlay < 0) return;

                    // GetItem reads tempStorage in filter mode, so the marked item is the one the
                    // view shows at that index.
                    this.nowPlayingItem = GetItem(toPlay);
                    this.MarkPlayingItem();

                    // Set last, because unmarking above resets it to -1.
                    this.nowPlayingTrackIdx = toPlay;
                }

                /// <summary>
                /// Returns a native string with the full path of the to-play row. An index outside
                /// the list leaves the path null; a path whose file is missing is reported in a
                /// message box and gives IntPtr.Zero.
                /// </summary>
                public IntPtr GetCurrentTrack()
                {
                    string target = null;                    

                    if ((this.playListView.VirtualListSize > 0) && (this.toPlayItemIdx >= 0) && (this.toPlayItemIdx < this.playListView.VirtualListSize))
                    {
                        target = this.GetItemAF(toPlayItemIdx).AFileInfo.FullName;

                        if (!File.Exists(target))
                        {
                            InteropHelper.NativeMB(String.Format(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_FDE), Path.GetFileName(target)), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                            return IntPtr.Zero;
                        }                        
                    }

                    return InteropHelper.StringToCharPtr(target);
                }

                /// <summary>
                /// Returns "Artist - Title" of the to-play row, or an empty string when the index
                /// is outside the list.
                /// </summary>
                public IntPtr GetActiveTrackCaption()
                {
                    AudioFile curAF = GetItemAF(this.toPlayItemIdx);
                    string caption = "";

                    if (curAF != null)
                        caption = curAF.FileTag.Artist + " - " + curAF.FileTag.Title;

                    return InteropHelper.StringToCharPtr(caption);
                }

                /// <summary>
                /// Restores the marked row's color, clears the mark and the playing index, then
                /// redraws unless the list is empty. Called without a mark it throws, so callers
                /// test originalView first.
                /// </summary>
                private void UnMarkPlayingItem()
                {
                    if (this.originalView != null)
                    {
                        nowPlayingItem.ForeColor = this.originalView.ForeColor;
                        this.originalView =  null;

                        this.nowPlayingTrackIdx = -1;

                        if (playListView.VirtualListSize == 0) return;

                        this.QuickRefresh();                        
                    }
                    else
                        throw new Exception("ppc");
                }

                /// <summary>
                /// Cloning before recoloring keeps the original colors for UnMarkPlayingItem; the
                /// row is then scrolled into view and redrawn. nowPlayingItem must already be set.
                /// </summary>
                private void MarkPlayingItem()
                {
                    this.originalView = (ListViewItem)nowPlayingItem.Clone();
                
                    nowPlayingItem.ForeColor = SkinInfo.CurrentSkin.PlayingItemTextColor;
                   
                    this.playListView.EnsureVisible(nowPlayingItem.Index);
                    this.QuickRefresh();
                }

            #endregion

            #region Misc

                /// <summary>
                /// The outer left panel collapses only when both the library and the info box are
                /// hidden; otherwise each inner panel follows its own button.
                /// </summary>
                private void ShowPanels()
                {
                    this.mainSplitContainer.Panel1Collapsed = !showLib & !showInfo;
                    this.libSplitContainer.Panel1Collapsed = !showLib;
                    this.libSplitContainer.Panel2Collapsed = !showInfo;
                }

                /// <summary>
                /// No bounds check: an index past tempStorage throws, and SC.GetAItem decides for
                /// its own list.
                /// </summary>
                private ListViewItem GetItem(int p)
                {
                    if (!filterEnabled)
                        return SC.GetAItem(p);
                    else            
                        return tempStorage[p];
                }

                /// <summary>
                /// Bounds-checked against the view size and returns null outside it, which
                /// ShowFileInfo treats as no file.
                /// </summary>
                private AudioFile GetItemAF(int p)
                {
                    if (p < 0 || p >= this.playListView.VirtualListSize) return null;

                    if (!filterEnabled)
                        return SC.GetItemInfo(p);
                    else
                        return (AudioFile)tempStorage[p].Tag;
                }

                /// <summary>
                /// Starts at most one SC job: the flag is set and sorting disabled before the
                /// thread starts, so later requests see the job at once. A request made while a job
                /// runs is dropped without notice.
                /// </summary>
                private void QueueUserWork(ParameterizedThreadStart parameterizedThreadStart, object o)
                {
                    if (!actionIsStarted)
                    {
                        this.actionIsStarted = true;

                        this.playListView.SortMgr.DisableSorting();

                        Thread thr = new Thread(parameterizedThreadStart);
                        thr.Start(o);
                    }

                    parameterizedThreadStart = null;
                }

                /// <summary>
                /// Keeps lines starting with "Fi" and takes the text after the first '=':
                /// "File1=song.mp3" gives "song.mp3", and a line without '=' is kept whole since
                /// IndexOf returns -1. A one-character line "F" makes the second index check throw,
                /// which is reported and queues nothing.
                /// </summary>
                private void LoadItemsFromPLS(string file)
                {
                    try
                    {
                        List<string> buffer = new List<string>();

                        using (StreamReader reader = new StreamReader(file))
                        {
                            while (!reader.EndOfStream)
                            {
                                string plsLine = reader.ReadLine();

                                if (!plsLine.Equals(string.Empty) && plsLine[0] == 'F' && plsLine[1] == 'i')
                                {
                                    buffer.Add(plsLine.Substring(plsLine.IndexOf('=') + 1));
                                }
                            }
                            reader.Close();
                        }

                        // The paths go to SC.AddingThreadAction on a new thread; if another job is
                        // running they are dropped.
                        QueueUserWork(new ParameterizedThreadStart(this.SC.AddingThreadAction), buffer.ToArray());
                    }
                    catch (Exception e)
                    {
                        InteropHelper.NativeMB(e.Message, 0, "LoadPLS", this.Handle);
                    }
                }

                /// <summary>
                /// Every non-empty line not starting with '#' is taken as a path, so #EXTM3U and
                /// #EXTINF lines are skipped.
                /// </summary>
                private void LoadItemsFromM3U(string file)
                {
                    try
                    {
                        List<string> buffer = new List<string>();

                        using (StreamReader reader = new StreamReader(file))
                        {
                            while(!reader.EndOfStream)
                            {
                                string m3uLine = reader.ReadLine();

                                if (!m3uLine.Equals(string.Empty) && m3uLine[0] != '#')
                                {
                                    buffer.Add(m3uLine);
                                }
                            }
                            reader.Close();
                        }

                        QueueUserWork(new ParameterizedThreadStart(this.SC.AddingThreadAction), buffer.ToArray());
                    }
                    catch (Exception e)
                    {
                        InteropHelper.NativeMB(e.Message, 0, "deletePlayListToolStripMenuItem_Click", this.Handle);
                    }
                }

            #endregion

            #region Events from storage

                // events from library

                private void SortMgr_RefreshNow()
                {
                    // Sort manager requests rebuild the whole list.
                    RefreshList();
                }

                // Events from storage actions

                private void SC_ProgressChanged(StorageClasses.ProgressChangedEventArgs e)
                {
                    // Invoke waits until ChangeProgress has run on the status strip's thread, so
                    // the raising thread blocks until the UI thread processes messages.
                    this.statusPanel.Invoke(new ProgressChangedAction(this.ChangeProgress), e);
                }

                private void ChangeProgress(StorageClasses.ProgressChangedEventArgs e)
                {
                    // e.Percentage must lie within the progress bar's range, 0 to 100 by default,
                    // or the setter throws.
                    this.statusPB.Value = e.Percentage;
                }

                /// <summary>
                /// The job's start is marked at once, so it always comes before the end. The end runs
                /// on its own thread, so the storage's event call returns without waiting for the UI
                /// thread's Invoke.
                /// </summary>
                private void SC_WorkIsQueued()
                {
                    this.DoAction(true);
                }

                private void SC_WorkIsDone()
                {
                    Thread act = new Thread(new ParameterizedThreadStart(this.DoAction));
                    act.Start(false);
                }

                /// <summary>
                /// On the UI thread only the size changes; from another thread ChangCacheSize also
                /// clears the cache, rebuilds the catalog, marks the export stale and updates the
                /// status bar.
                /// </summary>
                private void SC_ListSizeChanged(int newSize)
                {
                    if (!playListView.InvokeRequired) playListView.VirtualListSize = newSize;
                    else playListView.Invoke(new ChangePLVirtualSizeAction(ChangCacheSize), newSize);                
                }

                /// <summary>
                /// Stores the job state from a boxed bool; false also resets the progress bar to 0
                /// with "Done!" through Invoke. Any failure, including an argument that is not a
                /// bool, is shown in a message box.
                /// </summary>
                private void DoAction(object o)
                {
                    try
                    {
                        
                           if (!(this.actionIsStarted = (bool)o))
                           {
                               this.statusPanel.Invoke(new ProgressChangedAction(this.ChangeProgress), new StorageClasses.ProgressChangedEventArgs(0, "Done!"));
                           }
              
                    }
                    catch (Exception e)
                    {
                        InteropHelper.NativeMB(e.Message, 0, "Drop Collectioin", this.Handle);
                    }
                }
                                
            #endregion

            #region CacheView part

                /// <summary>
                /// Makes the next RetrieveVirtualItem and CacheVirtualItems calls read rows through
                /// GetItem again.
                /// </summary>
                private void ClearCache()
                {
                    this.m_cache = null;
                }

                /// <summary>
                /// Keeps the cache when the requested range fits in it: with 20 rows cached from
                /// 20, a request for 25 to 39 is served as is, while 30 to 45 rebuilds a 16-row
                /// cache from 30. An EndIndex equal to m_firstItem plus the length passes this
                /// check, and RetrieveVirtualItem's strict bound fetches that last row through
                /// GetItem.
                /// </summary>
                private void playListView_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
                {
                    if (!cacheEnabled)
                        return;

                    // We've gotten a request to refresh the cache.
                    // First check if it's really neccesary.

                    if ((m_cache != null) && (e.StartIndex >= m_firstItem) && (e.EndIndex <= m_firstItem + m_cache.Length))
                    {
                        // If the newly requested cache is a subset of the old cache, 
                        // no need to rebuild everything, so do nothing.
                        return;
                    }

                    // Now we need to rebuild the cache.

                    m_firstItem = e.StartIndex;
                    int length = e.EndIndex - e.StartIndex + 1; // indexes are inclusive

                    m_cache = new ListViewItem[length];

                    // Fill the cache with the appropriate ListViewItems.
                    for (int i = 0; i < m_cache.Length; i++)
                    {
                        // Rows come through GetItem, so the cache follows the filter mode in force
                        // when it is built.
                        m_cache[i] = GetItem(m_firstItem + i);
                    }
                }

                /// <summary>
                /// Serves a row from the cache when its index lies inside it, otherwise straight
                /// from GetItem.
                /// </summary>
                private void playListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
                {
                    // If this is the second time this item is being retrieved, we'll
                    // get it from the cache instead of the main bank.
                    if ((m_cache != null) && (e.ItemIndex >= m_firstItem) && (e.ItemIndex < m_firstItem + m_cache.Length))
                    {
                        e.Item = m_cache[e.ItemIndex - m_firstItem];
                    }
                    else
                    {
                        e.Item = GetItem(e.ItemIndex);
                    }
                }

                /// <summary>
                /// UI-thread side of SC_ListSizeChanged: the cache is dropped before the size
                /// changes so no stale rows are shown, then the view, catalog tree, export flag and
                /// status bar are updated.
                /// </summary>
                private void ChangCacheSize(int size)
                {                    
                    ClearCache();

                    playListView.VirtualListSize = size;
                    playListView.Refresh();

                    RefreshCatalog();

                    isLibraryChanged = true;

                    CalculatePLInfo();

                }

            #endregion

            #region Events from Library CMs

            /// <summary>
            /// A left double-click on a child of the second root, My Playlists as
            /// InitializeComponent builds the tree, asks for a new playlist name and creates that
            /// playlist.
            /// </summary>
            private void libraryTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
            {

                if (e.Button == MouseButtons.Left)
                {
                    if (e.Node.Level == 1)
                    {
                        if (e.Node.Parent.Index == 1)
                        {
                            string emptyName = "";

                            // The dialog starts from a free "My playlist" name each round. Cancel
                            // or an empty name ends the handler; a name already in use opens a
                            // message box, where any result other than 6 ends and 6 asks again.
                            do
                            {
                                emptyName = FindEmptyAutoName("My playlist");

                                // Mouse capture is released before the native dialog opens.
                                libraryTreeView.Capture = false;

                                if (!InteropHelper.QueryNewPlayListName(ref emptyName)) return;

                                if (emptyName == "") return;

                                if (SC.PlExists(emptyName, PlayListMode._USER_DEFINED))
                                {
                                    if (InteropHelper.NativeMB(String.Format(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_PLWNAME), emptyName), 4, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle) != 6) return;
                                }
                                else if (emptyName != null && emptyName != "") break;
                            } while (true);

                            // From here the steps match AddNewPL: build the node, add it, switch
                            // SC to it, sort the tree and select the node.
                            TreeNode newNode = new TreeNode(emptyName);

                            newNode.Name = emptyName;
                            newNode.Tag = PlayListMode._USER_DEFINED;
                            newNode.ContextMenuStrip = uplCMS;
                            newNode.StateImageIndex = 7;

                            this.libraryTreeView.Nodes["My Playlists"].Nodes.Add(newNode);

                            // 2 switch to new PL

                            SwitchPL(newNode.Text, PlayListMode._USER_DEFINED);

                            // 3 refresh tree view

                            this.libraryTreeView.Sort();

                            libraryTreeView.SelectedNode = newNode;
                            this.isLibraryChanged = true;

                        }

                    }
                }
                
            }

            /// <summary>
            /// Saves the list view settings, the splitter position and the user settings, then SC's
            /// data; the host's SaveSettings calls this too.
            /// </summary>
            private void Application_ApplicationExit(object sender, EventArgs e)
            {
                this.playListView.SaveSettings();

                Properties.Settings.Default.mainSplitterDist = this.mainSplitContainer.SplitterDistance;

                Properties.Settings.Default.Save();
                this.SC.Serialize();
            }

            /// <summary>
            /// The setting is only changed in memory here; Settings.Save at exit stores it.
            /// </summary>
            private void showLibraryBTN_CheckedChanged(object sender, EventArgs e)
            {
                this.showLib = showLibraryBTN.Checked;
                this.ShowPanels();

                Properties.Settings.Default.showLibBtnChecked = this.showLibraryBTN.Checked;
            }
        
            /// <summary>
            /// Empties the current playlist and updates the status bar.
            /// </summary>
            private void clearListToolStripMenuItem_Click(object sender, EventArgs e)
            {
                this.EraseCurrentPL();

                this.CalculatePLInfo();
            }

            /// <summary>
            /// Opens the tag editor for the focused row, refusing the row marked as playing. When
            /// the editor reports a changed track, the list size is dropped and the cache cleared
            /// around SC.ReloadItem; afterwards the row is focused, selected and scrolled into
            /// view.
            /// </summary>
            private void editFileTagToolStripMenuItem_Click(object sender, EventArgs e)
            {
                if (this.playListView.SelectedIndices.Count != 0)
                {
                    int index = this.playListView.FocusedItem.Index;

                    AudioFile temp = this.GetItemInfo(index);

                    if (nowPlayingTrackIdx == index)
                    {
                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_CNTCHTR), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                        return;
                    }

                    TagEditor tageditorDlg = new TagEditor(temp);

                    if (DialogResult.OK == tageditorDlg.ShowDialog(this))
                    {
                        if (tageditorDlg.TrackChanged)
                        {
                            this.playListView.VirtualListSize = 0;
                            this.ClearCache();

                            this.SC.ReloadItem(temp, index);

                            this.playListView.VirtualListSize = this.GetPlayListIndexCount();
                        }

                        this.playListView.Refresh();

                        ListViewItem lvi = this.GetItem(index);

                        lvi.Focused = true;
                        lvi.Selected = true;
                        this.playListView.EnsureVisible(index);
                    }
                }
            }
                        
            /// <summary>
            /// The selected rows as the current playlist numbers them, in ascending order; in filter
            /// mode the list shows tempStorage, whose row numbers differ.
            /// </summary>
            private System.Collections.IList PlayListRows(ListView.SelectedIndexCollection selected)
            {
                if (!this.filterEnabled) return selected;

                List<int> rows = new List<int>();
                // IndexOf finds each shared item in the playlist by reference: filtered rows 0 and
                // 1 that are playlist rows 12 and 5 give [5, 12].
                foreach (int idx in selected) rows.Add(this.SC.LVCollection.IndexOf(this.tempStorage[idx]));
                rows.Sort();
                return rows;
            }

            private int GetPlayListIndexCount()
            {
                if (!this.filterEnabled)
                    return SC.GetPlayListIndexCount();
                else
                    return this.tempListLength;
            }

            /// <summary>
            /// Unlike GetItemAF, there is no bounds check.
            /// </summary>
            private AudioFile GetItemInfo(int index)
            {
                if (!filterEnabled)
                    return SC.GetItemInfo(index);
                else            
                    return (AudioFile)tempStorage[index].Tag;
            }

            private void showFileInfoBtn_CheckedChanged(object sender, EventArgs e)
            {
                this.showInfo = showFileInfoBtn.Checked;
                this.ShowPanels();

                Properties.Settings.Default.showInfoBtnChecked = this.showFileInfoBtn.Checked;
            }

            private void removeToolStripMenuItem_Click(object sender, EventArgs e)
            {
                this.RemoveItems(this.playListView.SelectedIndices);
            }

            /// <summary>
            /// Hands the selected rows, as playlist numbers, to SC.CropItems; in filter mode the
            /// filter then runs again on the changed playlist before the list is rebuilt.
            /// </summary>
            private void cropToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    this.SC.CropItems(this.PlayListRows(this.playListView.SelectedIndices));
                    if (this.filterEnabled) this.searchRequestTB_TextChanged(this, EventArgs.Empty);
                    this.RefreshList();
                }
                catch(Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "cropToolStripMenuItem_Click", this.Handle);
                }
            }

            private void fileInfoToolStripMenuItem_Click(object sender, EventArgs e)
            {

            }

            private void addFilesToolStripMenuItem1_Click(object sender, EventArgs e)
            {
                try
                {

                    // A 1000-character buffer is passed to native code, which writes the supported
                    // formats into it; PtrToStringAuto reads up to the first null character, and
                    // the buffer is freed with FreeHGlobal.
                    string fileFilter = new string('\0', 1000);
                    IntPtr ptr = InteropHelper.StringToCharPtr(fileFilter);

                    InteropHelper.GetSupportedFormats(ptr, 1000);

                    fileFilter = Marshal.PtrToStringAuto(ptr);

                    openFileDlg.Filter = fileFilter;
                    Marshal.FreeHGlobal(ptr);

                    // With no tree node selected the first user playlist is selected, which may
                    // switch SC to it.
                    if(this.libraryTreeView.SelectedNode == null)
                        this.libraryTreeView.SelectedNode = this.libraryTreeView.Nodes["My Playlists"].Nodes[0];

                    // Files can be added only while a user playlist is selected; other nodes get a
                    // message.
                    if ((PlayListMode)this.libraryTreeView.SelectedNode.Tag == PlayListMode._USER_DEFINED)
                    {

                        if (openFileDlg.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen files go to SC.AddingThreadAction on a job thread.
                            QueueUserWork(new ParameterizedThreadStart(this.SC.AddingThreadAction), openFileDlg.FileNames);
                        }
                    }
                    else
                    {
                        this.gripToolStrip.Capture = false;
                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_CNTADD), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                    }
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "", this.Handle);
                }
            }

            /// <summary>
            /// Rebuilds rows from their source without changing the list size.
            /// </summary>
            private void refreshListToolStripMenuItem_Click(object sender, EventArgs e)
            {
                this.ClearCache();
                this.playListView.Refresh();
            }

            private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    // The count is SC's, so the check ignores any active filter.
                    if (this.SC.GetPlayListIndexCount() == 0)
                    {
                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_NOITSAVE), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                        return;
                    }

                    // The dialog proposes the current playlist name.
                    this.savePlFIleDlg.FileName = this.SC.GetCurPlName();

                    if (System.Windows.Forms.DialogResult.OK == this.savePlFIleDlg.ShowDialog(this))
                    {
                        // FilterIndex counts from 1 in the order of savePlFIleDlg.Filter, so 1
                        // writes M3U and 2 PLS; the translated filter string has to keep that
                        // order.
                        switch (this.savePlFIleDlg.FilterIndex)
                        {
                            case 1: this.SavePL(this.savePlFIleDlg.FileName, PlayListExstensions.M3U);
                                    break;
                            case 2: this.SavePL(savePlFIleDlg.FileName, PlayListExstensions.PLS);
                                    break;
                        }
                    }
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "saving as", this.Handle);
                }
            }

            /// <summary>
            /// The focused row becomes both the active and the to-play row and is reported to
            /// SC.SelectItem; without a focused row both become -1. The info box shows that row, or
            /// is cleared when nothing is selected.
            /// </summary>
            private void playListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
            {
                if (this.playListView.SelectedIndices.Count != 0)
                {
                    if (this.playListView.FocusedItem != null)
                    {
                        this.toPlayItemIdx = this.activeItemIdx = this.playListView.FocusedItem.Index;
                    }
                    else this.toPlayItemIdx = this.activeItemIdx = -1;

                    this.SC.SelectItem(activeItemIdx);

                    this.ShowFileInfo(this.GetItemAF(activeItemIdx));
                }
                else
                {
                    this.ShowFileInfo(null);
                }
            }
        
            #endregion

            #region Events from Library CM

            private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    this.RefreshCatalog();
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "playListView_ItemSelectionChanged", this.Handle);
                }
            }
        
            /// <summary>
            /// Removes the selected user playlist when its parent node has the cached collection
            /// tag, as My Playlists does, and more than one user playlist exists; the next visible
            /// node is selected first, then SC deletes the playlist and the node is removed.
            /// </summary>
            private void deletePlayListToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    if (libraryTreeView.SelectedNode.Parent != null && ((PlayListMode)libraryTreeView.SelectedNode.Parent.Tag == PlayListMode._CACHED_MUSIC_COLLECTION) && this.libraryTreeView.Nodes["My Playlists"].Nodes.Count > 1)
                    {                        
                        TreeNode temp = this.libraryTreeView.SelectedNode;
                        this.libraryTreeView.SelectedNode = temp.NextVisibleNode;

                        this.SC.DeletePlayList(temp.Text, PlayListMode._USER_DEFINED);
                        this.libraryTreeView.Nodes.Remove(temp);
                    }

                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "deletePlayListToolStripMenuItem_Click", this.Handle);
                }
            }

            private void searchBTN_Click(object sender, EventArgs e)
            {
                if (searchRequestTB.Text.Equals(String.Empty))
                {

                }
            }

            /// <summary>
            /// Every selection drops the filter and empties the filter box first, then picks the
            /// playlist to show: nodes tagged as the full collection show ALL_MUSIC_COL, the node
            /// tagged as the cached collection shows CACHED_MUSIC_COL, and any other node is
            /// switched to by its text and tag. SwitchPL runs only when that name differs from SC's
            /// current one.
            /// </summary>
            private void libraryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
            {
                this.FilterEnabled = false;
                this.tempStorage = null;
                // Emptying the box raises searchRequestTB_TextChanged, which resets the list to
                // SC's full count.
                this.searchRequestTB.Text = "";

                PlayListMode plmode = (PlayListMode)e.Node.Tag;

                if (plmode == PlayListMode._FULL_MUSIC_COLLECTION)
                {
                    if ("ALL_MUSIC_COL" != this.SC.GetCurPlName()) SwitchPL("ALL_MUSIC_COL", PlayListMode._FULL_MUSIC_COLLECTION);
                    return;
                }
                else
                    if (plmode == PlayListMode._CACHED_MUSIC_COLLECTION)
                    {
                        if ("CACHED_MUSIC_COL" != this.SC.GetCurPlName()) SwitchPL("CACHED_MUSIC_COL", PlayListMode._CACHED_MUSIC_COLLECTION);
                        return;
                    }

                if (e.Node.Text != SC.GetCurPlName()) SwitchPL(e.Node.Text, plmode);
            }

        
            private void findObjectToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // Explorer's /select switch opens the file's folder with the file highlighted.
                Process.Start("Explorer", "/select,\"" + this.GetItemInfo(this.playListView.FocusedItem.Index).AFileInfo.FullName + "\"");
            }

            private void playListView_DoubleClick(object sender, EventArgs e)
            {
                try
                {
                    if (this.playListView.SelectedIndices.Count == 1)
                    {
                        // Only a single selection plays, and the focused row is used.
                        this.toPlayItemIdx = this.playListView.FocusedItem.Index;
                        this.PlayTrack();
                    }
                }
                catch
                {
                    throw;
                }
            }

        
            
            private void playListView_MouseClick(object sender, MouseEventArgs e)
            {
                // Right-click with selected rows opens the item menu; without a selection the
                // list's own menu, playListCMS, opens instead, and its Opening handler cancels it
                // whenever rows are selected, so only one menu shows.
                if (e.Button == MouseButtons.Right)
                {
                    if (this.playListView.SelectedIndices.Count == 1)
                    {
                        this.playListItemCMS.Show(playListView, e.X, e.Y);
                    }
                    else if (this.playListView.SelectedIndices.Count > 1)
                    {
                        this.playListItemCMS.Show(playListView, e.X, e.Y);
                    }
                }
            }

        
            /// <summary>
            /// Empty text restores the full playlist view; any other text is filtered by
            /// ApplyFilter.
            /// </summary>
            private void searchRequestTB_TextChanged(object sender, EventArgs e)
            {
                this.filter = null;

                if (this.searchRequestTB.Text == "")
                {
                    this.FilterEnabled = false;
                    this.tempStorage = null;
                    this.tempListLength = 0;
                    this.ClearCache();
                    this.playListView.VirtualListSize = this.SC.GetPlayListIndexCount();

                    this.playListView.Refresh();
                    this.filter = null;
                    return;
                }

                // Special characters are trimmed only from the ends: "(rock)" becomes "rock" and
                // "*beat" becomes "beat", while "a.b" stays and its '.' still matches any
                // character.
                char[] specCh = { '*', '(', ')', '.', '+', '?', '\\', '`', '"', '[', ']' };
                string request = (string)this.searchRequestTB.Text.Clone();

                if (request.IndexOfAny(specCh) != -1)
                    request = request.Trim(specCh);

                // The setter hands the sort manager the old list, or null; ApplyFilter gives it
                // the new list right after.
                this.FilterEnabled = true;

                ApplyFilter(request);
            }

            private void searchRequestTB_ModifiedChanged(object sender, EventArgs e)
            {
                // Filter mode goes with a filtered list: a box that was reset has none.
                this.filterEnabled = this.tempStorage != null;
                this.tempListLength = this.filterEnabled ? this.tempStorage.Count : 0;
            }

            /// <summary>
            /// Any mouse button selects the node under the pointer, so a right-click selects before
            /// the node's menu opens; clicking empty space clears the selection.
            /// </summary>
            private void libraryTreeView_MouseClick(object sender, MouseEventArgs e)
            {
                try
                {
                    this.libraryTreeView.SelectedNode = libraryTreeView.GetNodeAt(e.X, e.Y);
                }
                catch(Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "libraryTreeView_MouseClick", this.Handle);
                }

            }

            /// <summary>
            /// Only user playlists can be renamed; any other node, and any edit with no node
            /// selected, is cancelled.
            /// </summary>
            private void libraryTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
            {
                if (this.libraryTreeView.SelectedNode != null)
                {
                    if ((PlayListMode)e.Node.Tag == PlayListMode._USER_DEFINED)
                    {
                        if (!e.Node.IsEditing) e.CancelEdit = false;

                    }
                    else
                    {
                        e.CancelEdit = true;
                    }
                }
                else e.CancelEdit = true;

            }

            /// <summary>
            /// e.Label is null when the edit ended without a change. A name is refused when it
            /// holds '@', '.', ',' or '!' or is already a user playlist key, so "Mix.1" is
            /// rejected; a refused or empty name shows a message and reopens the editor.
            /// </summary>
            private void libraryTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
            {
                if (e.Label != null)
                {
                    if (e.Label.Length > 0)
                    {
                        if ((e.Label.IndexOfAny(new char[] { '@', '.', ',', '!' }) == -1) && (!libraryTreeView.Nodes["My Playlists"].Nodes.ContainsKey(e.Label)))
                        {
                            // SC renames its current playlist, and the node's Name key is updated
                            // to the new label so key lookups find it.
                            this.SC.RenameCurPL(e.Label);
                            e.Node.Name = e.Label;
                            e.Node.EndEdit(false);
                        }
                        else
                        {
                            e.CancelEdit = true;

                            InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_INVALIDN), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                            e.Node.BeginEdit();
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;

                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_INVPLN), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                        e.Node.BeginEdit();
                    }
                }
            }

            private void renamePlaylistToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    if (!this.libraryTreeView.SelectedNode.IsEditing) this.libraryTreeView.SelectedNode.BeginEdit();
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "renamePlaylistToolStripMenuItem_Click", this.Handle);
                }
            }

            private void plLibCM_Opening(object sender, CancelEventArgs e)
            {
                // Removing is offered only with more than one user playlist and no running job.
                deletePlayListToolStripMenuItem.Enabled = (this.libraryTreeView.Nodes["My Playlists"].Nodes.Count > 1) && (!actionIsStarted);
            }

            private void createNewPlBTN_Click(object sender, EventArgs e)
            {
                // The toolbar releases the mouse before CreateUPL opens the native name dialog,
                // and focus then moves to the tree.
                this.gripToolStrip.Capture = false;

                this.CreateUPL();

                this.libraryTreeView.Focus();
            }

            /// <summary>
            /// At least one user playlist is kept, and the playlist a running job is filling cannot
            /// be removed. After SC deletes it, the previous visible node is selected, which raises
            /// AfterSelect, and the node is removed.
            /// </summary>
            private void removeCurPlBTN_Click(object sender, EventArgs e)
            {
                try
                {
                    if (this.libraryTreeView.Nodes["My Playlists"].Nodes.Count > 1)
                    {
                        TreeNode temp = this.libraryTreeView.SelectedNode;

                        if (this.actionIsStarted && (this.SC.GetCurPlName() == temp.Text)) return;

                        if (this.SC.DeletePlayList(temp.Text, (PlayListMode)temp.Tag))
                        {
                            this.libraryTreeView.SelectedNode = temp.PrevVisibleNode;
                            temp.Remove();

                            // Storage made another playlist current; when that is the node now
                            // selected, AfterSelect found its name current and did not switch.
                            TreeNode selected = this.libraryTreeView.SelectedNode;
                            if (selected.Text == this.SC.GetCurPlName()) this.SwitchPL(selected.Text, (PlayListMode)selected.Tag);
                        }
                    }
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "removeCurPlBTN_Click", this.Handle);
                }
            }

            private void openPlBTN_Click(object sender, EventArgs e)
            {
                try
                {
                    // The shared file dialog is switched to playlist files;
                    // addFilesToolStripMenuItem1_Click sets its own filter before each use.
                    this.openFileDlg.Title = LanguageSettings.GetLangString(StringIDs.IDS_AVO_CHPLFILE);
                    this.openFileDlg.Filter = LanguageSettings.GetLangString(StringIDs.IDS_AVO_OPENPLFILTER);

                    if (DialogResult.OK == openFileDlg.ShowDialog())
                    {
                        // Each .m3u or .pls file creates, or switches to, a user playlist named
                        // after it and queues its entries; the extension test is case-sensitive,
                        // so ".M3U" is skipped. DoEvents in the wait keeps the UI thread handling
                        // messages, so Invoke calls from SC's events can complete and the job can
                        // end.
                        foreach (string fileName in openFileDlg.FileNames)
                        {
                            // A playlist can be switched to and filled only once the job before has ended.
                            while (this.actionIsStarted) { Application.DoEvents(); Thread.Sleep(10); }

                            switch (Path.GetExtension(fileName))
                            {
                                case ".m3u":    this.AddNewPL(Path.GetFileNameWithoutExtension(fileName));
                                                this.LoadItemsFromM3U(fileName);
                                                continue;
                                case ".pls":    this.AddNewPL(Path.GetFileNameWithoutExtension(fileName));
                                                this.LoadItemsFromPLS(fileName);
                                                continue;
                            }
                        }
                    }
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "openPL", this.Handle);
                }
            }

            private void clearDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
            {
                this.FullClearLibrary();
            }

            private void addFoldersToolStripMenuItem_Click(object sender, EventArgs e)
            {
                try
                {
                    if (this.folderOpeningDlg.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen folder goes to SC.AddingThreadAction as a one-element path
                        // array.
                        string[] dirToOpen = { folderOpeningDlg.SelectedPath };

                        QueueUserWork(new ParameterizedThreadStart(this.SC.AddingThreadAction), dirToOpen);
                    }
                }
                catch (Exception ee)
                {
                    InteropHelper.NativeMB(ee.Message, 0, "saving as", this.Handle);
                }
            }

            private void playListCMS_Opening(object sender, CancelEventArgs e)
            {
                // With rows selected the item menu is used instead, so this menu is cancelled.
                // Adding and removing are enabled only for user playlists.
                if (this.playListView.SelectedIndices.Count != 0) e.Cancel = true;

                this.addFilesToolStripMenuItem.Enabled = 
                this.addFolderToolStripMenuItem.Enabled =
                this.deletePlayListToolStripMenuItem1.Enabled = 
                this.SC.GetCurPLType() == PlayListMode._USER_DEFINED;
            }

            private void removeDeadEntriesToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // The list size drops to 0 before SC.RemoveDead so the view asks for no rows while
                // entries disappear; RefreshList then sets the new size.
                this.playListView.VirtualListSize = 0;
                this.SC.RemoveDead();
                RefreshCatalog();
                this.isLibraryChanged = true;
                RefreshList();
            }

            private void playTrackToolStripMenuItem_Click(object sender, EventArgs e)
            {
                if (playListView.SelectedIndices.Count == 1)
                {
                    // Uses the first selected index, where a double-click uses the focused row.
                    this.toPlayItemIdx = playListView.SelectedIndices[0];
                    this.PlayTrack();
                }
            }

            private void playListView_MouseMove(object sender, MouseEventArgs e)
            {
                
            }

            #endregion

            #region Tool bar and menu actions

                /// <summary>
                /// A move session starts from the current selection unless one is running; repeated
                /// clicks reuse dragCollection until a left mouse-up on the list ends the session.
                /// With nothing selected nothing moves.
                /// </summary>
                private void moveUpBTN_Click(object sender, EventArgs e)
                {
                    this.playListView.Focus();

                    if (this.firstDragItemIdx < 0 && !this.BeginDrag()) return;

                    this.MoveSelectedRecordsUp();
                }

                /// <summary>
                /// Same as moveUpBTN_Click, moving the rows down.
                /// </summary>
                private void moveDownBTN_Click(object sender, EventArgs e)
                {
                    this.playListView.Focus();

                    if (this.firstDragItemIdx < 0 && !this.BeginDrag()) return;

                    this.MoveSelectedRecordsDown();
                }

                private void cleanDbBTN_Click(object sender, EventArgs e)
                {
                    this.ClearDB();
                }

                private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    // View indices are passed as they are, without PlayListRows.
                    this.SC.RemoveItemsFromDB(this.playListView.SelectedIndices);
                    this.isLibraryChanged = true;
                }

                private void removeItemsBTN_Click(object sender, EventArgs e)
                {
                    this.RemoveNonExisting();
                }

                private void reloadToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    // After SC.ReClassifyDB the catalog tree and the list are rebuilt.
                    this.SC.ReClassifyDB(true);
                    RefreshCatalog();
                    this.isLibraryChanged = true;
                    RefreshList();
                }

            #endregion

            #region Catalog export

                /// <summary>
                /// Returns false when a job runs, when both files exist and nothing has changed
                /// since the last export, or when a file cannot be opened or written. fileDB.dat is written
                /// first; if that fails, playlists.xml is not touched. The output is
                /// &lt;library&gt;&lt;catalog Name&gt;&lt;folder Name&gt;&lt;playlist Name&gt;&lt;t
                /// id/&gt;..., with user playlists directly under their catalog. Names are the
                /// displayed node texts, so they follow the language in use.
                /// </summary>
                public bool MakeCatalogXML(bool loseFocus)
                {
                    if (this.actionIsStarted) return false;

                    string appDataFolder = StorageController.AppDataFolder;

                    if (File.Exists(appDataFolder + "/playlists.xml") && File.Exists(appDataFolder + "/fileDB.dat") && !this.isLibraryChanged)
                        return false;

                    if (this.CreateFileBase() == null) return false;

                    XmlWriterSettings settings = new XmlWriterSettings();
                    // UTF-16 output indented by four spaces; CloseOutput makes Close also close
                    // the file.
                    settings.Encoding = Encoding.Unicode;
                    settings.CloseOutput = true;
                    settings.Indent = true;
                    settings.IndentChars = "    ";

                    XmlWriter writer;

                    try
                    {
                        writer = XmlWriter.Create(appDataFolder + "/playlists.xml", settings);
                    }
                    catch (Exception)
                    {
                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_ERRPLOP), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                        return false;
                    }

                    try
                    {
                        writer.WriteStartElement("library");

                        // Roots become catalog elements; user playlists are written directly under
                        // their root, and any other child becomes a folder whose children are
                        // written as playlists. With the tree from InitializeComponent, All Music
                        // gives four folders of catalog entries and My Playlists gives the user
                        // playlists.
                        foreach (TreeNode catalogNode in this.libraryTreeView.Nodes)
                        {
                            writer.WriteStartElement("catalog");
                            writer.WriteAttributeString("Name", catalogNode.Text);

                            foreach (TreeNode node in catalogNode.Nodes)
                            {
                                if ((PlayListMode)node.Tag != PlayListMode._USER_DEFINED)
                                {
                                    writer.WriteStartElement("folder");

                                    try
                                    {
                                        // A failure writing the folder name is shown with the node
                                        // text, and the export goes on.
                                        writer.WriteAttributeString("Name", node.Text);
                                    }
                                    catch (Exception ee)
                                    {
                                        InteropHelper.NativeMB(ee.Message + '\n' + node.Text, 0, "PESEC", this.Handle);
                                    }

                                    foreach (TreeNode plNode in node.Nodes)
                                    {
                                        writer.WriteStartElement("playlist");
                                        writer.WriteAttributeString("Name", plNode.Text);

                                        // Track lists come from SC by node text and tag; only each
                                        // track's UID is written.
                                        List<AudioFile> tracks = this.SC.GetPLTrackList(plNode.Text, (PlayListMode)plNode.Tag);

                                        foreach (AudioFile track in tracks)
                                        {
                                            writer.WriteStartElement("t");
                                            writer.WriteAttributeString("id", track.UID.ToString());
                                            writer.WriteEndElement();
                                        }

                                        writer.WriteEndElement();
                                    }

                                    writer.WriteEndElement();
                                }
                                else
                                {
                                    writer.WriteStartElement("playlist");
                                    writer.WriteAttributeString("Name", node.Text);

                                    List<AudioFile> tracks = this.SC.GetPLTrackList(node.Text, (PlayListMode)node.Tag);

                                    foreach (AudioFile track in tracks)
                                    {
                                        writer.WriteStartElement("t");
                                        writer.WriteAttributeString("id", track.UID.ToString());
                                        writer.WriteEndElement();
                                    }

                                    writer.WriteEndElement();
                                }
                            }

                            writer.WriteEndElement();
                        }

                        writer.WriteEndElement();
                        writer.Close();
                    }
                    catch (Exception ee)
                    {
                        // On error the file is closed and isLibraryChanged stays set, so the next
                        // call tries again.
                        writer.Close();
                        InteropHelper.NativeMB(ee.Message, 0, "AV Library ERROR", this.Handle);
                        return false;
                    }

                    this.isLibraryChanged = false;

                    return true;
                }

                private List<string> CreateFileBase()
                {
                    // One line per entry that SC.EnumerateDataBase returns, overwriting fileDB.dat
                    // in UTF-16. Null means the file could not be opened; errors while writing are
                    // not caught here and reach the caller.
                    List<string> files = this.SC.EnumerateDataBase();

                    string appDataFolder = StorageController.AppDataFolder;

                    StreamWriter writer;

                    try
                    {
                        writer = new StreamWriter(appDataFolder + "/fileDB.dat", false, Encoding.Unicode);
                    }
                    catch (Exception)
                    {
                        InteropHelper.NativeMB(LanguageSettings.GetLangString(StringIDs.IDS_AVO_MSG_ERROPDB), 0, LanguageSettings.GetLangString(StringIDs.IDS_AVO_MMCAPTION), this.Handle);
                        return null;
                    }

                    for (int i = 0; i < files.Count; i++)
                        writer.WriteLine(files[i]);

                    writer.Close();

                    return files;
                }

            #endregion

            #region IMethods

                /// <summary>
                /// Host window handle that PlayTrack passes on.
                /// </summary>
                public IntPtr SetWnd
                {
                    get
                    {
                        return this.dlgwnd;
                    }
                    set
                    {
                        this.dlgwnd = value;
                    }
                }

                /// <summary>
                /// Assigning a different path applies that skin at once; assigning the same path
                /// again does nothing.
                /// </summary>
                public string XmlSkinPath
                {
                    get
                    {
                        return this.xmlSkinPath;
                    }
                    set
                    {
                        if (this.xmlSkinPath != value)
                        {
                            this.xmlSkinPath = value;
                            this.ApplySkin();
                        }
                    }
                }

                Color IMethods.BackColor
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                    set
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                Color IMethods.ForeColor
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                    set
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                int IMethods.Top
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                    set
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                int IMethods.Left
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                    set
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                /// <summary>
                /// Forwards to the control's own size.
                /// </summary>
                int IMethods.Width
                {
                    get
                    {
                        return this.Width;
                    }
                    set
                    {
                        this.Width = value;
                    }
                }

                int IMethods.Height
                {
                    get
                    {
                        return this.Height;
                    }
                    set
                    {
                        this.Height = value;
                    }
                }

                IntPtr IMethods.Handle
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                bool IMethods.Visible
                {
                    get
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                    set
                    {
                        throw new Exception("The method or operation is not implemented.");
                    }
                }

                void IMethods.Show()
                {
                    throw new Exception("The method or operation is not implemented.");
                }

                void IMethods.Hide()
                {
                    throw new Exception("The method or operation is not implemented.");
                }

                void IMethods.Refresh()
                {
                    throw new Exception("The method or operation is not implemented.");
                }

                void IMethods.Update()
                {
                    throw new Exception("The method or operation is not implemented.");
                }

                /// <summary>
                /// Performs the same saving as at application exit.
                /// </summary>
                public void SaveSettings()
                {
                    this.Application_ApplicationExit(null, null);
                }

                public void SetParent(IntPtr value)
                {
                    this.parentwnd = value;
                }

            #endregion

            #region Drag-and-drop

                #region PlayListView

                /// <summary>
                /// A left press on a row records it in firstItemIdx and prevItemIdx. When rows are
                /// already selected, pressing an unselected row clears them first, and pressing a
                /// selected one sets selClicked so the mouse-up can narrow the selection. A press
                /// on empty space changes nothing.
                /// </summary>
                private void playListView_MouseDown(object sender, MouseEventArgs e)
                {

                    if (e.Button == MouseButtons.Left)
                    {


                        ListViewItem current = playListView.GetItemAt(e.Location.X, e.Location.Y);

                        if (current != null)
                        {
                            firstItemIdx = prevItemIdx = current.Index;

                            if (playListView.SelectedIndices.Count != 0)
                            {
                                if (!current.Selected)
                                {
                                    DeselectAllItems();
                                    selClicked = false;
                                }
                                else
                                    selClicked = true;
                            }
                        }
                    }
                }

                /// <summary>
                /// Narrows the selection to the focused row after a press on a selected row, ends
                /// any move session and turns the row cache back on.
                /// </summary>
                private void playListView_MouseUp(object sender, MouseEventArgs e)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (selClicked) DeselectAllItemsExceptFocused();

                        this.firstDragItemIdx = -1;
                        this.dragCollection = null;

                        cacheEnabled = true;

                    }
                }
                #endregion 

                #region LibTreeView
                /// <summary>
                /// e.X and e.Y are screen coordinates, so they are converted before the hit test.
                /// </summary>
                private void libraryTreeView_DragOver(object sender, DragEventArgs e)
                {
                    try
                    {
                        // special check for selectednode
                        Point loc = new Point(e.X, e.Y);

                        TreeNode target = libraryTreeView.GetNodeAt(libraryTreeView.PointToClient(loc).X, libraryTreeView.PointToClient(loc).Y);

                        if (target != null)
                        {

                            // The hovered node is selected while dragging, which raises
                            // AfterSelect and so can make that playlist current before the drop.
                            if (libraryTreeView.SelectedNode != null)
                            {
                                if (libraryTreeView.SelectedNode != target)
                                {
                                    libraryTreeView.SelectedNode = target;
                                    libraryTreeView.Update();
                                }
                            }
                            else
                            {
                                libraryTreeView.SelectedNode = target;
                                libraryTreeView.Update();
                            }



                            // Only a user playlist accepts the drop, and only for a file list when
                            // no job runs; otherwise the drop is refused and the node is expanded
                            // so its children can be reached.
                            if (target.Tag.Equals(PlayListMode._USER_DEFINED) && allowedDataTypeIsDragging && !actionIsStarted)
                            {
                                e.Effect = DragDropEffects.Copy;
                            }
                            else
                            {
                                e.Effect = DragDropEffects.None;
                                if (!target.IsExpanded) target.Expand();
                            }
                        }
                        else
                        {
                            // Outside any node the selection is cleared, and a drop there creates
                            // a new playlist in libraryTreeView_DragDrop.
                            libraryTreeView.SelectedNode = null;
                        }

                    }
                    catch (Exception ee)
                    {
                        InteropHelper.NativeMB(ee.Message, 0, "libraryTreeView_DragOver", this.Handle);
                    }
                }

                private void libraryTreeView_DragEnter(object sender, DragEventArgs e)
                {
                    // Only file-drop data can be dropped, and nothing while a job runs.
                    allowedDataTypeIsDragging = e.Data.GetData(DataFormats.FileDrop, false) != null;

                    if (!allowedDataTypeIsDragging || actionIsStarted)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                    e.Effect = DragDropEffects.Copy;
                }

                /// <summary>
                /// Dropped paths are queued to SC.AddingThreadAction. With no node selected a new
                /// playlist is created first: a single dropped folder names it after the folder,
                /// anything else gets "New playlist", numbered when taken.
                /// </summary>
                private void libraryTreeView_DragDrop(object sender, DragEventArgs e)
                {
                    try
                    {
                        if (actionIsStarted) return;

                        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                        if (files == null) return;

                        if (libraryTreeView.SelectedNode == null)
                        {
                            if (files.Length == 1)
                            {
                                if (Directory.Exists(files[0]))
                                {
                                    AutoCreatePL(Path.GetFileName(files[0]));
                                }
                                else
                                {
                                    AutoCreatePL("New playlist");
                                }
                            }
                            else
                            {
                                AutoCreatePL("New playlist");
                            }

                        }

                        QueueUserWork(new ParameterizedThreadStart(this.SC.AddingThreadAction), files);
                    }
                    catch(Exception ee)
                    {
                        InteropHelper.NativeMB(ee.Message, 0, "Drop Collectioin", this.Handle);
                    }
                }
                #endregion

                private void playListView_ItemDrag(object sender, ItemDragEventArgs e)
                {
                    
                }

                private void playListView_DragOver(object sender, DragEventArgs e)
                {
                    

                    // During a move session started by the move buttons the list offers a move;
                    // otherwise the effect set by DragEnter stands.
                    if (firstDragItemIdx != -1)
                    {
                        e.Effect = DragDropEffects.Move;

                    }
                }

                private void playListView_DragEnter(object sender, DragEventArgs e)
                {

                    allowedDataTypeIsDragging = e.Data.GetData(DataFormats.FileDrop, false) != null;

                    // External files may be dropped only while a user playlist is shown and no job
                    // runs.
                    if (!allowedDataTypeIsDragging || actionIsStarted || SC.GetCurPLType() != PlayListMode._USER_DEFINED)
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }

                    e.Effect = DragDropEffects.Link;
                }


                /// <summary>
                /// Inserts dropped files at the row under the pointer through SC.NewThreadAction;
                /// drops during a move session or a job are ignored.
                /// </summary>
                private void playListView_DragDrop(object sender, DragEventArgs e)
                {
                    try
                    {

                        if (firstDragItemIdx == -1 && !actionIsStarted)
                        {
                            // With no tree node selected, the last user playlist is selected,
                            // which may switch SC to it.
                            if (libraryTreeView.SelectedNode == null)
                            {
                                libraryTreeView.SelectedNode = libraryTreeView.Nodes["My Playlists"].Nodes[libraryTreeView.Nodes["My Playlists"].Nodes.Count - 1];
                            }

                            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                            int dropIndex = 0;

                            Point pos = playListView.PointToClient(new Point(e.X, e.Y));

                            // An empty list inserts at 0. Below the last row GetItemAt returns
                            // null, the Index access throws, and the files are appended at SC's
                            // current count.
                            try
                            {
                                if (playListView.Items.Count > 0)
                                    dropIndex = this.playListView.GetItemAt(pos.X, pos.Y).Index;
                            }
                            catch (Exception)
                            {
                                dropIndex = SC.GetPlayListIndexCount();
                            }

                            ThreadInfo threadInfo = new ThreadInfo(files, dropIndex);

                            QueueUserWork(new ParameterizedThreadStart(this.SC.NewThreadAction), threadInfo);
                        }
                    }
                    catch (Exception ee)
                    {
                        InteropHelper.NativeMB(ee.Message, 0, "Drop Collectioin", this.Handle);
                    }
                }

                /// <summary>
                /// Moves every row in dragCollection down by one, starting from the bottom so a
                /// lower row moves out of the way before the row above it: selection [3, 4] in six
                /// rows swaps 4 and 5, then 3 and 4, giving [4, 5]. Nothing moves when the list is
                /// empty or its last row is selected.
                /// </summary>
                private bool MoveSelectedRecordsDown()
                {
                    if (playListView.VirtualListSize == 0 || this.GetItem(playListView.VirtualListSize - 1).Selected)
                        return false;

                    for (int i = dragCollection.Length - 1; i >= 0; i--)
                    {
                        int currentPos = dragCollection[i];

                        if (this.SwapItems(currentPos + 1, currentPos))
                        {
                            this.dragCollection[i] = currentPos + 1;
                            // The cache is dropped after each swap, and only the two affected rows
                            // are redrawn.
                            this.ClearCache();
                            playListView.RedrawItems(currentPos, currentPos + 1, false);
                        }
                    }

                    playListView.Refresh();

                    return true;
                }

                /// <summary>
                /// Moves rows up one by one from the top: [2, 3] swaps 2 and 1, then 3 and 2,
                /// giving [1, 2]. Nothing moves when the list is empty or row 0 is selected.
                /// </summary>
                private bool MoveSelectedRecordsUp()
                {
                    if (playListView.VirtualListSize == 0 || this.GetItem(0).Selected)
                        return false;

                    for (int i = 0; i < dragCollection.Length; i++)
                    {
                        int currentPos = dragCollection[i];

                        if (this.SwapItems(currentPos, currentPos - 1))
                        {
                            this.dragCollection[i] = currentPos - 1;
                            this.ClearCache();
                            playListView.RedrawItems(currentPos - 1, currentPos, false);
                        }
                    }

                    playListView.Refresh();

                    return true;
                }

                /// <summary>
                /// Without a filter SC swaps the rows; in filter mode only tempStorage is
                /// reordered, after both indices are checked, and the Selected state of the items
                /// at both positions is flipped.
                /// </summary>
                private bool SwapItems(int l, int r)
                {
                    if (!this.filterEnabled)
                        return this.SC.SwapItems(l, r);
                    else
                    {
                        if (l >= this.tempStorage.Count || l < 0)
                            return false;

                        if (r >= this.tempStorage.Count || r < 0)
                            return false;

                        ListViewItem temp = this.tempStorage[l];

                        this.tempStorage[l] = this.tempStorage[r];
                        this.tempStorage[r] = temp;

                        this.tempStorage[l].Selected = !this.tempStorage[l].Selected;
                        this.tempStorage[r].Selected = !this.tempStorage[r].Selected;

                        return true;
                    }
                }

                /// <summary>
                /// Captures the selected rows in ascending order and starts a move session; returns
                /// false when nothing is selected.
                /// </summary>
                private bool BeginDrag()
                {
                    if (playListView.SelectedIndices.Count <= 0)
                        return false;

                    this.firstDragItemIdx = playListView.SelectedIndices[0];

                    dragCollection = new int[playListView.SelectedIndices.Count];

                    playListView.SelectedIndices.CopyTo(this.dragCollection, 0);

                    return true;
                }

            #endregion

            #region misc

                /// <summary>
                /// Runs the node menu item whose shortcut matches the key, for example F2 to rename
                /// a user playlist, unless the node's label is being edited.
                /// </summary>
                private void libraryTreeView_KeyDown(object sender, KeyEventArgs e)
                {
                    if (libraryTreeView.SelectedNode != null)
                    {
                        if (!libraryTreeView.SelectedNode.IsEditing)
                        {
                            if (libraryTreeView.SelectedNode.ContextMenuStrip != null)
                            {

                                foreach (ToolStripItem item in libraryTreeView.SelectedNode.ContextMenuStrip.Items)
                                {
                                    
                                    if (item is ToolStripMenuItem && (item as ToolStripMenuItem).ShortcutKeys == e.KeyData)
                                    {
                                        item.PerformClick();
                                    }
                                }

                            }
                        }
                    }
                }

                /// <summary>
                /// With rows selected, shortcuts of the item menu run, such as Delete to remove
                /// rows; otherwise shortcuts of the list's own menu, such as Ctrl+N. Only top-level
                /// menu items are searched, not submenus.
                /// </summary>
                private void playListView_KeyDown(object sender, KeyEventArgs e)
                {
                    if (playListView.SelectedIndices.Count > 0)
                    {

                        foreach (ToolStripItem item in playListItemCMS.Items)
                        {

                            if (item is ToolStripMenuItem && (item as ToolStripMenuItem).ShortcutKeys == e.KeyData)
                            {
                                item.PerformClick();
                                e.Handled = true;
                            }
                        }


                    }
                    else
                    {
                        foreach (ToolStripItem item in playListView.ContextMenuStrip.Items)
                        {

                            if (item is ToolStripMenuItem && (item as ToolStripMenuItem).ShortcutKeys == e.KeyData)
                            {
                                item.PerformClick();
                                e.Handled = true;
                            }
                        }
                    }
                }

                private void DeselectAllItems()
                {
                    if (playListView.SelectedIndices.Count == 0) return;

                    // A copy: deselecting changes the collection, which Mono enumerates live.
                    foreach (int idx in new System.Collections.ArrayList(playListView.SelectedIndices))
                        GetItem(idx).Selected = false;
                }

                /// <summary>
                /// Clears every selected row except the focused one, iterating over a copy as
                /// DeselectAllItems does.
                /// </summary>
                private void DeselectAllItemsExceptFocused()
                {
                    if (playListView.SelectedIndices.Count != 0)
                    {

                        foreach (int idx in new System.Collections.ArrayList(playListView.SelectedIndices))
                        {
                            ListViewItem temp = GetItem(idx);

                            if (!temp.Focused)
                                temp.Selected = false;
                        }
                    }
                }

            #endregion
           
            #region Visual properties

                /// <summary>
                /// Rebuilds the whole view: status bar first, then size 0 and an empty cache so no
                /// old rows are reused, then the real count unless a job runs, in which case SC's
                /// size event sets it later. The active row is reselected when still in range and
                /// scrolled into view.
                /// </summary>
                private void RefreshList()
                {

                    this.CalculatePLInfo();


                    this.playListView.VirtualListSize = 0;
                    this.ClearCache();

                    if(!this.actionIsStarted)
                    {
                        if (!filterEnabled)
                        {
                            this.playListView.VirtualListSize = this.SC.GetPlayListIndexCount();
                        }
                        else
                        {
                            this.playListView.VirtualListSize = this.tempStorage.Count;
                        }
                    }

                    this.playListView.Refresh();

                    if (this.activeItemIdx >= 0 && this.playListView.VirtualListSize > this.activeItemIdx)
                        this.GetItem(this.activeItemIdx).Selected = true;


                    this.playListView.EnsureVisible(this.activeItemIdx);
                }

                private void QuickRefresh()
                {
                    // простое обновление

                    CalculatePLInfo();

                    // Redraws only the rows last cached, after refreshing the count when no job
                    // runs. The range is clipped to the new size: 30 rows cached from 40 with a
                    // list now of 55 rows leaves 15, and rows 40 to 54 are redrawn.
                    if (this.m_cache != null)
                    {
                        int cachedCount = this.m_cache.Length;
                        // The first cached item's Index gives the start of the range.
                        int frstidx = this.m_cache[0].Index;

                        this.ClearCache();

                        if (!this.actionIsStarted)
                        {
                            if (this.filterEnabled)
                                this.playListView.VirtualListSize = this.tempStorage.Count;
                            else
                                this.playListView.VirtualListSize = this.SC.GetPlayListIndexCount();
                        }

                        while (frstidx + cachedCount > this.playListView.VirtualListSize)
                        {

                            cachedCount--;
                        }


                        playListView.RedrawItems(frstidx, frstidx + cachedCount-1, false);

                        if (this.activeItemIdx >= 0 && this.playListView.VirtualListSize > this.activeItemIdx)
                            this.GetItem(this.activeItemIdx).Selected = true;

                        this.playListView.EnsureVisible(this.activeItemIdx);
                    }
                    else
                    {
                        // Without a cache every row is redrawn.
                        playListView.RedrawItems(0, this.playListView.VirtualListSize - 1, false);

                        if (this.activeItemIdx >= 0 && this.playListView.VirtualListSize > this.activeItemIdx)
                            this.GetItem(this.activeItemIdx).Selected = true;

                        this.playListView.EnsureVisible(this.activeItemIdx);
                    }

                }
                
                // library

                private void RefreshCatalog()
                {

                        // Rebuilds the four catalog groups under All Music from SC's lists; each
                        // leaf's tag tells AfterSelect which kind of playlist its text names.
                        string[] artists = this.SC.GetDBSysPL(PlayListMode._ARTISTS);
                        string[] albums = this.SC.GetDBSysPL(PlayListMode._ALBUMS);
                        string[] genres = this.SC.GetDBSysPL(PlayListMode._GENRES);
                        string[] years = this.SC.GetDBSysPL(PlayListMode._YEARS);

                        foreach(TreeNode cur in this.libraryTreeView.Nodes["All Music"].Nodes)
                        {
                            // Old leaves are removed from each group before the new ones are
                            // added.
                            cur.Nodes.Clear();
                        }

                        foreach (string current in artists)
                        {
                            TreeNode plnode = new TreeNode(current);

                            plnode.Name = current;
                            plnode.Tag = PlayListMode._ARTISTS;
                            plnode.StateImageIndex = 2;

                            this.libraryTreeView.Nodes["All Music"].Nodes["By Artist"].Nodes.Add(plnode);
                        }

                        foreach (string current in albums)
                        {
                            TreeNode plnode = new TreeNode(current);

                            plnode.Name = current;
                            plnode.Tag = PlayListMode._ALBUMS;
                            plnode.StateImageIndex = 2;

                            this.libraryTreeView.Nodes["All Music"].Nodes["By Album"].Nodes.Add(plnode);
                        }

                        foreach (string current in genres)
                        {
                            TreeNode plnode = new TreeNode(current);

                            plnode.Name = current;
                            plnode.Tag = PlayListMode._GENRES;
                            plnode.StateImageIndex = 2;

                            this.libraryTreeView.Nodes["All Music"].Nodes["By Genre"].Nodes.Add(plnode);
                        }

                        foreach (string current in years)
                        {
                            TreeNode plnode = new TreeNode(current);

                            plnode.Name = current;
                            plnode.Tag = PlayListMode._YEARS;
                            plnode.StateImageIndex = 2;

                            this.libraryTreeView.Nodes["All Music"].Nodes["By Year"].Nodes.Add(plnode);
                        }

                        // The selection is saved and set again around the sort.
                        TreeNode selectedNode = this.libraryTreeView.SelectedNode;

                        this.libraryTreeView.Sort();

                        this.libraryTreeView.SelectedNode = selectedNode;
                
                }

                private void RefreshUserPLs()
                {
                    // When SC returns null the existing user playlist nodes, including Default,
                    // stay; otherwise they are all replaced.
                    string[] plsFromDB = this.SC.GetDBSysPL(PlayListMode._USER_DEFINED);

                    if (plsFromDB == null) return;

                    this.libraryTreeView.Nodes["My Playlists"].Nodes.Clear();

                    foreach (string current in plsFromDB)
                    {
                        TreeNode plnode = new TreeNode(current);

                        plnode.Name = current;
                        plnode.Tag = PlayListMode._USER_DEFINED;
                        plnode.ContextMenuStrip = uplCMS;
                        plnode.StateImageIndex = 7;

                        this.libraryTreeView.Nodes["My Playlists"].Nodes.Add(plnode);
                    }

                    TreeNode selectedNode = this.libraryTreeView.SelectedNode;

                    this.libraryTreeView.Sort();

                    this.libraryTreeView.SelectedNode = selectedNode;
                }

                /// <summary>
                /// Row of the first selected index; throws when nothing is selected.
                /// </summary>
                private ListViewItem GetCurrentLVI()
                {
                    if (!filterEnabled)
                        return SC.GetAItem(playListView.SelectedIndices[0]);
                    else
                        return tempStorage[playListView.SelectedIndices[0]];
                }

                /// <summary>
                /// Flips selection on the rows between two indices, skipping firstItemIdx. Moving
                /// down from 2 to 5 flips rows 3, 4 and 5; moving up from 5 to 2 also flips 3, 4
                /// and 5, so the row with the larger index is included and the smaller one is not.
                /// </summary>
                private void SelectItemsRange(int prevItemIdx, int curItemIdx)
                {
                    int diff = prevItemIdx - curItemIdx;

                    bool isPositive = true;
                    if (diff > 0) isPositive = false;
                    else diff = -diff;

                    for (int i = 0, idx = (isPositive)? prevItemIdx + 1: curItemIdx + 1; i < diff; i++, idx++)
                    {
                        if (idx == this.firstItemIdx) continue;

                        ListViewItem temp = this.GetItem(idx);
                        temp.Selected = !temp.Selected;
                    }
                }

            #endregion

            #region addItemsToNewPlaylistToolStripMenuItem_Click

                /// <summary>
                /// Paths of the selected rows are read before CreateUPL, because the new playlist
                /// then replaces the view; a job thread inserts the files at 0 in it. Cancelling
                /// the name dialog or giving an empty name adds nothing.
                /// </summary>
                private void addItemsToNewPlaylistToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        if (!actionIsStarted)
                        {
                            List<string> fileNamesBuffer = new List<string>();

                            foreach (int idx in this.playListView.SelectedIndices)
                            {
                                fileNamesBuffer.Add(GetItemAF(idx).AFileInfo.FullName);
                            }

                            string[] buffer = fileNamesBuffer.ToArray();

                            string res = CreateUPL();
                            if (string.IsNullOrEmpty(res)) return;

                            ThreadInfo threadInfo = new ThreadInfo(buffer, 0);

                            QueueUserWork(new ParameterizedThreadStart(this.SC.NewThreadAction), threadInfo);
                        }
                    }
                    catch (Exception ee)
                    {
                        InteropHelper.NativeMB(ee.Message, 0, "Add tracks into new PL", this.Handle);
                    }
                }

                /// <summary>
                /// Proposes a free "My playlist" name, lets the user edit it and creates the
                /// playlist; a name already in use gets a number, so "Rock" becomes "Rock (1)" when
                /// taken. Returns null on cancel, an empty string when the box was cleared,
                /// otherwise the name used.
                /// </summary>
                private string CreateUPL()
                {
                    string emptyName = FindEmptyAutoName("My playlist");

                    if (!InteropHelper.QueryNewPlayListName(ref emptyName)) return null;

                    if ((emptyName != ""))
                    {
                        if (SC.PlExists(emptyName, PlayListMode._USER_DEFINED))
                        {
                            emptyName = FindEmptyAutoName(emptyName);
                        }

                        this.AddNewPL(emptyName);
                    }
                    return emptyName;
                }

                private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
                {
                    // The submenu is rebuilt on each opening with one item per user playlist, each
                    // wired to newPLItem_Click.
                    plListCMS.Items.Clear();

                    foreach (TreeNode node in libraryTreeView.Nodes["My Playlists"].Nodes)
                    {
                        CustomToolStripMenuItem target = new CustomToolStripMenuItem(node.Text);
                        target.Click += new EventHandler(this.newPLItem_Click);

                        this.plListCMS.Items.Add(target);
                    }
                }

                /// <summary>
                /// Copies the selected rows' paths first, then selects the target playlist by its
                /// key, which switches SC to it, and inserts the files at 0 on a job thread.
                /// </summary>
                private void newPLItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        if (!actionIsStarted)
                        {
                            List<string> fileNamesBuffer = new List<string>();

                            foreach (int idx in this.playListView.SelectedIndices)
                            {
                                fileNamesBuffer.Add(GetItemAF(idx).AFileInfo.FullName);
                            }

                            string[] buffer = fileNamesBuffer.ToArray();

                            string plName = ((CustomToolStripMenuItem)sender).Text;

                            this.libraryTreeView.SelectedNode = this.libraryTreeView.Nodes["My Playlists"].Nodes[this.libraryTreeView.Nodes["My Playlists"].Nodes.IndexOfKey(plName)];

                            if (plName != null)
                            {
                                ThreadInfo threadInfo = new ThreadInfo(buffer, 0);

                                QueueUserWork(new ParameterizedThreadStart(this.SC.NewThreadAction), threadInfo);
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        InteropHelper.NativeMB(ee.Message, 0, "Add tracks into PL", this.Handle);
                    }
                }

                private void fileInfoRTB_MouseDown(object sender, MouseEventArgs e)
                {
                    // Clicking the info box hands focus back to the list, so the list's keyboard
                    // shortcuts keep working.
                    this.playListView.Focus();
                }


            #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for the context menus; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel gripPanel;
        private System.Windows.Forms.ToolStrip gripToolStrip;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.ToolStripButton showLibraryBTN;
        private System.Windows.Forms.ToolStripButton showFileInfoBtn;
        private System.Windows.Forms.ToolStripButton createNewPlBTN;
        private System.Windows.Forms.ToolStripButton addTracksToPlBTN;
        private System.Windows.Forms.ToolStripButton removeCurPlBTN;
        private System.Windows.Forms.ToolStripButton openPlBTN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cleanDbBTN;
        private System.Windows.Forms.ToolStripButton moveUpBTN;
        /// <summary>
        /// Filter box; each text change filters the playlist again.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox searchRequestTB;
        private System.Windows.Forms.SplitContainer libSplitContainer;
        private System.Windows.Forms.TreeView libraryTreeView;
        /// <summary>
        /// Virtual-mode list whose rows come from CacheVirtualItems and RetrieveVirtualItem; its
        /// SortMgr handles sorting and filter mode.
        /// </summary>
        private PlayListView playListView;
        private System.Windows.Forms.ContextMenuStrip playListItemCMS;
        private CustomToolStripMenuItem editFileTagToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator4;
        private CustomToolStripMenuItem playTrackToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator5;
        private CustomToolStripMenuItem removeToolStripMenuItem;
        private CustomToolStripMenuItem cropToolStripMenuItem;
        private CustomToolStripMenuItem toolStripMenuItem1;
        private CustomToolStripMenuItem rateToolStripMenuItem;
        private CustomToolStripMenuItem currentRate1ToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator7;
        private CustomToolStripMenuItem setToolStripMenuItem;
        private CustomToolStripMenuItem rate4ToolStripMenuItem;
        private CustomToolStripMenuItem rate3ToolStripMenuItem;
        private CustomToolStripMenuItem rate2ToolStripMenuItem;
        private CustomToolStripMenuItem rate1ToolStripMenuItem;
        private CustomToolStripMenuItem rate0ToolStripMenuItem;
        private CustomToolStripMenuItem rate1ToolStripMenuItem1;
        private CustomToolStripMenuItem rate2ToolStripMenuItem1;
        private CustomToolStripMenuItem rate3ToolStripMenuItem1;
        private CustomToolStripMenuItem rate4ToolStripMenuItem1;
        private CustomToolStripMenuItem rate5ToolStripMenuItem;
        private CustomToolStripMenuItem massTaggerToolStripMenuItem;
        private CustomToolStripMenuItem massRemoverToolStripMenuItem;
        private CustomToolStripMenuItem clearListToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        /// <summary>
        /// Context menu attached to each user playlist node.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip uplCMS;
        /// <summary>
        /// Shared by adding files and opening playlists; each sets the dialog's filter before
        /// showing it.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDlg;
        private CustomToolStripMenuItem refreshListToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog savePlFIleDlg;
        private System.Windows.Forms.ContextMenuStrip dataBaseLibCMS;
        private CustomToolStripMenuItem refreshToolStripMenuItem;
        private CustomToolStripMenuItem findObjectToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip playListCMS;
        private CustomToolStripMenuItem createNewPlayListToolStripMenuItem;
        private CustomToolStripMenuItem deletePlayListToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip statusPanel;
        /// <summary>
        /// Progress bar set by ChangeProgress from SC's progress events.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar statusPB;
        private System.Windows.Forms.ToolStripLabel statusLabel;
        private System.Windows.Forms.ToolStripLabel sizeLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripLabel trackNumLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton removeItemsBTN;
        private System.Windows.Forms.ToolStripLabel totalPLTimeLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private CustomToolStripMenuItem removeDeadEntriesToolStripMenuItem;
        private CustomToolStripMenuItem clearDatabaseToolStripMenuItem;
        private CustomToolStripMenuItem reloadToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog folderOpeningDlg;
        private System.Windows.Forms.ContextMenuStrip myPlsCMS;
        private CustomToolStripMenuItem createNewPlaylistToolStripMenuItem1;
        /// <summary>
        /// Read-only multiline info box filled by ShowFileInfo.
        /// </summary>
        private System.Windows.Forms.TextBox fileInfoRTB;
        private System.Windows.Forms.ToolStripLabel filterLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private CustomToolStripMenuItem addFilesToolStripMenuItem;
        private CustomToolStripMenuItem addFolderToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton moveDownBTN;
        private CustomToolStripMenuItem deleteToolStripMenuItem;
        private CustomToolStripMenuItem addFoldersToolStripMenuItem;
        private CustomToolStripMenuItem addFilesToolStripMenuItem1;
        private CustomToolStripMenuItem createNewToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator8;
        private CustomToolStripMenuItem openPlaylistToolStripMenuItem;
        private CustomToolStripMenuItem deletePlayListToolStripMenuItem;
        private CustomToolStripMenuItem renamePlaylistToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator10;
        private CustomToolStripMenuItem saveAsToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator15;
        private CustomToolStripMenuItem addItemsToNewPlaylistToolStripMenuItem;
        private CustomToolStripMenuItem addItemsIntoExistingPlaylistToolStripMenuItem;
        private CustomToolStripSeparator toolStripSeparator16;
        /// <summary>
        /// Submenu listing user playlists, rebuilt by contextMenuStrip1_Opening.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip plListCMS;
        private CustomToolStripMenuItem toolStripMenuItem2;
        private CustomToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("By Artist");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("By Album");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("By Genre");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("By Year");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("All Music", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Default");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("My Playlists", new System.Windows.Forms.TreeNode[] {
            treeNode6});
            this.dataBaseLibCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new CustomToolStripMenuItem();
            this.reloadToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator15 = new CustomToolStripSeparator();
            this.removeDeadEntriesToolStripMenuItem = new CustomToolStripMenuItem();
            this.clearDatabaseToolStripMenuItem = new CustomToolStripMenuItem();
            this.uplCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFilesToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.addFoldersToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator8 = new CustomToolStripSeparator();
            this.createNewToolStripMenuItem = new CustomToolStripMenuItem();
            this.openPlaylistToolStripMenuItem = new CustomToolStripMenuItem();
            this.deletePlayListToolStripMenuItem = new CustomToolStripMenuItem();
            this.renamePlaylistToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator10 = new CustomToolStripSeparator();
            this.saveAsToolStripMenuItem = new CustomToolStripMenuItem();
            this.myPlsCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createNewPlaylistToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.playListCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFilesToolStripMenuItem = new CustomToolStripMenuItem();
            this.addFolderToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator6 = new CustomToolStripSeparator();
            this.createNewPlayListToolStripMenuItem = new CustomToolStripMenuItem();
            this.deletePlayListToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.gripPanel = new System.Windows.Forms.Panel();
            this.gripToolStrip = new System.Windows.Forms.ToolStrip();
            this.showLibraryBTN = new System.Windows.Forms.ToolStripButton();
            this.showFileInfoBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.createNewPlBTN = new System.Windows.Forms.ToolStripButton();
            this.addTracksToPlBTN = new System.Windows.Forms.ToolStripButton();
            this.removeCurPlBTN = new System.Windows.Forms.ToolStripButton();
            this.openPlBTN = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpBTN = new System.Windows.Forms.ToolStripButton();
            this.moveDownBTN = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cleanDbBTN = new System.Windows.Forms.ToolStripButton();
            this.removeItemsBTN = new System.Windows.Forms.ToolStripButton();
            this.filterLabel = new System.Windows.Forms.ToolStripLabel();
            this.searchRequestTB = new System.Windows.Forms.ToolStripTextBox();
            this.playListItemCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addItemsToNewPlaylistToolStripMenuItem = new CustomToolStripMenuItem();
            this.addItemsIntoExistingPlaylistToolStripMenuItem = new CustomToolStripMenuItem();
            this.plListCMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new CustomToolStripMenuItem();
            this.toolStripSeparator16 = new CustomToolStripSeparator();
            this.editFileTagToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator4 = new CustomToolStripSeparator();
            this.playTrackToolStripMenuItem = new CustomToolStripMenuItem();
            this.findObjectToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator5 = new CustomToolStripSeparator();
            this.refreshListToolStripMenuItem = new CustomToolStripMenuItem();
            this.cropToolStripMenuItem = new CustomToolStripMenuItem();
            this.clearListToolStripMenuItem = new CustomToolStripMenuItem();
            this.removeToolStripMenuItem = new CustomToolStripMenuItem();
            this.deleteToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripMenuItem1 = new CustomToolStripMenuItem();
            this.rateToolStripMenuItem = new CustomToolStripMenuItem();
            this.currentRate1ToolStripMenuItem = new CustomToolStripMenuItem();
            this.toolStripSeparator7 = new CustomToolStripSeparator();
            this.setToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate4ToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate3ToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate2ToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate1ToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate0ToolStripMenuItem = new CustomToolStripMenuItem();
            this.rate1ToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.rate2ToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.rate3ToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.rate4ToolStripMenuItem1 = new CustomToolStripMenuItem();
            this.rate5ToolStripMenuItem = new CustomToolStripMenuItem();
            this.massTaggerToolStripMenuItem = new CustomToolStripMenuItem();
            this.massRemoverToolStripMenuItem = new CustomToolStripMenuItem();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.savePlFIleDlg = new System.Windows.Forms.SaveFileDialog();
            this.statusPanel = new System.Windows.Forms.ToolStrip();
            this.statusPB = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator11 = new CustomToolStripSeparator();
            this.sizeLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.trackNumLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.totalPLTimeLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.folderOpeningDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.libSplitContainer = new System.Windows.Forms.SplitContainer();
            this.libraryTreeView = new System.Windows.Forms.TreeView();
            this.fileInfoRTB = new System.Windows.Forms.TextBox();
            this.playListView = new PlayListView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dataBaseLibCMS.SuspendLayout();
            this.uplCMS.SuspendLayout();
            this.myPlsCMS.SuspendLayout();
            this.playListCMS.SuspendLayout();
            this.gripPanel.SuspendLayout();
            this.gripToolStrip.SuspendLayout();
            this.playListItemCMS.SuspendLayout();
            this.plListCMS.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.libSplitContainer.Panel1.SuspendLayout();
            this.libSplitContainer.Panel2.SuspendLayout();
            this.libSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataBaseLibCMS
            // 
            this.dataBaseLibCMS.DropShadowEnabled = false;
            this.dataBaseLibCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.reloadToolStripMenuItem,
            this.toolStripSeparator15,
            this.removeDeadEntriesToolStripMenuItem,
            this.clearDatabaseToolStripMenuItem});
            this.dataBaseLibCMS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.dataBaseLibCMS.Name = "dataBaseLibCMS";
            this.dataBaseLibCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.dataBaseLibCMS.ShowCheckMargin = true;
            this.dataBaseLibCMS.ShowImageMargin = false;
            this.dataBaseLibCMS.Size = new System.Drawing.Size(247, 98);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // reloadToolStripMenuItem
            // 
            this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
            this.reloadToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.R;
            this.reloadToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.reloadToolStripMenuItem.Text = "Reload";
            this.reloadToolStripMenuItem.Click += new System.EventHandler(this.reloadToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(243, 6);
            // 
            // removeDeadEntriesToolStripMenuItem
            // 
            this.removeDeadEntriesToolStripMenuItem.Name = "removeDeadEntriesToolStripMenuItem";
            this.removeDeadEntriesToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D;
            this.removeDeadEntriesToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.removeDeadEntriesToolStripMenuItem.Text = "Remove Dead Entries";
            this.removeDeadEntriesToolStripMenuItem.Click += new System.EventHandler(this.removeDeadEntriesToolStripMenuItem_Click);
            // 
            // clearDatabaseToolStripMenuItem
            // 
            this.clearDatabaseToolStripMenuItem.Name = "clearDatabaseToolStripMenuItem";
            this.clearDatabaseToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E;
            this.clearDatabaseToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.clearDatabaseToolStripMenuItem.Text = "Clear Library";
            this.clearDatabaseToolStripMenuItem.Click += new System.EventHandler(this.clearDatabaseToolStripMenuItem_Click);
            // 
            // uplCMS
            // 
            this.uplCMS.DropShadowEnabled = false;
            this.uplCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem1,
            this.addFoldersToolStripMenuItem,
            this.toolStripSeparator8,
            this.createNewToolStripMenuItem,
            this.openPlaylistToolStripMenuItem,
            this.deletePlayListToolStripMenuItem,
            this.renamePlaylistToolStripMenuItem,
            this.toolStripSeparator10,
            this.saveAsToolStripMenuItem});
            this.uplCMS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.uplCMS.Name = "libraryCM";
            this.uplCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.uplCMS.ShowImageMargin = false;
            this.uplCMS.Size = new System.Drawing.Size(182, 170);
            this.uplCMS.Opening += new System.ComponentModel.CancelEventHandler(this.plLibCM_Opening);
            // 
            // addFilesToolStripMenuItem1
            // 
            this.addFilesToolStripMenuItem1.Name = "addFilesToolStripMenuItem1";
            this.addFilesToolStripMenuItem1.Size = new System.Drawing.Size(181, 22);
            this.addFilesToolStripMenuItem1.Text = "Add &File(s)";
            this.addFilesToolStripMenuItem1.Click += new System.EventHandler(this.addFilesToolStripMenuItem1_Click);
            // 
            // addFoldersToolStripMenuItem
            // 
            this.addFoldersToolStripMenuItem.Name = "addFoldersToolStripMenuItem";
            this.addFoldersToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.addFoldersToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.addFoldersToolStripMenuItem.Text = "Add &Directory";
            this.addFoldersToolStripMenuItem.Click += new System.EventHandler(this.addFoldersToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(178, 6);
            // 
            // createNewToolStripMenuItem
            // 
            this.createNewToolStripMenuItem.Name = "createNewToolStripMenuItem";
            this.createNewToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.createNewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.createNewToolStripMenuItem.Text = "&Create New Playlist";
            this.createNewToolStripMenuItem.Click += new System.EventHandler(this.createNewPlBTN_Click);
            // 
            // openPlaylistToolStripMenuItem
            // 
            this.openPlaylistToolStripMenuItem.Name = "openPlaylistToolStripMenuItem";
            this.openPlaylistToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openPlaylistToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.openPlaylistToolStripMenuItem.Text = "&Open Playlist";
            this.openPlaylistToolStripMenuItem.Click += new System.EventHandler(this.openPlBTN_Click);
            // 
            // deletePlayListToolStripMenuItem
            // 
            this.deletePlayListToolStripMenuItem.Name = "deletePlayListToolStripMenuItem";
            this.deletePlayListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deletePlayListToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.deletePlayListToolStripMenuItem.Text = "&Remove Playlist";
            this.deletePlayListToolStripMenuItem.Click += new System.EventHandler(this.removeCurPlBTN_Click);
            // 
            // renamePlaylistToolStripMenuItem
            // 
            this.renamePlaylistToolStripMenuItem.Name = "renamePlaylistToolStripMenuItem";
            this.renamePlaylistToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.renamePlaylistToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.renamePlaylistToolStripMenuItem.Text = "Rename &Playlist";
            this.renamePlaylistToolStripMenuItem.Click += new System.EventHandler(this.renamePlaylistToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(178, 6);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.saveAsToolStripMenuItem.Text = "&Save Playlist As";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // myPlsCMS
            // 
            this.myPlsCMS.DropShadowEnabled = false;
            this.myPlsCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createNewPlaylistToolStripMenuItem1});
            this.myPlsCMS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.myPlsCMS.Name = "allMusCMS";
            this.myPlsCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.myPlsCMS.ShowCheckMargin = true;
            this.myPlsCMS.ShowImageMargin = false;
            this.myPlsCMS.Size = new System.Drawing.Size(207, 26);
            // 
            // createNewPlaylistToolStripMenuItem1
            // 
            this.createNewPlaylistToolStripMenuItem1.Name = "createNewPlaylistToolStripMenuItem1";
            this.createNewPlaylistToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.createNewPlaylistToolStripMenuItem1.Size = new System.Drawing.Size(206, 22);
            this.createNewPlaylistToolStripMenuItem1.Text = "Create New Playlist";
            this.createNewPlaylistToolStripMenuItem1.Click += new System.EventHandler(this.createNewPlBTN_Click);
            // 
            // playListCMS
            // 
            this.playListCMS.DropShadowEnabled = false;
            this.playListCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addFilesToolStripMenuItem,
            this.addFolderToolStripMenuItem,
            this.toolStripSeparator6,
            this.createNewPlayListToolStripMenuItem,
            this.deletePlayListToolStripMenuItem1});
            this.playListCMS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.playListCMS.Name = "playListCMS";
            this.playListCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.playListCMS.ShowCheckMargin = true;
            this.playListCMS.ShowImageMargin = false;
            this.playListCMS.Size = new System.Drawing.Size(210, 98);
            this.playListCMS.Opening += new System.ComponentModel.CancelEventHandler(this.playListCMS_Opening);
            // 
            // addFilesToolStripMenuItem
            // 
            this.addFilesToolStripMenuItem.Name = "addFilesToolStripMenuItem";
            this.addFilesToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.addFilesToolStripMenuItem.Text = "Add &File(s)";
            this.addFilesToolStripMenuItem.Click += new System.EventHandler(this.addFilesToolStripMenuItem1_Click);
            // 
            // addFolderToolStripMenuItem
            // 
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.addFolderToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.addFolderToolStripMenuItem.Text = "Add &Directory";
            this.addFolderToolStripMenuItem.Click += new System.EventHandler(this.addFoldersToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(206, 6);
            // 
            // createNewPlayListToolStripMenuItem
            // 
            this.createNewPlayListToolStripMenuItem.Name = "createNewPlayListToolStripMenuItem";
            this.createNewPlayListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.createNewPlayListToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.createNewPlayListToolStripMenuItem.Text = "&Create New PlayList";
            this.createNewPlayListToolStripMenuItem.Click += new System.EventHandler(this.createNewPlBTN_Click);
            // 
            // deletePlayListToolStripMenuItem1
            // 
            this.deletePlayListToolStripMenuItem1.Name = "deletePlayListToolStripMenuItem1";
            this.deletePlayListToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete;
            this.deletePlayListToolStripMenuItem1.Size = new System.Drawing.Size(209, 22);
            this.deletePlayListToolStripMenuItem1.Text = "&Remove PlayList";
            this.deletePlayListToolStripMenuItem1.Click += new System.EventHandler(this.removeCurPlBTN_Click);
            // 
            // gripPanel
            // 
            this.gripPanel.Controls.Add(this.gripToolStrip);
            this.gripPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.gripPanel.Location = new System.Drawing.Point(0, 0);
            this.gripPanel.Name = "gripPanel";
            this.gripPanel.Size = new System.Drawing.Size(722, 33);
            this.gripPanel.TabIndex = 0;
            // 
            // gripToolStrip
            // 
            this.gripToolStrip.AutoSize = false;
            this.gripToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gripToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.gripToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.gripToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.gripToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLibraryBTN,
            this.showFileInfoBtn,
            this.toolStripSeparator9,
            this.createNewPlBTN,
            this.addTracksToPlBTN,
            this.removeCurPlBTN,
            this.openPlBTN,
            this.toolStripSeparator2,
            this.moveUpBTN,
            this.moveDownBTN,
            this.toolStripSeparator3,
            this.cleanDbBTN,
            this.removeItemsBTN,
            this.filterLabel,
            this.searchRequestTB});
            this.gripToolStrip.Location = new System.Drawing.Point(0, 0);
            this.gripToolStrip.Name = "gripToolStrip";
            this.gripToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.gripToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.gripToolStrip.Size = new System.Drawing.Size(722, 33);
            this.gripToolStrip.TabIndex = 0;
            // 
            // showLibraryBTN
            // 
            this.showLibraryBTN.Checked = Properties.Settings.Default.showLibBtnChecked;
            this.showLibraryBTN.CheckOnClick = true;
            this.showLibraryBTN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLibraryBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showLibraryBTN.Name = "showLibraryBTN";
            this.showLibraryBTN.Size = new System.Drawing.Size(23, 30);
            this.showLibraryBTN.ToolTipText = "Show/Hide Library";
            this.showLibraryBTN.CheckedChanged += new System.EventHandler(this.showLibraryBTN_CheckedChanged);
            // 
            // showFileInfoBtn
            // 
            this.showFileInfoBtn.Checked = Properties.Settings.Default.showInfoBtnChecked;
            this.showFileInfoBtn.CheckOnClick = true;
            this.showFileInfoBtn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showFileInfoBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.showFileInfoBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showFileInfoBtn.Name = "showFileInfoBtn";
            this.showFileInfoBtn.Size = new System.Drawing.Size(23, 30);
            this.showFileInfoBtn.ToolTipText = "Show/Hide Info Panel";
            this.showFileInfoBtn.CheckedChanged += new System.EventHandler(this.showFileInfoBtn_CheckedChanged);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 33);
            // 
            // createNewPlBTN
            // 
            this.createNewPlBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.createNewPlBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.createNewPlBTN.Name = "createNewPlBTN";
            this.createNewPlBTN.Size = new System.Drawing.Size(23, 30);
            this.createNewPlBTN.ToolTipText = "Create New Playlist";
            this.createNewPlBTN.Click += new System.EventHandler(this.createNewPlBTN_Click);
            // 
            // addTracksToPlBTN
            // 
            this.addTracksToPlBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addTracksToPlBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addTracksToPlBTN.Name = "addTracksToPlBTN";
            this.addTracksToPlBTN.Size = new System.Drawing.Size(23, 30);
            this.addTracksToPlBTN.ToolTipText = "Add Files to Playlist";
            this.addTracksToPlBTN.Click += new System.EventHandler(this.addFilesToolStripMenuItem1_Click);
            // 
            // removeCurPlBTN
            // 
            this.removeCurPlBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeCurPlBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeCurPlBTN.Name = "removeCurPlBTN";
            this.removeCurPlBTN.Size = new System.Drawing.Size(23, 30);
            this.removeCurPlBTN.ToolTipText = "Remove Current Playlist";
            this.removeCurPlBTN.Click += new System.EventHandler(this.removeCurPlBTN_Click);
            // 
            // openPlBTN
            // 
            this.openPlBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openPlBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openPlBTN.Name = "openPlBTN";
            this.openPlBTN.Size = new System.Drawing.Size(23, 30);
            this.openPlBTN.ToolTipText = "Open Playlist";
            this.openPlBTN.Click += new System.EventHandler(this.openPlBTN_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
            // 
            // moveUpBTN
            // 
            this.moveUpBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveUpBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpBTN.Name = "moveUpBTN";
            this.moveUpBTN.Size = new System.Drawing.Size(23, 30);
            this.moveUpBTN.ToolTipText = "Move Selected Track(s) Up";
            this.moveUpBTN.Click += new System.EventHandler(this.moveUpBTN_Click);
            // 
            // moveDownBTN
            // 
            this.moveDownBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveDownBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownBTN.Name = "moveDownBTN";
            this.moveDownBTN.Size = new System.Drawing.Size(23, 30);
            this.moveDownBTN.ToolTipText = "Move Selected Track(s) Down";
            this.moveDownBTN.Click += new System.EventHandler(this.moveDownBTN_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 33);
            // 
            // cleanDbBTN
            // 
            this.cleanDbBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.cleanDbBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cleanDbBTN.Name = "cleanDbBTN";
            this.cleanDbBTN.Size = new System.Drawing.Size(23, 30);
            this.cleanDbBTN.ToolTipText = "Clean Track Database";
            this.cleanDbBTN.Click += new System.EventHandler(this.cleanDbBTN_Click);
            // 
            // removeItemsBTN
            // 
            this.removeItemsBTN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeItemsBTN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeItemsBTN.Name = "removeItemsBTN";
            this.removeItemsBTN.Size = new System.Drawing.Size(23, 30);
            this.removeItemsBTN.ToolTipText = "Remove Non-existing Items";
            this.removeItemsBTN.Click += new System.EventHandler(this.removeItemsBTN_Click);
            // 
            // filterLabel
            // 
            this.filterLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.filterLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.filterLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.filterLabel.Name = "filterLabel";
            this.filterLabel.Size = new System.Drawing.Size(77, 30);
            this.filterLabel.Text = "Tracks Filter";
            // 
            // searchRequestTB
            // 
            this.searchRequestTB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchRequestTB.AutoSize = false;
            this.searchRequestTB.BackColor = System.Drawing.SystemColors.Info;
            this.searchRequestTB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchRequestTB.MaxLength = 150;
            this.searchRequestTB.Name = "searchRequestTB";
            this.searchRequestTB.Size = new System.Drawing.Size(150, 21);
            this.searchRequestTB.ToolTipText = "Place here filter text";
            this.searchRequestTB.ModifiedChanged += new System.EventHandler(this.searchRequestTB_ModifiedChanged);
            this.searchRequestTB.TextChanged += new System.EventHandler(this.searchRequestTB_TextChanged);
            // 
            // playListItemCMS
            // 
            this.playListItemCMS.DropShadowEnabled = false;
            this.playListItemCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addItemsToNewPlaylistToolStripMenuItem,
            this.addItemsIntoExistingPlaylistToolStripMenuItem,
            this.toolStripSeparator16,
            this.editFileTagToolStripMenuItem,
            this.toolStripSeparator4,
            this.playTrackToolStripMenuItem,
            this.findObjectToolStripMenuItem,
            this.toolStripSeparator5,
            this.refreshListToolStripMenuItem,
            this.cropToolStripMenuItem,
            this.clearListToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem1,
            this.massTaggerToolStripMenuItem,
            this.massRemoverToolStripMenuItem});
            this.playListItemCMS.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.playListItemCMS.Name = "contextMenuStrip1";
            this.playListItemCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.playListItemCMS.ShowCheckMargin = true;
            this.playListItemCMS.ShowImageMargin = false;
            this.playListItemCMS.Size = new System.Drawing.Size(218, 308);
            // 
            // addItemsToNewPlaylistToolStripMenuItem
            // 
            this.addItemsToNewPlaylistToolStripMenuItem.Name = "addItemsToNewPlaylistToolStripMenuItem";
            this.addItemsToNewPlaylistToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.addItemsToNewPlaylistToolStripMenuItem.Text = "Add Item(s) To New Playlist";
            this.addItemsToNewPlaylistToolStripMenuItem.Click += new System.EventHandler(this.addItemsToNewPlaylistToolStripMenuItem_Click);
            // 
            // addItemsIntoExistingPlaylistToolStripMenuItem
            // 
            this.addItemsIntoExistingPlaylistToolStripMenuItem.DropDown = this.plListCMS;
            this.addItemsIntoExistingPlaylistToolStripMenuItem.Name = "addItemsIntoExistingPlaylistToolStripMenuItem";
            this.addItemsIntoExistingPlaylistToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.addItemsIntoExistingPlaylistToolStripMenuItem.Text = "Add Item(s) To Playlist";
            // 
            // plListCMS
            // 
            this.plListCMS.DropShadowEnabled = false;
            this.plListCMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.plListCMS.Name = "contextMenuStrip1";
            this.plListCMS.OwnerItem = this.addItemsIntoExistingPlaylistToolStripMenuItem;
            this.plListCMS.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.plListCMS.ShowCheckMargin = true;
            this.plListCMS.ShowImageMargin = false;
            this.plListCMS.Size = new System.Drawing.Size(68, 26);
            this.plListCMS.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(67, 22);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(214, 6);
            // 
            // editFileTagToolStripMenuItem
            // 
            this.editFileTagToolStripMenuItem.Name = "editFileTagToolStripMenuItem";
            this.editFileTagToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.editFileTagToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.editFileTagToolStripMenuItem.Text = "&Edit File Tag";
            this.editFileTagToolStripMenuItem.Click += new System.EventHandler(this.editFileTagToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(214, 6);
            // 
            // playTrackToolStripMenuItem
            // 
            this.playTrackToolStripMenuItem.Name = "playTrackToolStripMenuItem";
            this.playTrackToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.playTrackToolStripMenuItem.Text = "&Play Track";
            this.playTrackToolStripMenuItem.Click += new System.EventHandler(this.playTrackToolStripMenuItem_Click);
            // 
            // findObjectToolStripMenuItem
            // 
            this.findObjectToolStripMenuItem.Name = "findObjectToolStripMenuItem";
            this.findObjectToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.findObjectToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.findObjectToolStripMenuItem.Text = "&Find target";
            this.findObjectToolStripMenuItem.Click += new System.EventHandler(this.findObjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(214, 6);
            // 
            // refreshListToolStripMenuItem
            // 
            this.refreshListToolStripMenuItem.Name = "refreshListToolStripMenuItem";
            this.refreshListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshListToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.refreshListToolStripMenuItem.Text = "Refresh List";
            this.refreshListToolStripMenuItem.Click += new System.EventHandler(this.refreshListToolStripMenuItem_Click);
            // 
            // cropToolStripMenuItem
            // 
            this.cropToolStripMenuItem.Name = "cropToolStripMenuItem";
            this.cropToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.cropToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.cropToolStripMenuItem.Text = "&Crop";
            this.cropToolStripMenuItem.Click += new System.EventHandler(this.cropToolStripMenuItem_Click);
            // 
            // clearListToolStripMenuItem
            // 
            this.clearListToolStripMenuItem.Name = "clearListToolStripMenuItem";
            this.clearListToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
            this.clearListToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.clearListToolStripMenuItem.Text = "Clear &List";
            this.clearListToolStripMenuItem.Click += new System.EventHandler(this.clearListToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.removeToolStripMenuItem.Text = "&Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Enabled = false;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete;
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.deleteToolStripMenuItem.Text = "&Empty Catalog Data";
            this.deleteToolStripMenuItem.Visible = false;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rateToolStripMenuItem,
            this.currentRate1ToolStripMenuItem,
            this.toolStripSeparator7,
            this.setToolStripMenuItem,
            this.rate4ToolStripMenuItem,
            this.rate3ToolStripMenuItem,
            this.rate2ToolStripMenuItem,
            this.rate1ToolStripMenuItem,
            this.rate0ToolStripMenuItem,
            this.rate1ToolStripMenuItem1,
            this.rate2ToolStripMenuItem1,
            this.rate3ToolStripMenuItem1,
            this.rate4ToolStripMenuItem1,
            this.rate5ToolStripMenuItem});
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 22);
            this.toolStripMenuItem1.Text = "Track Rating";
            this.toolStripMenuItem1.Visible = false;
            // 
            // rateToolStripMenuItem
            // 
            this.rateToolStripMenuItem.Name = "rateToolStripMenuItem";
            this.rateToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rateToolStripMenuItem.Text = "Current Rate +1 ";
            // 
            // currentRate1ToolStripMenuItem
            // 
            this.currentRate1ToolStripMenuItem.Name = "currentRate1ToolStripMenuItem";
            this.currentRate1ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.currentRate1ToolStripMenuItem.Text = "Current Rate -1";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(154, 6);
            // 
            // setToolStripMenuItem
            // 
            this.setToolStripMenuItem.Name = "setToolStripMenuItem";
            this.setToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.setToolStripMenuItem.Text = "Rate 5";
            // 
            // rate4ToolStripMenuItem
            // 
            this.rate4ToolStripMenuItem.Name = "rate4ToolStripMenuItem";
            this.rate4ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate4ToolStripMenuItem.Text = "Rate 4";
            // 
            // rate3ToolStripMenuItem
            // 
            this.rate3ToolStripMenuItem.Name = "rate3ToolStripMenuItem";
            this.rate3ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate3ToolStripMenuItem.Text = "Rate 3";
            // 
            // rate2ToolStripMenuItem
            // 
            this.rate2ToolStripMenuItem.Name = "rate2ToolStripMenuItem";
            this.rate2ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate2ToolStripMenuItem.Text = "Rate 2";
            // 
            // rate1ToolStripMenuItem
            // 
            this.rate1ToolStripMenuItem.Name = "rate1ToolStripMenuItem";
            this.rate1ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate1ToolStripMenuItem.Text = "Rate 1";
            // 
            // rate0ToolStripMenuItem
            // 
            this.rate0ToolStripMenuItem.Name = "rate0ToolStripMenuItem";
            this.rate0ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate0ToolStripMenuItem.Text = "Rate 0 ";
            // 
            // rate1ToolStripMenuItem1
            // 
            this.rate1ToolStripMenuItem1.Name = "rate1ToolStripMenuItem1";
            this.rate1ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.rate1ToolStripMenuItem1.Text = "Rate -1";
            // 
            // rate2ToolStripMenuItem1
            // 
            this.rate2ToolStripMenuItem1.Name = "rate2ToolStripMenuItem1";
            this.rate2ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.rate2ToolStripMenuItem1.Text = "Rate -2";
            // 
            // rate3ToolStripMenuItem1
            // 
            this.rate3ToolStripMenuItem1.Name = "rate3ToolStripMenuItem1";
            this.rate3ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.rate3ToolStripMenuItem1.Text = "Rate -3";
            // 
            // rate4ToolStripMenuItem1
            // 
            this.rate4ToolStripMenuItem1.Name = "rate4ToolStripMenuItem1";
            this.rate4ToolStripMenuItem1.Size = new System.Drawing.Size(157, 22);
            this.rate4ToolStripMenuItem1.Text = "Rate -4";
            // 
            // rate5ToolStripMenuItem
            // 
            this.rate5ToolStripMenuItem.Name = "rate5ToolStripMenuItem";
            this.rate5ToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.rate5ToolStripMenuItem.Text = "Rate -5";
            // 
            // massTaggerToolStripMenuItem
            // 
            this.massTaggerToolStripMenuItem.Enabled = false;
            this.massTaggerToolStripMenuItem.Name = "massTaggerToolStripMenuItem";
            this.massTaggerToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.massTaggerToolStripMenuItem.Text = "MassTagger";
            this.massTaggerToolStripMenuItem.Visible = false;
            // 
            // massRemoverToolStripMenuItem
            // 
            this.massRemoverToolStripMenuItem.Enabled = false;
            this.massRemoverToolStripMenuItem.Name = "massRemoverToolStripMenuItem";
            this.massRemoverToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.massRemoverToolStripMenuItem.Text = "MassRemover";
            this.massRemoverToolStripMenuItem.Visible = false;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 93;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 195;
            // 
            // openFileDlg
            // 
            this.openFileDlg.CheckFileExists = false;
            this.openFileDlg.CheckPathExists = false;
            this.openFileDlg.DereferenceLinks = false;
            this.openFileDlg.Multiselect = true;
            this.openFileDlg.SupportMultiDottedExtensions = true;
            this.openFileDlg.Title = "Choose files to be added";
            // 
            // savePlFIleDlg
            // 
            this.savePlFIleDlg.DefaultExt = "*.m3u";
            this.savePlFIleDlg.Filter = "M3U playlists(*.m3u)|*.m3u|PLS playlists(*.pls)|*.pls";
            this.savePlFIleDlg.SupportMultiDottedExtensions = true;
            // 
            // statusPanel
            // 
            this.statusPanel.AllowDrop = true;
            this.statusPanel.AllowMerge = false;
            this.statusPanel.AutoSize = false;
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.statusPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusPB,
            this.statusLabel,
            this.toolStripSeparator11,
            this.sizeLabel,
            this.toolStripSeparator12,
            this.trackNumLabel,
            this.toolStripSeparator13,
            this.totalPLTimeLabel,
            this.toolStripSeparator14});
            this.statusPanel.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusPanel.Location = new System.Drawing.Point(0, 434);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.statusPanel.Size = new System.Drawing.Size(722, 20);
            this.statusPanel.TabIndex = 4;
            // 
            // statusPB
            // 
            this.statusPB.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusPB.AutoSize = false;
            this.statusPB.BackColor = System.Drawing.Color.WhiteSmoke;
            this.statusPB.Name = "statusPB";
            this.statusPB.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.statusPB.Size = new System.Drawing.Size(150, 15);
            this.statusPB.ToolTipText = "Process Progress";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            this.statusLabel.Visible = false;
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator11.AutoSize = false;
            this.toolStripSeparator11.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 41);
            // 
            // sizeLabel
            // 
            this.sizeLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sizeLabel.AutoSize = false;
            this.sizeLabel.Name = "sizeLabel";
            this.sizeLabel.Size = new System.Drawing.Size(78, 17);
            this.sizeLabel.ToolTipText = "Total Music Collection Size (MB)";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 20);
            // 
            // trackNumLabel
            // 
            this.trackNumLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.trackNumLabel.AutoSize = false;
            this.trackNumLabel.Name = "trackNumLabel";
            this.trackNumLabel.Size = new System.Drawing.Size(78, 17);
            this.trackNumLabel.ToolTipText = "Number of Tracks";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 20);
            // 
            // totalPLTimeLabel
            // 
            this.totalPLTimeLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.totalPLTimeLabel.AutoSize = false;
            this.totalPLTimeLabel.Name = "totalPLTimeLabel";
            this.totalPLTimeLabel.Size = new System.Drawing.Size(78, 17);
            this.totalPLTimeLabel.ToolTipText = "Total Time";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 20);
            // 
            // folderOpeningDlg
            // 
            this.folderOpeningDlg.ShowNewFolderButton = false;
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 33);
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.libSplitContainer);
            this.mainSplitContainer.Panel1MinSize = 200;
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.playListView);
            this.mainSplitContainer.Size = new System.Drawing.Size(722, 401);
            this.mainSplitContainer.SplitterDistance = Properties.Settings.Default.mainSplitterDist;
            this.mainSplitContainer.TabIndex = 1;
            // 
            // libSplitContainer
            // 
            this.libSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.libSplitContainer.Name = "libSplitContainer";
            this.libSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // libSplitContainer.Panel1
            // 
            this.libSplitContainer.Panel1.Controls.Add(this.libraryTreeView);
            // 
            // libSplitContainer.Panel2
            // 
            this.libSplitContainer.Panel2.Controls.Add(this.fileInfoRTB);
            this.libSplitContainer.Size = new System.Drawing.Size(200, 401);
            this.libSplitContainer.SplitterDistance = 231;
            this.libSplitContainer.TabIndex = 0;
            // 
            // libraryTreeView
            // 
            this.libraryTreeView.AllowDrop = true;
            this.libraryTreeView.BackColor = System.Drawing.SystemColors.ControlText;
            this.libraryTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.libraryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libraryTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.libraryTreeView.ForeColor = System.Drawing.Color.Red;
            this.libraryTreeView.FullRowSelect = true;
            this.libraryTreeView.HideSelection = false;
            this.libraryTreeView.LabelEdit = true;
            this.libraryTreeView.Location = new System.Drawing.Point(0, 0);
            this.libraryTreeView.Margin = new System.Windows.Forms.Padding(0);
            this.libraryTreeView.Name = "libraryTreeView";
            treeNode1.ContextMenuStrip = this.dataBaseLibCMS;
            treeNode1.Name = "By Artist";
            treeNode1.Tag = PlayListMode._FULL_MUSIC_COLLECTION;
            treeNode1.Text = "By Artist";
            treeNode2.ContextMenuStrip = this.dataBaseLibCMS;
            treeNode2.Name = "By Album";
            treeNode2.Tag = PlayListMode._FULL_MUSIC_COLLECTION;
            treeNode2.Text = "By Album";
            treeNode3.ContextMenuStrip = this.dataBaseLibCMS;
            treeNode3.Name = "By Genre";
            treeNode3.Tag = PlayListMode._FULL_MUSIC_COLLECTION;
            treeNode3.Text = "By Genre";
            treeNode4.ContextMenuStrip = this.dataBaseLibCMS;
            treeNode4.Name = "By Year";
            treeNode4.Tag = PlayListMode._FULL_MUSIC_COLLECTION;
            treeNode4.Text = "By Year";
            treeNode5.ContextMenuStrip = this.dataBaseLibCMS;
            treeNode5.Name = "All Music";
            treeNode5.Tag = PlayListMode._FULL_MUSIC_COLLECTION;
            treeNode5.Text = "All Music";
            treeNode6.ContextMenuStrip = this.uplCMS;
            treeNode6.Name = "Default";
            treeNode6.Tag = PlayListMode._USER_DEFINED;
            treeNode6.Text = "Default";
            treeNode6.ToolTipText = "Default PlayList";
            treeNode7.ContextMenuStrip = this.myPlsCMS;
            treeNode7.Name = "My Playlists";
            treeNode7.Tag = PlayListMode._CACHED_MUSIC_COLLECTION;
            treeNode7.Text = "My Playlists";
            this.libraryTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode7});
            this.libraryTreeView.ShowNodeToolTips = true;
            this.libraryTreeView.Size = new System.Drawing.Size(200, 231);
            this.libraryTreeView.TabIndex = 2;
            this.libraryTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.libraryTreeView_NodeMouseDoubleClick);
            this.libraryTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.libraryTreeView_AfterCollapse);
            this.libraryTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.libraryTreeView_DragDrop);
            this.libraryTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.libraryTreeView_MouseClick);
            this.libraryTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.libraryTreeView_DragOver);
            this.libraryTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.libraryTreeView_AfterLabelEdit);
            this.libraryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.libraryTreeView_AfterSelect);
            this.libraryTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.libraryTreeView_DragEnter);
            this.libraryTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.libraryTreeView_BeforeLabelEdit);
            this.libraryTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.libraryTreeView_KeyDown);
            this.libraryTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.libraryTreeView_AfterExpand);
            // 
            // fileInfoRTB
            // 
            this.fileInfoRTB.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.fileInfoRTB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fileInfoRTB.Cursor = System.Windows.Forms.Cursors.Default;
            this.fileInfoRTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileInfoRTB.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.fileInfoRTB.ForeColor = System.Drawing.Color.Yellow;
            this.fileInfoRTB.Location = new System.Drawing.Point(0, 0);
            this.fileInfoRTB.Multiline = true;
            this.fileInfoRTB.Name = "fileInfoRTB";
            this.fileInfoRTB.ReadOnly = true;
            this.fileInfoRTB.ShortcutsEnabled = false;
            this.fileInfoRTB.Size = new System.Drawing.Size(200, 166);
            this.fileInfoRTB.TabIndex = 0;
            this.fileInfoRTB.WordWrap = false;
            this.fileInfoRTB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fileInfoRTB_MouseDown);
            // 
            // playListView
            // 
            this.playListView.AllowDrop = true;
            this.playListView.BackColor = System.Drawing.Color.Black;
            this.playListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.playListView.ContextMenuStrip = this.playListCMS;
            this.playListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playListView.ForeColor = System.Drawing.Color.Lime;
            this.playListView.FullRowSelect = true;
            this.playListView.HideSelection = false;
            this.playListView.Location = new System.Drawing.Point(0, 0);
            this.playListView.Name = "playListView";
            this.playListView.ShowGroups = false;
            this.playListView.ShowItemToolTips = true;
            this.playListView.Size = new System.Drawing.Size(518, 401);
            this.playListView.TabIndex = 1;
            this.playListView.UseCompatibleStateImageBehavior = false;
            this.playListView.View = System.Windows.Forms.View.Details;
            this.playListView.VirtualMode = true;
            this.playListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.playListView_DragEnter);
            this.playListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.playListView_DragDrop);
            this.playListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.playListView_MouseClick);
            this.playListView.DoubleClick += new System.EventHandler(this.playListView_DoubleClick);
            this.playListView.DragOver += new System.Windows.Forms.DragEventHandler(this.playListView_DragOver);
            this.playListView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.playListView_MouseUp);
            this.playListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.playListView_KeyDown);
            this.playListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.playListView_MouseMove);
            this.playListView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.playListView_RetrieveVirtualItem);
            this.playListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.playListView_ItemSelectionChanged);
            this.playListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.playListView_ItemDrag);
            this.playListView.CacheVirtualItems += new System.Windows.Forms.CacheVirtualItemsEventHandler(this.playListView_CacheVirtualItems);
            this.playListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.playListView_MouseDown);
            // 
            // OrganizerCtrl
            // 
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.gripPanel);
            this.Controls.Add(this.statusPanel);
            this.Name = "OrganizerCtrl";
            this.Size = new System.Drawing.Size(722, 454);
            this.dataBaseLibCMS.ResumeLayout(false);
            this.uplCMS.ResumeLayout(false);
            this.myPlsCMS.ResumeLayout(false);
            this.playListCMS.ResumeLayout(false);
            this.gripPanel.ResumeLayout(false);
            this.gripToolStrip.ResumeLayout(false);
            this.gripToolStrip.PerformLayout();
            this.playListItemCMS.ResumeLayout(false);
            this.plListCMS.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.statusPanel.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.libSplitContainer.Panel1.ResumeLayout(false);
            this.libSplitContainer.Panel2.ResumeLayout(false);
            this.libSplitContainer.Panel2.PerformLayout();
            this.libSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
