using System;
using System.IO;
using System.Text;

namespace GarmeNo.Tests
{
  /// <summary>
  /// Makes small but real audio files: the audio part is written byte by byte, the tags by TagLibSharp.
  /// </summary>
  internal static class TestAudio
  {
    // MPEG-1 Layer III, 128 kbps, 44.1 kHz, no CRC, no padding, stereo: 144 * 128000 / 44100 = 417 bytes.
    private static readonly byte[] mp3FrameHeader = { 0xFF, 0xFB, 0x90, 0x00 };
    private const int mp3FrameSize = 417;

    internal static string TempDir()
    {
      string dir = Path.Combine(Path.GetTempPath(), "garmeno-tests-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      return dir;
    }

    /// <summary>
    /// An MP3 of silent frames that TagLib measures at `seconds` (plus under 30 ms), tagged with ID3v2 only,
    /// or with ID3v1 only when id3v1Only is set; with a null title it has no tag at all.
    /// </summary>
    internal static string Mp3(string path, string title, string artist, string album, string genre,
                               uint year, uint track, int seconds, bool id3v1Only = false)
    {
      // TagLib takes the duration of a constant bit rate stream as its byte length / 16000 bytes a second.
      int frames = seconds * 16000 / mp3FrameSize + 1;
      using (FileStream fs = new FileStream(path, FileMode.Create))
      {
        byte[] frame = new byte[mp3FrameSize];
        Array.Copy(mp3FrameHeader, frame, mp3FrameHeader.Length);
        for (int i = 0; i < frames; i++)
          fs.Write(frame, 0, frame.Length);
      }
      if (title != null)
        WriteTag(path, id3v1Only ? TagLib.TagTypes.Id3v1 : TagLib.TagTypes.Id3v2,
                 title, artist, album, genre, year, track);
      return path;
    }

    /// <summary>
    /// A FLAC file: "fLaC", a STREAMINFO block (44.1 kHz, 16 bit, stereo, `seconds` of samples),
    /// a stand-in for the frames, and a Vorbis comment written by TagLib (none with a null title).
    /// </summary>
    internal static string Flac(string path, string title, string artist, string album, string genre,
                                uint year, int seconds)
    {
      const int rate = 44100, channels = 2, bits = 16;
      byte[] file = new byte[4 + 4 + 34 + 4096];
      file[0] = (byte)'f'; file[1] = (byte)'L'; file[2] = (byte)'a'; file[3] = (byte)'C';
      file[4] = 0x80;                   // last metadata block, type 0 (STREAMINFO)
      file[7] = 34;                     // block length
      file[8] = 0x10; file[10] = 0x10;  // min and max block size 4096
      // sample rate (20 bits), channels - 1 (3), bits per sample - 1 (5), total samples (36)
      ulong packed = ((ulong)rate << 44) | ((ulong)(channels - 1) << 41) | ((ulong)(bits - 1) << 36)
                     | (ulong)rate * (ulong)seconds;
      for (int i = 0; i < 8; i++)
        file[18 + i] = (byte)(packed >> (56 - 8 * i));
      file[42] = 0xFF; file[43] = 0xF8; // frame sync where the audio starts
      File.WriteAllBytes(path, file);
      if (title != null)
        WriteTag(path, TagLib.TagTypes.Xiph, title, artist, album, genre, year, 0);
      return path;
    }

    /// <summary>
    /// A PCM WAV file (44.1 kHz, 16 bit, stereo) of `seconds` of silence, readable by TagLib.
    /// </summary>
    internal static string Wav(string path, int seconds)
    {
      const int rate = 44100, blockAlign = 4;
      int data = rate * blockAlign * seconds;
      using (BinaryWriter w = new BinaryWriter(File.Create(path)))
      {
        w.Write(Encoding.ASCII.GetBytes("RIFF"));
        w.Write(36 + data);
        w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16);
        w.Write((short)1);  // PCM
        w.Write((short)2);  // channels
        w.Write(rate);
        w.Write(rate * blockAlign);
        w.Write((short)blockAlign);
        w.Write((short)16); // bits per sample
        w.Write(Encoding.ASCII.GetBytes("data"));
        w.Write(data);
        w.Write(new byte[data]);
      }
      return path;
    }

    private static void WriteTag(string path, TagLib.TagTypes keep, string title, string artist,
                                 string album, string genre, uint year, uint track)
    {
      using (TagLib.File file = TagLib.File.Create(path))
      {
        TagLib.Tag tag = file.GetTag(keep, true);
        tag.Title = title;
        tag.Performers = new[] { artist };
        tag.Album = album;
        tag.Genres = new[] { genre };
        tag.Year = year;
        tag.Track = track;
        file.RemoveTags(file.TagTypes & ~keep);
        file.Save();
      }
    }
  }
}
