/// <summary>
/// Support classes for audio/video organizer project
/// </summary>

using System.Windows.Forms;


namespace GarmeNo
{
    ///<summary>
    ///identifiers for Localized strings indexing
    ///</summary>
    internal enum StringIDs
    {
        /// <summary>
        /// Values run from 2201 to 2327 without gaps, one per localized string; each number is the
        /// key used to look the text up, so changing or reusing a value points every caller at a
        /// different string.
        /// </summary>
        IDS_AVO_MMCAPTION = 2201,				// "AVO Control"

        /// <summary>
        /// Caption for the organizer window; its text is not given here.
        /// </summary>
        IDS_AVO_ORGCAPTION = 2202,

        IDS_AVO_OK = 2203,						//OK button

        IDS_AVO_CANCEL = 2204,					//Cancel button

        IDS_AVO_PLNAME = 2205,					//"Playlist's name:"

        /// <summary>
        /// The trailing times show the layout the length string is formatted into, not its text.
        /// </summary>
        IDS_AVO_TRLEN = 2206,					//"Track's length:"		10:08 * 10:06

        IDS_AVO_BITRATE = 2207,					//"bit rate:"

        IDS_AVO_FILESIZE = 2208,				//"file size:"

        IDS_AVO_NOMBTRT = 2209,					//"Non-multithreading track"

        IDS_AVO_ARTIST = 2210,					//"Artist:"

        IDS_AVO_TITLE = 2211,					//"Title:"

        IDS_AVO_ALBUM = 2212,					//"Album:"

        IDS_AVO_TRACKN = 2213,					//"Track's Number:"

        IDS_AVO_GENRE = 2214,					//"Genre:"

        /// <summary>
        /// Separate from IDS_AVO_TRLEN: this one is the column or field heading, while
        /// IDS_AVO_TRLEN carries the label with a colon.
        /// </summary>
        IDS_AVO_LENGTH = 2215,					//"Track's Length"	==Track's length:10:08 * 09:10

        IDS_AVO_YEAR = 2216,					//"Year:"

        IDS_AVO_CODEC = 2217,					//"Codec:"

        IDS_AVO_CHPLFILE = 2218,				//"Choose playlist file"

        /// <summary>
        /// The text is a file dialog filter, so it must keep the description|pattern pairs
        /// separated by vertical bars.
        /// </summary>
        IDS_AVO_OPENPLFILTER = 2219,			//playlist filter: Music Organizer playlist (*.mmp)|*.mmp|All Files (*.*)|*.*

        /// <summary>
        /// The empty quotes mark where the folder path is placed into the message.
        /// </summary>
        IDS_AVO_MSG_FDE = 2220,					//"The folder '' does not exist."

        IDS_AVO_MSG_PLWNAME = 2221,				//playlist file is not found Moved or deleted?"

        IDS_AVO_MSG_WAVNSUPP = 2222,			//IDS_AVO_MSG_WAVNSUPP":"WAV-files are not supported

        IDS_AVO_MSG_CNTCHTR = 2223,				//Cannot change track's information. Playlist is empty.

        /// <summary>
        /// The message ends with a line break so the list of rejected items can be appended after
        /// it.
        /// </summary>
        IDS_AVO_MSG_CNTADD = 2224,				//"Cannot add the following items (not supported format files or Ogg-tracks is in a process of playing):\r\n"

        IDS_AVO_MSG_NOITSAVE = 2225,			//Nothing to save.	Playlist is empty."

        /// <summary>
        /// The text asks a yes/no question, so it is meant for a dialog with two answers.
        /// </summary>
        IDS_AVO_MSG_INVALIDN = 2226,			//"Invalid name. Please, specify another name.\r\nDo you want to save the playlist with specified name?"

        IDS_AVO_MSG_NDLEVED = 2227,				//You need to play OGG-track again for the modifications to be applied"}

        IDS_AVO_MSG_INVPLN = 2228,				//Invalid playlist name

        IDS_AVO_MSG_ERRPLOP = 2229,				//"An error occurred while opening playlist.\r\n'"

        IDS_AVO_MSG_ERROPDB = 2230,				//"An error occurred while operating with the database of tracks.\r\n"

        IDS_AVO_MSG_ERROPXML = 2231,			//Error opening XML table

        IDS_AVO_MSG_EXISTPL = 2232,				//"Playlist with such name already exists. Overwrite?

        /// <summary>
        /// Labels the cancel button on the playlist information panel, so it differs from
        /// IDS_AVO_CANCEL.
        /// </summary>
        IDS_AVO_RESET = 2233,					//"Reset"				Cancel button on play-list's information panel

        IDS_AVO_MSG_FLRDONLY = 2234,			//"File is read-only"	REmove attribute if exists

        /// <summary>
        /// The message ends with an open quote, so the file name and a closing quote are appended
        /// by the caller.
        /// </summary>
        IDS_AVO_MSG_CNTWRTAG = 2235,			//"Cannot write tag information to '" 

        /// <summary>
        /// The message ends with an open angle bracket, so the folder path is appended after it.
        /// </summary>
        IDS_AVO_MSG_FLDNEX = 2236,				//"Folder not exists: <"

        /// <summary>
        /// Name given to a new playlist before the user chooses one.
        /// </summary>
        IDS_AVO_MSG_NEWPLN = 2237,				//"untitled"			new playlist's handle

        IDS_AVO_SMPLRT = 2238,					//"Sample rate:"		Audio params. section text


        IDS_AVO_SMPLCNT = 2239,					//"Sample count:"		Audio params. section text
        IDS_AVO_MSG_WRONGTRNUM = 2240, //Message about wrong track's number		

        IDS_AVO_TGEDCAPT = 2241, //Caption of the track's info editor dialog

        /// <summary>
        /// The note mentions 130 symbols while the name says 127; the code itself sets no limit.
        /// </summary>
        IDS_AVO_TRLENLS127 = 2242, //Length of Track is below 130 symbols to save playlist.

        /// <summary>
        /// Both this and IDS_AVO_ID32INC carry the same note, so the two ids are told apart only by
        /// their names.
        /// </summary>
        IDS_AVO_ID31INC = 2243, //Track marked as "unknown format"

        IDS_AVO_ID32INC = 2244, //Track marked as "unknown format"

        IDS_AVO_APPLCH = 2245, //Apply changes

        IDS_AVO_RESCH = 2246, //Restore changes

        IDS_AVO_CANCELDLG = 2247, //Close dialog box

        IDS_AVO_FNDTRG = 2248, //Nothing found.

        IDS_AVO_TRPATH = 2249, //Track's path:

        IDS_AVO_TRTECHINF = 2250, //Track's technical information

        IDS_AVO_TAGFLDS = 2251, //Tag fields are displayed as follows:

        IDS_AVO_TECHINF = 2252, //Technical information:

        IDS_AVO_PARAMS = 2253, //params=

        IDS_AVO_MSG_PATH = 2254, //path=

        IDS_AVO_MSG_FLINFTGED = 2255, //There is not enough information to be tagged.

        IDS_AVO_TGEDIT = 2256, //"Tag Editor"

        IDS_AVO_MSG_UNBSTG = 2257, //"Unbale to start tag editor."

        /// <summary>
        /// This and the next few ids hold sentence fragments that are joined with other text into
        /// one message.
        /// </summary>
        IDS_AVO_REMDEDENT = 2258, //("Remove selected entries from the 

        IDS_AVO_CLLIB = 2259, //("the library?"

        IDS_AVO_ADDFLS = 2260, //("Add selected files to 

        IDS_AVO_ADDDIR = 2261, //("Add selected directory to 

        IDS_AVO_CRNPLCAP = 2262, //("New playlist's caption"

        IDS_AVO_OPPL = 2263, //("Open playlist"

        IDS_AVO_TRKS = 2264, //("Tracks"

        IDS_AVO_RNMPL = 2265, //("Rename playlist:"

        IDS_AVO_SAVEPLAS = 2266, //("Save playlist as:"

        IDS_AVO_CRNPL = 2267, //("Create playlist:"

        IDS_AVO_CRNPLDUP = 2268, //("Create duplicate playlist:"

        IDS_AVO_RMPLCAP = 2269, //("Remove playlist"

        IDS_AVO_TRFILTER = 2270, //("Track's enumerating filter"

        IDS_AVO_ADDITTONPL = 2271, //("Add item to new playlist"

        IDS_AVO_ADDITITOPL = 2272, //("Add item to playlist"

        IDS_AVO_EDFLTAG = 2273, //("Edit file tag"

        IDS_AVO_PLTRACK = 2274, //("Play track"

        IDS_AVO_FNDTRGCAP = 2275, //("Track's finder"

        IDS_AVO_REFRLST = 2276, //("Refresh playlist"

        IDS_AVO_CROPCAP = 2277, //("Crop playlist"
 
        IDS_AVO_CLEARLSTCAP = 2278, //("Clear playlist"

        IDS_AVO_RAMOCECAP = 2279, //("Rebuild auto organized playlist content"

        IDS_AVO_EMPCATDATACAP = 2280, //("Empty category data is found in the list."

        IDS_AVO_TRRATING = 2281, //("Track rating"
	
	    /// <summary>
	    /// The rating labels run from +5 down to -5, one id each, in descending order of value.
	    /// </summary>
	    IDS_AVO_CURRATE1 = 2282, //("Current rate: "
	
	    IDS_AVO_CURRATEN1 = 2283, //("Not rated before"
	
	    IDS_AVO_RATE5 = 2284, //("Super(+5)"
	
	    IDS_AVO_RATE4 = 2285, //("Very excellent(+4)"
	
	    IDS_AVO_RATE3 = 2286, //("Brilliant(+3)"
	
	    IDS_AVO_RATE2 = 2287, //("Excellent(+2)"
	
	    IDS_AVO_RATE1 = 2288, //("Very good(+1)"
	
	    IDS_AVO_RATE0 = 2289, //("Good(-)"
	
	    IDS_AVO_RATEM1 = 2290, //("Satisfactory(-1)"
	
	    IDS_AVO_RATEM2 = 2291, //("Bad(-2)"
	
	    IDS_AVO_RATEM3 = 2292, //("Very bad(-3)"
	
	    IDS_AVO_RATEM4 = 2293, //("Awful(-4)"
	
	    IDS_AVO_RATEM5 = 2294, //("Low(-5)"
	
	    IDS_AVO_MASSTAG = 2295, //("Mass tag"
	
	    IDS_AVO_MASRM = 2296, //("Mass remove"
	
	    IDS_AVO_BYART = 2297, //(", by artist"
	
	    IDS_AVO_BYGENR = 2298, //(", by genre"
	
	    IDS_AVO_BYALB = 2299, //(", by album"
	
	    IDS_AVO_BYYEAR = 2300, //(", by year"
	
	    IDS_AVO_ALLMSC = 2301, //("All music"
	
	    IDS_AVO_DEFAULT = 2302, //("Default"
	
	    IDS_AVO_MYPLS = 2303, //("My playlists"
	
	    IDS_AVO_SHHLIB = 2304, //("Shuffle library"
	
	    IDS_AVO_SHHINFO = 2305, //("Shuffle features are not available in auto organized playlists"

        IDS_AVO_ADDFLSTOPL = 2306, //("The selected files will be added to playlist"

        IDS_AVO_RMCURPL = 2307, //("remove the selected playlist"
   
        IDS_AVO_OPENPL = 2308, //("Open playlist file"
    
        IDS_AVO_MOVESLTRUP = 2309, //("Move selected tracks up"
        
        IDS_AVO_MOVESLTRDW = 2310, //("Move selected tracks down"
       
        IDS_AVO_CLTRDB = 2311, //("to delete everything."
       
        IDS_AVO_RMNEXTIT = 2312, //("Select next item in playlist to remove."
        
        IDS_AVO_PLHEREFLTTEXT = 2313, // "Click here to filter tracks"
        
        IDS_AVO_PRPROG = 2314, //("Process state indicator"
        
        IDS_AVO_MSG_TOTALSIZE = 2315, //("Total size of tracks"

        /// <summary>
        /// Shares its comment text with IDS_AVO_REFRLST but has its own id, so both can be
        /// localized separately.
        /// </summary>
        IDS_AVO_REFRESH = 2316, //("Refresh playlist"
        
        IDS_AVO_RELOAD = 2317, //("Reload playlist from file."

        IDS_AVO_MSG_CHFADD = 2318, //("Some of checked 

        IDS_AVO_NUMOFTR = 2319, //("Number of tracks"
        
        IDS_AVO_TOTALT = 2320, //("Total time"
        
        IDS_AVO_DEFPL = 2321, //("Default playlist"

        /// <summary>
        /// Both year messages require exactly four characters; the second covers input that is too
        /// long.
        /// </summary>
        IDS_AVO_MSG_YRINC = 2322, //("Incorrect year. It should be numeric and 4 symbols."
        
        IDS_AVO_MSG_YRLEN = 2323, //("Incorrect year. It contains more than 4 symbols."

        IDS_AVO_MSG_PLEMP = 2324, //("Playlist does not contain any item!"

        IDS_AVO_COMMENTS = 2325, //("Comment"

        IDS_AVO_SUPFRM = 2326, //("Supported formats"

        /// <summary>
        /// Last value; a new string should take 2328 to keep the range unbroken.
        /// </summary>
        IDS_AVO_COPYRIGHT = 2327 //("Copyright"
    }
}
