/*
 * Numbers the tag fields of a track as int constants from 0 to 14, running from title through
 * other info.
 */
namespace GarmeNo
{
  internal struct AV_TAGS
  {
    public const int AV_TAG_TRACKTITLE = 0;
    public const int AV_TAG_ARTIST = 1;
    public const int AV_TAG_BAND = 2;
    public const int AV_TAG_COMPOSER = 3;
    public const int AV_TAG_ALBUM = 4;
    public const int AV_TAG_ALBUMARTIST = 5;
    public const int AV_TAG_TRACKNUMBER = 6;
    public const int AV_TAG_TOTALTRACKS = 7;
    public const int AV_TAG_YEAR = 8;
    public const int AV_TAG_GENRE = 9;
    public const int AV_TAG_COMMENT = 10;
    public const int AV_TAG_COPYRIGHT = 11;
    public const int AV_TAG_ENCODEDBY = 12;
    public const int AV_TAG_ENCODER = 13;
    public const int AV_TAG_OTHER_INFO = 14;
    /// <summary>
    /// Equals the count of the fields above, so it can size an array indexed by those constants.
    /// </summary>
    public const int AV_TAG_PARAMCOUNT = 15;
  }
}
