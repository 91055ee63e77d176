/*
 * Pairs a string array with a position, both set once by the constructor and read-only afterwards.
 */
using System;

namespace StorageClasses
{
    class ThreadInfo
    {
        private ThreadInfo() {}

        public ThreadInfo(String[] arr, int pos)
        {
            // Keeps the caller's array reference, not a copy.
            this.array = arr;
            this.pos = pos;
        }

        public String[] Array {
            get { return this.array; }
        }

        public int Pos {
            get { return this.pos; }
        }

        private String[] array;
        private int pos;
    }
}
