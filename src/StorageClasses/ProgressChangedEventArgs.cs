/*
 * Event data carrying a progress percentage and a status text, both fixed at construction and
 * exposed read-only.
 */
using System;

namespace StorageClasses
{
    class ProgressChangedEventArgs : EventArgs
    {
        private int percentage;
        private string status;

        public int Percentage
        {
            get
            {
                return percentage;
            }
        }

        public string Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// The private parameterless constructor makes callers supply both values.
        /// </summary>
        private ProgressChangedEventArgs() { }
        public ProgressChangedEventArgs(int perc, string stat)
        {
            this.percentage = perc;
            this.status = stat;
        }
    }
}
