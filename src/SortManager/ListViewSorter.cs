using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StorageClasses;

namespace SortManager
{
    /// <summary>
    /// Sorts the rows behind a virtual list view when a column header is clicked. The rows are
    /// the current playlist of the storage or, in filter mode, the filter list; either list is
    /// sorted in place and RefreshNow is raised so the owner fetches the rows again.
    /// </summary>
    public class ListViewSorter
    {
        private readonly Type[] sortTypes;
        private readonly IComparer<string>[] comparers;

        private StorageController storage;
        private List<ListViewItem> filterList;
        private bool filterMode;
        private bool sortEnabled;

        private int lastColumn = -1;
        private bool descending;

        internal event EditActions RefreshNow;

        /// <summary>
        /// sortTypes[i] is the IComparer&lt;string&gt; type used for column i; a null entry leaves
        /// that column unsortable.
        /// </summary>
        public ListViewSorter(ListView listView, Type[] sortTypes)
        {
            this.sortTypes = sortTypes ?? new Type[0];
            this.comparers = new IComparer<string>[this.sortTypes.Length];

            listView.ColumnClick += new ColumnClickEventHandler(this.ListView_ColumnClick);
        }

        public bool SortEnabled
        {
            get { return this.sortEnabled; }
            set { this.sortEnabled = value; }
        }

        internal void SetStorage(StorageController storage)
        {
            this.storage = storage;
            this.sortEnabled = true;
        }

        /// <summary>
        /// Keeps the list object itself, so items added to it later are sorted too.
        /// </summary>
        public void EnableFilterMode(List<ListViewItem> list)
        {
            this.filterMode = true;
            this.filterList = list;
        }

        public void DisableFilterMode()
        {
            this.filterMode = false;
            this.filterList = null;
        }

        /// <summary>
        /// Forgets the last sorted column and direction; the next click sorts ascending.
        /// </summary>
        public void DisableSorting()
        {
            this.lastColumn = -1;
            this.descending = false;
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (!this.sortEnabled)
                return;

            int column = e.Column;
            IComparer<string> comparer = GetComparer(column);
            if (comparer == null)
                return;

            List<ListViewItem> rows = this.filterMode ? this.filterList
                                    : (this.storage != null ? this.storage.LVCollection : null);
            if (rows == null)
                return;

            if (column == this.lastColumn)
            {
                this.descending = !this.descending;
            }
            else
            {
                this.lastColumn = column;
                this.descending = false;
            }

            bool desc = this.descending;
            rows.Sort(delegate(ListViewItem a, ListViewItem b)
            {
                string x = GetText(a, column);
                string y = GetText(b, column);
                return desc ? comparer.Compare(y, x) : comparer.Compare(x, y);
            });

            EditActions handler = this.RefreshNow;
            if (handler != null)
                handler();
        }

        private IComparer<string> GetComparer(int column)
        {
            if (column < 0 || column >= this.sortTypes.Length || this.sortTypes[column] == null)
                return null;

            if (this.comparers[column] == null)
                this.comparers[column] = (IComparer<string>)Activator.CreateInstance(this.sortTypes[column]);

            return this.comparers[column];
        }

        private static string GetText(ListViewItem item, int column)
        {
            if (item == null || column >= item.SubItems.Count)
                return string.Empty;

            return item.SubItems[column].Text ?? string.Empty;
        }
    }
}
