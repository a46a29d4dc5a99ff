using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace BDExcelOperation
{
    /// <summary>
    /// 点击列头时按该列的比较器排序ListView（再次点击同一列则反向）
    /// </summary>
    public class ListViewSortManager
    {
        private ListView listView;
        private Type[] columnSorters;
        private int sortColumn = -1;
        private SortOrder sortOrder;

        public ListViewSortManager(ListView listView, Type[] columnSorters, int column, SortOrder order)
        {
            this.listView = listView;
            this.columnSorters = columnSorters;
            listView.ColumnClick += new ColumnClickEventHandler(listView_ColumnClick);
            if (column >= 0) Sort(column, order);
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortOrder order = SortOrder.Ascending;
            if (e.Column == sortColumn && sortOrder == SortOrder.Ascending) order = SortOrder.Descending;
            Sort(e.Column, order);
        }

        private void Sort(int column, SortOrder order)
        {
            if (column >= columnSorters.Length || columnSorters[column] == null) return;
            ListViewSort sorter = (ListViewSort)Activator.CreateInstance(columnSorters[column]);
            sorter.Column = column;
            sorter.Ascending = order != SortOrder.Descending;
            sortColumn = column;
            sortOrder = order;
            listView.ListViewItemSorter = sorter;
            listView.Sort();
        }
    }

    /// <summary>
    /// 按某列文字比较ListView的行
    /// </summary>
    public abstract class ListViewSort : IComparer
    {
        public int Column;
        public bool Ascending = true;

        public int Compare(object x, object y)
        {
            int r = CompareText(ItemText(x), ItemText(y));
            return Ascending ? r : -r;
        }

        private string ItemText(object o)
        {
            ListViewItem item = (ListViewItem)o;
            return Column < item.SubItems.Count ? item.SubItems[Column].Text : "";
        }

        protected abstract int CompareText(string a, string b);
    }

    public class ListViewTextSort : ListViewSort
    {
        protected override int CompareText(string a, string b)
        {
            return string.Compare(a, b, StringComparison.CurrentCulture);
        }
    }

    public class ListViewInt32Sort : ListViewSort
    {
        protected override int CompareText(string a, string b)
        {
            int x, y;
            int.TryParse(a, out x);
            int.TryParse(b, out y);
            return x.CompareTo(y);
        }
    }

    public class ListViewInt64Sort : ListViewSort
    {
        protected override int CompareText(string a, string b)
        {
            long x, y;
            long.TryParse(a, out x);
            long.TryParse(b, out y);
            return x.CompareTo(y);
        }
    }

    public class ListViewDoubleSort : ListViewSort
    {
        protected override int CompareText(string a, string b)
        {
            double x, y;
            double.TryParse(a, NumberStyles.Any, CultureInfo.CurrentCulture, out x);
            double.TryParse(b, NumberStyles.Any, CultureInfo.CurrentCulture, out y);
            return x.CompareTo(y);
        }
    }

    public class ListViewDateSort : ListViewSort
    {
        protected override int CompareText(string a, string b)
        {
            DateTime x, y;
            DateTime.TryParse(a, out x);
            DateTime.TryParse(b, out y);
            return x.CompareTo(y);
        }
    }
}
