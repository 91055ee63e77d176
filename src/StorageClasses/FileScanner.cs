using System;
using System.Collections.Generic;
using System.IO;

using MediaImport;


namespace StorageClasses
{
  /// <summary>
  /// Turns paths into library tracks: tells the audio type from the file's first bytes and reads
  /// its tag and stream properties through TagLibSharp.
  /// </summary>
  internal class FileScanner{

    private MediaStorage mediaStorage;

    internal void SetDataBaseStorage(MediaStorage storage)
    {
      this.mediaStorage = storage;
    }

    /// <summary>
    /// Files stay as given; a folder is replaced by all the files under it, each folder's own files
    /// (sorted by name) before its subfolders. A folder that cannot be listed is skipped.
    /// </summary>
    internal static string[] ProceedDropCollection(string[] paths)
    {
      List<string> files = new List<string>();

      foreach (string path in paths)
      {
        if (Directory.Exists(path))
          AddFolder(path, files);
        else
          files.Add(path);
      }
      return files.ToArray();
    }

    private static void AddFolder(string folder, List<string> files)
    {
      string[] found, subFolders;
      try
      {
        found = Directory.GetFiles(folder);
        subFolders = Directory.GetDirectories(folder);
      }
      catch (Exception)
      {
        return;
      }
      Array.Sort(found, StringComparer.OrdinalIgnoreCase);
      Array.Sort(subFolders, StringComparer.OrdinalIgnoreCase);
      files.AddRange(found);
      foreach (string sub in subFolders)
        AddFolder(sub, files);
    }

    /// <summary>
    /// Gives null for a missing, unsupported or unreadable file; gives the library's own instance
    /// when it already holds a track with this file's key.
    /// </summary>
    internal AudioFile TryLoadFile(string path)
    {
      FileInfo fi;
      PreDefinedFileType type;
      try
      {
        fi = new FileInfo(path);
        if (!fi.Exists)
          return null;
        type = DefineType(fi);
      }
      catch (Exception)
      {
        return null; // a malformed path or a file that cannot be opened
      }

      if (type == PreDefinedFileType.WAV || type == PreDefinedFileType.WRONGFILE ||
          type == PreDefinedFileType.STILLUNKNOWN)
        return null;

      if (this.mediaStorage != null)
      {
        AudioFile known = this.mediaStorage.GetFileByKey(
          fi.LastWriteTime.Ticks.ToString() + "_" + fi.Length.ToString());
        if (known != null)
          return known;
      }

      try
      {
        // The TagLib reader is chosen by the detected type, not by the file's extension.
        using (TagLib.File file = TagLib.File.Create(fi.FullName,
                 "taglib/" + type.ToString().ToLowerInvariant(), TagLib.ReadStyle.Average))
        {
          return MakeAudioFile(file, type, fi);
        }
      }
      catch (Exception)
      {
        return null; // TagLib could not read it: refuse it, the caller goes on with the next file
      }
    }

    private static PreDefinedFileType DefineType(FileInfo fi)
    {
      using (BinaryReader reader = new BinaryReader(fi.OpenRead()))
      {
        byte[] buffer = reader.ReadBytes(16);
        if (buffer.Length < 16)
          return PreDefinedFileType.WRONGFILE;

        PreDefinedFileType type = AudioValidator.AudioTypeDefinitionLevel1(buffer);
        if (type == PreDefinedFileType.STILLUNKNOWN)
          // Level 2 goes on from the reader's position, just past the 16 bytes already read.
          type = AudioValidator.AudioTypeDefinitionLevel2(buffer, reader);
        return type;
      }
    }

    private static AudioFile MakeAudioFile(TagLib.File file, PreDefinedFileType type, FileInfo fi)
    {
      // TagLib lists FlacMetadata (picture blocks) for every FLAC file, tagged or not.
      TagLib.TagTypes onDisk = file.TagTypesOnDisk & ~TagLib.TagTypes.FlacMetadata;
      ID3Tag id3 = null;
      Tag tag;

      switch (type)
      {
        case PreDefinedFileType.MP3:
          id3 = new ID3Tag();
          if ((onDisk & TagLib.TagTypes.Id3v1) != 0)
          {
            TagLib.Tag v1 = file.GetTag(TagLib.TagTypes.Id3v1);
            id3.ID3V1.IsIncluded = true;
            id3.ID3V1.Title = Text(v1.Title);
            id3.ID3V1.Artist = Text(v1.JoinedPerformers);
            id3.ID3V1.Album = Text(v1.Album);
            id3.ID3V1.Year = Number(v1.Year);
            id3.ID3V1.TrackNum = Number(v1.Track);
            id3.ID3V1.GenreName = Text(v1.JoinedGenres);
            id3.ID3V1.Comments = Text(v1.Comment);
          }
          if ((onDisk & TagLib.TagTypes.Id3v2) != 0)
          {
            TagLib.Tag v2 = file.GetTag(TagLib.TagTypes.Id3v2);
            id3.ID3V2.IsIncluded = true;
            id3.ID3V2.Title = Text(v2.Title);
            id3.ID3V2.Artist = Text(v2.JoinedPerformers);
            id3.ID3V2.Album = Text(v2.Album);
            id3.ID3V2.Year = Number(v2.Year);
            id3.ID3V2.TrackNum = Number(v2.Track);
            id3.ID3V2.GenreName = Text(v2.JoinedGenres);
            id3.ID3V2.Comments = Text(v2.Comment);
          }
          tag = id3;
          break;
        case PreDefinedFileType.FLAC:
        case PreDefinedFileType.OGG:
          tag = new XIPHTag();
          break;
        case PreDefinedFileType.WMA:
          tag = new WMATag();
          break;
        default: // APE and WV
          tag = new Tag();
          break;
      }

      // Fills the text from whatever tag TagLib found (an MP3's APE tag included); for an MP3
      // FillBase then puts the ID3v2 block, or else the ID3v1 block, in its place.
      FillCommon(tag, file.Tag, file.Properties, type, fi);
      if (id3 != null)
        id3.FillBase();

      AudioFile af = new AudioFile(AudioFileType.MM, tag, fi);
      af.HasTag = onDisk != TagLib.TagTypes.None;
      if (type == PreDefinedFileType.MP3 && onDisk == TagLib.TagTypes.Id3v1)
        af.TagType = TagType.ID3v1;
      else
        af.TagType = af.HasTag ? TagType.MM : TagType.None;
      return af;
    }

    private static void FillCommon(Tag tag, TagLib.Tag source, TagLib.Properties properties,
                                   PreDefinedFileType type, FileInfo fi)
    {
      tag.Title = Text(source.Title);
      tag.Artist = Text(source.JoinedPerformers);
      tag.Album = Text(source.Album);
      tag.Year = Number(source.Year);
      tag.TrackNum = Number(source.Track);
      tag.GenreName = Text(source.JoinedGenres);
      tag.Comments = Text(source.Comment);

      tag.Length = (int)properties.Duration.TotalSeconds;
      tag.BitRate = properties.AudioBitrate;
      tag.SampleRate = properties.AudioSampleRate;
      tag.Channels = properties.AudioChannels;
      tag.Size = fi.Length;
      tag.Codec = type.ToString(); // "MP3", "FLAC", "OGG", "WMA", "APE" or "WV"
    }

    private static string Text(string value)
    {
      return value ?? "";
    }

    /// <summary>
    /// TagLib gives 0 for an absent year or track number.
    /// </summary>
    private static string Number(uint value)
    {
      return value == 0 ? "" : value.ToString();
    }
  }
}
