/*
 * FilterObject holds the criteria of one filter, watch or find, and FillFrom copies them from
 * another filter. FilterIt gets the frame of a trace line, reading it from the trace file when the
 * line holds none, and keeps the count of lines that passed. The instance IsMatch then tests each
 * criterion that is set, in order, and stops at the first one that fails. Home-id criteria go
 * through the static IsMatch, which uses IsAt to compare bytes at an offset. Each filter keeps its
 * own pass count and last line number, and FillFrom copies neither.
 */
namespace ZWave.ZnifferApplication.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using Utils;
    using ZWave.ZnifferApplication.Enums;

    /// <summary>
    /// The criteria of a trace filter, watch or find. A line passes when it meets every criterion that is set; a
    /// list criterion is met by any of its values. Settable, with a parameterless constructor, for XmlSerializer.
    /// </summary>
    public class FilterObject
    {
        /// <summary>
        /// Starts below any line number, so the first line tested never resets the count.
        /// </summary>
        private long mLastLineNo = -1;

        public DateTime? FilterDate1 { get; set; }
        public DateTime? FilterDate2 { get; set; }
        public List<byte> FilterSpeed { get; set; }
        public List<byte> FilterSource { get; set; }
        /// <summary>Source or the node that sent the hop.</summary>
        public List<byte> FilterSourceHop { get; set; }
        public List<byte> FilterDestination { get; set; }
        /// <summary>A destination or the node that receives the hop.</summary>
        public List<byte> FilterDestinationHop { get; set; }
        public List<Pair<List<byte>, FilterMode>> FilterHomeId { get; set; }
        /// <summary>Header texts.</summary>
        public List<string> FilterData { get; set; }
        /// <summary>Parts of the application text.</summary>
        public List<string> FilterApplication { get; set; }

        /// <summary>
        /// Lines that passed in the current pass. A view tests its lines in line order, so a line number that does
        /// not grow starts a new count.
        /// </summary>
        [XmlIgnore]
        public int FilteredCount { get; private set; }

        [XmlIgnore]
        public bool HasFilter
        {
            get
            {
                // A list counts as set only when it holds values, the same test IsMatch uses, so
                // an empty list filters nothing.
                return FilterDate1 != null || FilterDate2 != null || IsSet(FilterSpeed) || IsSet(FilterSource)
                    || IsSet(FilterSourceHop) || IsSet(FilterDestination) || IsSet(FilterDestinationHop)
                    || IsSet(FilterHomeId) || IsSet(FilterData) || IsSet(FilterApplication);
            }
        }

        public void Reset()
        {
            FilterDate1 = null;
            FilterDate2 = null;
            FilterSpeed = null;
            FilterSource = null;
            FilterSourceHop = null;
            FilterDestination = null;
            FilterDestinationHop = null;
            FilterHomeId = null;
            FilterData = null;
            FilterApplication = null;
            // Clears the pass state as well, so the next test starts a new count.
            FilteredCount = 0;
            mLastLineNo = -1;
        }

        public void FillFrom(FilterObject source)
        {
            if (source == null)
                return;
            FilterDate1 = source.FilterDate1;
            FilterDate2 = source.FilterDate2;
            // Each list is copied into a new list, so later edits to the source's lists do not
            // change this filter.
            FilterSpeed = Copy(source.FilterSpeed);
            FilterSource = Copy(source.FilterSource);
            FilterSourceHop = Copy(source.FilterSourceHop);
            FilterDestination = Copy(source.FilterDestination);
            FilterDestinationHop = Copy(source.FilterDestinationHop);
            // Home-id pairs get new Pair objects and new byte lists for the same reason.
            FilterHomeId = source.FilterHomeId == null ? null
                : source.FilterHomeId.Select(p => new Pair<List<byte>, FilterMode>(Copy(p.First), p.Second)).ToList();
            FilterData = Copy(source.FilterData);
            FilterApplication = Copy(source.FilterApplication);
        }

        /// <summary>Tests a DataItem (or a bare ZnifferFrame); usable as a view's Predicate&lt;object&gt;.</summary>
        public bool FilterIt(object item)
        {
            DataItem dataItem = item as DataItem;
            ZnifferFrame frame = dataItem != null ? dataItem.Content : item as ZnifferFrame;
            // The frame read from the record is stored back in Content, so later passes skip the
            // read. GetFilledContent throws InvalidDataException when the record at that position
            // has a different length.
            if (dataItem != null && frame == null)
                frame = dataItem.Content = DataItem.GetFilledContent(dataItem.PositionInStorage, dataItem.LengthInStorage);
            if (dataItem != null)
            {
                if (dataItem.LineNo <= mLastLineNo)
                    FilteredCount = 0;
                mLastLineNo = dataItem.LineNo;
            }
            // A bare ZnifferFrame has no line number or timestamp, so it skips the counter reset
            // and the date tests.
            bool result = frame != null && IsMatch(dataItem, frame);
            if (result)
                FilteredCount++;
            return result;
        }

        private bool IsMatch(DataItem dataItem, ZnifferFrame frame)
        {
            if (dataItem != null && (FilterDate1 != null || FilterDate2 != null))
            {
                // FilterDate1 is inclusive, so a line stamped exactly at it passes.
                if (FilterDate1 != null && dataItem.TimeStamp < FilterDate1.Value)
                    return false;
                // A date without a time of day takes in that whole day.
                if (FilterDate2 != null && (FilterDate2.Value.TimeOfDay == TimeSpan.Zero
                    ? dataItem.TimeStamp >= FilterDate2.Value.AddDays(1) : dataItem.TimeStamp > FilterDate2.Value))
                    return false;
            }
            if (IsSet(FilterSpeed) && !FilterSpeed.Contains(frame.Speed))
                return false;
            if (IsSet(FilterSource) && !FilterSource.Contains(frame.Source))
                return false;
            // The line passes if either the frame's source or the sender of its hop is listed.
            if (IsSet(FilterSourceHop) && !FilterSourceHop.Contains(frame.Source) && !FilterSourceHop.Contains(frame.SrcHop))
                return false;
            // A frame without a destination is treated as having none, so destination criteria
            // fail instead of throwing.
            byte[] destination = frame.Destination ?? new byte[0];
            // A multicast passes when any one of its mask's nodes is listed.
            if (IsSet(FilterDestination) && !destination.Any(FilterDestination.Contains))
                return false;
            if (IsSet(FilterDestinationHop) && !destination.Any(FilterDestinationHop.Contains) && !FilterDestinationHop.Contains(frame.DestHop))
                return false;
            // A frame that was too short to decode has no home id and fails any home-id criterion.
            if (IsSet(FilterHomeId) && (frame.HomeId == null || !FilterHomeId.Any(p => IsMatch(frame.HomeId, p.First, p.Second))))
                return false;
            // Header texts must match whole, ignoring case.
            if (IsSet(FilterData) && !FilterData.Any(h => string.Equals(h, frame.HeaderText, StringComparison.OrdinalIgnoreCase)))
                return false;
            // Application texts match anywhere in the text, ignoring case.
            if (IsSet(FilterApplication) && (frame.ApplicationText == null
                || !FilterApplication.Any(a => frame.ApplicationText.IndexOf(a, StringComparison.OrdinalIgnoreCase) >= 0)))
                return false;
            return true;
        }

        private static bool IsMatch(byte[] value, List<byte> part, FilterMode mode)
        {
            // An empty part matches any value. A null part, or one longer than the value (5 bytes
            // against a 4-byte home id), fails.
            if (part == null || part.Count == 0 || part.Count > value.Length)
                return part != null && part.Count == 0;
            switch (mode)
            {
                case FilterMode.Equals:
                    // Equals also needs the lengths to agree, since IsAt compares only part.Count
                    // bytes.
                    return value.Length == part.Count && IsAt(value, part, 0);
                case FilterMode.StartsWith:
                    return IsAt(value, part, 0);
                case FilterMode.EndsWith:
                    // For a 4-byte value and a 2-byte part, the comparison starts at offset 2.
                    return IsAt(value, part, value.Length - part.Count);
                default:
                    // Contains tries each offset at which the part still fits: 0, 1 and 2 for a
                    // 4-byte value and a 2-byte part.
                    for (int i = 0; i + part.Count <= value.Length; i++)
                        if (IsAt(value, part, i))
                            return true;
                    return false;
            }
        }

        /// <summary>
        /// Callers keep offset + part.Count within value, so the index never runs past its end.
        /// </summary>
        private static bool IsAt(byte[] value, List<byte> part, int offset)
        {
            for (int i = 0; i < part.Count; i++)
                if (value[offset + i] != part[i])
                    return false;
            return true;
        }

        private static bool IsSet<T>(List<T> list)
        {
            return list != null && list.Count > 0;
        }

        private static List<T> Copy<T>(List<T> list)
        {
            return list == null ? null : new List<T>(list);
        }
    }
}
