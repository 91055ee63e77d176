/*
 * Parses a skin's semicolon-separated font string into the fields of a Win32 LOGFONT, which are
 * declared in Win32 order so the sequential layout can be marshaled as that structure.
 */
using System;
using System.Runtime.InteropServices;

namespace GarmeNo
{
  /// <summary>
  /// Win32 LOGFONT layout, filled from a skin's LogFont attribute: the values separated by ';'
  /// in field order, face name last, for example "-11;0;0;0;700;0;0;0;204;0;0;0;0;Tahoma".
  /// </summary>
  [ComVisible(false)]
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  internal class LOGFONT
  {
    public int lfHeight;
    public int lfWidth;
    public int lfEscapement;
    public int lfOrientation;
    public int lfWeight;
    public byte lfItalic;
    public byte lfUnderline;
    public byte lfStrikeOut;
    public byte lfCharSet;
    public byte lfOutPrecision;
    public byte lfClipPrecision;
    public byte lfQuality;
    public byte lfPitchAndFamily;
    /// <summary>
    /// ByValTStr with SizeConst 32 marshals at most 31 characters plus the terminator, so longer
    /// face names are cut.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
    public string lfFaceName;

    /// <summary>
    /// Fewer than 14 parts throws IndexOutOfRangeException, a non-number throws FormatException,
    /// and a byte value above 255 throws OverflowException; parts after the 14th are ignored, so a
    /// face name containing ';' keeps only its first piece.
    /// </summary>
    public LOGFONT(string logFont)
    {
      string[] elements = logFont.Split(';');

      lfHeight = int.Parse(elements[0]);
      lfWidth = int.Parse(elements[1]);
      lfEscapement = int.Parse(elements[2]);
      lfOrientation = int.Parse(elements[3]);
      lfWeight = int.Parse(elements[4]);
      lfItalic = byte.Parse(elements[5]);
      lfUnderline = byte.Parse(elements[6]);
      lfStrikeOut = byte.Parse(elements[7]);
      lfCharSet = byte.Parse(elements[8]);
      lfOutPrecision = byte.Parse(elements[9]);
      lfClipPrecision = byte.Parse(elements[10]);
      lfQuality = byte.Parse(elements[11]);
      lfPitchAndFamily = byte.Parse(elements[12]);
      lfFaceName = elements[13];
    }
  }
}
