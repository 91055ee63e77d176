/*
 * Exercises ListViewSorter by raising ColumnClick on a ListView subclass that needs no window,
 * with the sorter in filter mode over a plain list of rows. Each click should reorder that list in
 * place, using the comparer type listed for the clicked column. The tests read the rows' text back
 * in list order and count RefreshNow events. They check ascending-then-descending toggling,
 * numeric and duration ordering, and the states in which a click sorts nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SortManager;
using Xunit;

namespace GarmeNo.Tests
{
    public class SortManagerTests
    {
        /// <summary>
        /// Column indexes match the order Row puts texts into an item: column 0 is left empty, then
        /// title, track and length.
        /// </summary>
        private const int TitleCol = 1;
        private const int TrackCol = 2;
        private const int LengthCol = 3;

        // Raises ColumnClick without a window.
        private class ClickableListView : ListView
        {
            /// <summary>
            /// Calls the protected OnColumnClick directly, so the sorter's handler runs as if the
            /// header had been clicked.
            /// </summary>
            public void ClickColumn(int column)
            {
                this.OnColumnClick(new ColumnClickEventArgs(column));
            }
        }

        /// <summary>
        /// One comparer type per column, indexed by column number: TitleCol 1 picks
        /// case-insensitive text, TrackCol 2 Int32 sort and LengthCol 3 track length sort.
        /// </summary>
        private static readonly Type[] Types =
        {
            typeof(ListViewInt32Sort), typeof(ListViewTextCaseInsensitiveSort), typeof(ListViewInt32Sort), typeof(ListViewTrackLengthSort)
        };

        private static ListViewItem Row(string title, string track = "", string length = "")
        {
            return new ListViewItem(new[] { "", title, track, length });
        }

        /// <summary>
        /// Returns one column's text for each row, in the list's current order, so an assertion
        /// sees exactly the order the sorter left.
        /// </summary>
        private static string[] Column(List<ListViewItem> rows, int column)
        {
            return rows.Select(r => r.SubItems[column].Text).ToArray();
        }

        // A sorter over a filter list, enabled without a storage.
        private static ListViewSorter FilterSorter(ClickableListView view, List<ListViewItem> rows)
        {
            // No storage is attached, so the list handed to EnableFilterMode is the only thing a
            // click can sort.
            ListViewSorter sorter = new ListViewSorter(view, Types);
            sorter.SortEnabled = true;
            sorter.EnableFilterMode(rows);
            return sorter;
        }

        [Fact]
        public void TitleClickSortsAToZIgnoringCaseThenZToA()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem> { Row("cherry"), Row("apple"), Row("Banana") };
                ListViewSorter sorter = FilterSorter(view, rows);
                int refreshes = 0;
                sorter.RefreshNow += () => refreshes++;

                // An ordinal sort would put "Banana" first; case-insensitive order puts it between
                // "apple" and "cherry".
                view.ClickColumn(TitleCol);
                Assert.Equal(new[] { "apple", "Banana", "cherry" }, Column(rows, TitleCol));
                Assert.Equal(1, refreshes);

                // A second click on the same column reverses the order, and each click raises
                // RefreshNow once.
                view.ClickColumn(TitleCol);
                Assert.Equal(new[] { "cherry", "Banana", "apple" }, Column(rows, TitleCol));
                Assert.Equal(2, refreshes);
            }
        }

        [Fact]
        public void TrackNumberSortsByLeadingNumber()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem>
                {
                    Row("a", "10"), Row("b", "3/12"), Row("c", "2"), Row("d", ""), Row("e", "11/12")
                };
                FilterSorter(view, rows);

                view.ClickColumn(TrackCol);

                // Text order would put "10" before "2"; here "3/12" counts as 3 and "11/12" as 11,
                // and the empty track comes first.
                Assert.Equal(new[] { "", "2", "3/12", "10", "11/12" }, Column(rows, TrackCol));
            }
        }

        [Fact]
        public void LengthSortsBySeconds()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem> { Row("a", "", "10:05"), Row("b", "", "2:00"), Row("c", "", "0:59") };
                FilterSorter(view, rows);

                view.ClickColumn(LengthCol);

                // Seconds decide the order: 0:59 is 59, 2:00 is 120 and 10:05 is 605, although
                // "10:05" would come before "2:00" as text.
                Assert.Equal(new[] { "0:59", "2:00", "10:05" }, Column(rows, LengthCol));
            }
        }

        [Fact]
        public void FilterModeSortsTheListGivenEvenIfFilledLaterAndStopsWhenDisabled()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem>();
                // The list is still empty when the sorter gets it, so the later sort proves the
                // sorter keeps this list itself and not a snapshot.
                ListViewSorter sorter = FilterSorter(view, rows);
                rows.Add(Row("b"));
                rows.Add(Row("a"));

                view.ClickColumn(TitleCol);
                Assert.Equal(new[] { "a", "b" }, Column(rows, TitleCol));

                // Without the filter and without a storage there is nothing to sort.
                sorter.DisableFilterMode();
                // If the click still sorted, this second click on the title would reverse a,b to
                // b,a; the unchanged order shows that nothing ran.
                view.ClickColumn(TitleCol);
                Assert.Equal(new[] { "a", "b" }, Column(rows, TitleCol));
            }
        }

        [Fact]
        public void ClickDoesNothingWhileSortingIsNotEnabled()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem> { Row("b"), Row("a") };
                ListViewSorter sorter = new ListViewSorter(view, Types);
                sorter.SortEnabled = false;
                sorter.EnableFilterMode(rows);
                int refreshes = 0;
                sorter.RefreshNow += () => refreshes++;

                // With SortEnabled false, the click leaves the order b,a and raises no refresh,
                // although filter mode is on.
                view.ClickColumn(TitleCol);

                Assert.Equal(new[] { "b", "a" }, Column(rows, TitleCol));
                Assert.Equal(0, refreshes);
            }
        }

        [Fact]
        public void DisableSortingMakesTheNextClickAscending()
        {
            using (ClickableListView view = new ClickableListView())
            {
                List<ListViewItem> rows = new List<ListViewItem> { Row("b"), Row("a"), Row("c") };
                ListViewSorter sorter = FilterSorter(view, rows);

                view.ClickColumn(TitleCol);
                sorter.DisableSorting();
                // Without DisableSorting, this second click would give c,b,a; after it, the click
                // starts again at ascending.
                view.ClickColumn(TitleCol);

                Assert.Equal(new[] { "a", "b", "c" }, Column(rows, TitleCol));
            }
        }
    }
}
