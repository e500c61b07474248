/*
 * Compares two grid rows for sorting by the column the user sorted on. The constructor reads the
 * column's SortMemberPath, picks a comparison delegate and stores it in _compare, with every
 * result multiplied by 1 for ascending or -1 for descending. IComparer.Compare then casts both
 * objects to DataItem and calls that delegate. The destination, home id and text columns use
 * helper methods that also place null values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZWave.ZnifferApplication.Data;
using System.Windows.Controls;

namespace ZWaveZnifferUI
{
    public class SortLogic : System.Collections.IComparer
    {
        #region IComparer Members
        /// <summary>
        /// Set once by the constructor; stays null for a sort path that has no case here.
        /// </summary>
        public SortDelegate _compare;
        public delegate int SortDelegate(DataItem x, DataItem y);

        public SortLogic(ListSortDirection direction, DataGridColumn column)
        {
            // Negating a comparison reverses the order, so the same helpers serve both directions;
            // nulls placed last when ascending come first when descending.
            int dir = (direction == ListSortDirection.Ascending ? 1 : -1);

            switch (column.SortMemberPath)
            {
                
                case "LineNo":
                    {
                        _compare = (x, y) => { return x.LineNo.CompareTo(y.LineNo) * dir; };
                        break;
                    }
                case "Content.Speed":
                    {
                        _compare = (x, y) => { return x.Content.Speed.CompareTo(y.Content.Speed) * dir; };
                        break;
                    }
                case "Source":
                    {
                        _compare = (x, y) => { return x.Content.Source.CompareTo(y.Content.Source) * dir; };
                        break;
                    }
                case "Destination":
                    {
                        _compare = (x, y) => { return SortDestination(x, y) * dir; };
                        break;
                    }
                case "HomeId":
                    {
                        _compare = (x, y) => { return SortHomeId(x, y) * dir; };
                        break;
                    }
                case "HeaderText":
                    {
                        _compare = (x, y) => { return SortHeaderText(x, y) * dir; };
                        break;
                    }
                case "ApplicationText":
                    {
                        _compare = (x, y) => { return SortApplicationText(x, y) * dir; };
                        break;
                    }
                  
                default:
                    return;
            }
        }

        int System.Collections.IComparer.Compare(object X, object Y)
        {
            if (_compare != null)
            {
                // Both arguments must be DataItem instances; any other object throws on the cast.
                return _compare((DataItem)X, (DataItem)Y);
            }
            return -1;
        }

        /// <summary>
        /// Null destinations sort after non-null ones; a one-byte destination compares by its node
        /// id and sorts before any longer or empty array.
        /// </summary>
        public int SortDestination(DataItem x, DataItem y)
        {
            int result = 0;
            if (x.Content.Destination == null && y.Content.Destination != null)
                result = 1;
            else if (x.Content.Destination != null && y.Content.Destination == null)
                result = -1;
            else if (x.Content.Destination != null && y.Content.Destination != null)
            {
                // Example: [4] against [7] gives -1; [4] against [1, 2] gives -1 from the next
                // branch; [1, 2] against [3, 4, 5] stays 0, so the two count as equal.
                if (x.Content.Destination.Length == 1 && y.Content.Destination.Length == 1)
                {
                    result = x.Content.Destination[0].CompareTo(y.Content.Destination[0]);
                }
                else if (x.Content.Destination.Length == 1)//y.Content.Destination.Length > 1 || y.Content.Destination.Length == 0
                {
                    result = -1;
                }
                else if (y.Content.Destination.Length == 1)//x.Content.Destination.Length > 1 || x.Content.Destination.Length == 0
                {
                    result = 1;
                }
            }
            return result;
        }

        /// <summary>
        /// Null home ids sort last; two 4-byte ids compare as unsigned integers, and any pair with
        /// another length counts as equal.
        /// </summary>
        public int SortHomeId(DataItem x, DataItem y)
        {
            int result = 0;
            if (x.Content.HomeId == null && y.Content.HomeId != null)
                result = 1;
            else if (x.Content.HomeId != null && y.Content.HomeId == null)
                result = -1;
            else if (x.Content.HomeId != null && x.Content.HomeId.Length == 4 && y.Content.HomeId != null && y.Content.HomeId.Length == 4)
            {
                // BitConverter reads in the machine's byte order, so on a little-endian machine
                // {01,00,00,00} gives 1 and {00,01,00,00} gives 256, and the first sorts before
                // the second.
                result = BitConverter.ToUInt32(x.Content.HomeId, 0).CompareTo(BitConverter.ToUInt32(y.Content.HomeId, 0));
            }
            return result;
        }

        /// <summary>
        /// Null header texts sort after the others; two texts compare with string.CompareTo, which
        /// is culture-sensitive.
        /// </summary>
        public int SortHeaderText(DataItem x, DataItem y)
        {
            int result = 0;
            if (x.Content.HeaderText == null && y.Content.HeaderText != null)
                result = 1;
            else if (x.Content.HeaderText != null && y.Content.HeaderText == null)
                result = -1;
            else if (x.Content.HeaderText != null && y.Content.HeaderText != null)
            {
                result = x.Content.HeaderText.CompareTo(y.Content.HeaderText);
            }
            return result;
        }

        /// <summary>
        /// Applies the same rule as SortHeaderText to the application text.
        /// </summary>
        public int SortApplicationText(DataItem x, DataItem y)
        {
            int result = 0;
            if (x.Content.ApplicationText == null && y.Content.ApplicationText != null)
                result = 1;
            else if (x.Content.ApplicationText != null && y.Content.ApplicationText == null)
                result = -1;
            else if (x.Content.ApplicationText != null && y.Content.ApplicationText != null)
            {
                result = x.Content.ApplicationText.CompareTo(y.Content.ApplicationText);
            }
            return result;
        }
        #endregion
    }
}
