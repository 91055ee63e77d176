/*
 * Identifies an audio format from the leading bytes of a file. AudioTypeDefinitionLevel1 compares
 * the start of a buffer with fixed signatures and returns the first match, or STILLUNKNOWN.
 * AudioTypeDefinitionLevel2 handles data that starts with zero bytes: it reads on in 16-byte
 * blocks until a nonzero byte appears, seeks to that byte and runs Level1 again from there.
 */
using System;
using System.IO;

namespace MediaImport {
  class AudioValidator {
    private static byte[] wmaPrefix = new byte[] {
      0x30,0x26,0xB2,0x75,0x8E,0x66,0xCF,0x11,
      0xA6,0xD9,0x00,0xAA,0x00,0x62,0xCE,0x6C};

    /// <summary>
    /// Reads up to 4 bytes, or 16 when the first byte equals wmaPrefix[0], so a shorter buffer can
    /// throw IndexOutOfRangeException.
    /// </summary>
    static public PreDefinedFileType AudioTypeDefinitionLevel1(
                                    System.Byte[] buffer)
    {
        // Frame-sync test: the first byte has all bits set and so do the top three bits of the
        // second byte.
        if ((buffer[0] == 0xFF) && ((buffer[1] & 0xE0) == 0xE0)) // MP3
        {
          return PreDefinedFileType.MP3;
        }
        if ((buffer[0] == 0x49) && (buffer[1] == 0x44)&&(buffer[2] == 0x33)) // MP3 v2.3
        {
          return PreDefinedFileType.MP3;
        }
        if ((buffer[0] == 0x66) && (buffer[1] == 0x4C) && 
            (buffer[2] == 0x61) && (buffer[3] == 0x43)) {
           return PreDefinedFileType.FLAC; }
        if ((buffer[0] == 0x4F) && (buffer[1] == 0x67) && 
            (buffer[2] == 0x67) && (buffer[3] == 0x53)) {
           return PreDefinedFileType.OGG; }
        if ((buffer[0] == 0x77) && (buffer[1] == 0x76) && 
            (buffer[2] == 0x70) && (buffer[3] == 0x6B)) {
           return PreDefinedFileType.WV; }
        if ((buffer[0] == 0x4D) && (buffer[1] == 0x41) && 
            (buffer[2] == 0x43) && (buffer[3] == 0x20))
                       { return PreDefinedFileType.APE; }
        if (buffer[0] == wmaPrefix[0])
                {
                 bool pfx=true;
                 // All 16 bytes are compared, and any mismatch clears pfx.
                 for (int i = 1; i < 16; i++) { 
                  if (buffer[i] != wmaPrefix[i]) pfx = false;  
                }
                if (pfx) { 
                  return PreDefinedFileType.WMA; }
                 }
         if ((buffer[0] == 0x52) && (buffer[1] == 0x49) && 
             (buffer[2] == 0x46) && (buffer[3] == 0x46))
            { return PreDefinedFileType.WAV; }
      
        return PreDefinedFileType.STILLUNKNOWN;
     }

    static public PreDefinedFileType AudioTypeDefinitionLevel2(
                                     System.Byte[] buffer, 
                                     System.IO.BinaryReader BR)
     {
         try
         {
           if (buffer == null) return PreDefinedFileType.WRONGFILE;
           int n = 0;
           bool isEOF = false;

           // Each pass reads the next 16 bytes; n counts only full reads, and a short read ends
           // the search with WRONGFILE.
           while ((EOPadding(buffer) < 0) && (!isEOF)) {

             if (BR.Read(buffer, 0, 16) == 16) {
               n+= 1;
             }
             else { 
	                 isEOF = true; 
             }
           }

           if (isEOF == false) { 
               int p = EOPadding(buffer);
               // Seeks to the first nonzero byte: with a first buffer of zeros and a next block
               // whose first nonzero byte is at index 3, n = 1 and p = 3, giving position 19,
               // which is the stream offset when the incoming buffer held the stream's first 16
               // bytes.
               BR.BaseStream.Position = p + n * 16;
               BR.Read(buffer, 0, 16);

               return AudioTypeDefinitionLevel1(buffer); 

	            } 
             else {  return PreDefinedFileType.WRONGFILE; }
         }
         catch { return PreDefinedFileType.WRONGFILE; }

     }

     /// <summary>
     /// Returns the index of the first nonzero byte, or -1 when the buffer is empty or all zeros.
     /// </summary>
     static int EOPadding(System.Byte[] buffer)
     { for (int i = 0; i < buffer.Length; i++)
      { if (buffer[i] != 0) { return i; } }
        return -1; 
     }

  }
}
