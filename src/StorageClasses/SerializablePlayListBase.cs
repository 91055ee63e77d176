using System;
using System.Collections.Generic;

namespace StorageClasses
{
  /// <summary>
  /// The user playlists in conserved form (PLinfo.Conserve), as BinaryFormatter stores them.
  /// </summary>
  [Serializable]
  internal class SerializablePlayListBase
  {
    internal List<PLinfo> playLists = new List<PLinfo>();
  }
}
