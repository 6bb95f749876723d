/*
 * Lets a bound control sort the list in place. ApplySortCore reorders the items by the chosen
 * property and records the property and direction that the getters report back. It then raises a
 * Reset so bound views redraw.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CX1200Test
{
    /// <summary>
    /// A BindingList that a bound DataGridView can sort: the items themselves are reordered by the
    /// sorted property, so the list keeps the new order afterwards.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // The implicit default constructor leaves Items as a List<T>, so this cast holds and
            // the in-place Sort is available.
            List<T> items = (List<T>)Items;
            items.Sort(delegate(T a, T b)
            {
                // Comparer.Default puts null before any value and throws on values that implement
                // no IComparable. Descending negates the result, so comparing 3 with 5 gives 1 and
                // 5 comes first.
                int result = Comparer.Default.Compare(prop.GetValue(a), prop.GetValue(b));
                return (direction == ListSortDirection.Ascending) ? result : -result;
            });
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            // Index -1 with Reset makes bound controls reread every row, because any position may
            // have changed.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
