/*
 * Holds a pair of long counters, length and size, which Clear zeroes.
 */
using System;

namespace StorageClasses
{
    [Serializable]
    internal struct DispInfo
    {
        public long length;
        public long size;

		internal void Clear()
		{
			length = 0;
			size = 0;
		}
    }
}
