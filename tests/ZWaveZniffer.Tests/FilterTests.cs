/*
 * Checks FilterObject against three frames built with TraceFileTests.Report, counting how many
 * pass FilterIt for each filter field, each home ID match mode, the pass counter and an XML round
 * trip. Because the frames are fixed bytes, each expected count can be traced from the arguments
 * given to Report. FramesDecodeTheirHeaders first pins how ZnifferFrame reads those bytes, which
 * the filter counts rely on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Utils;
using Xunit;
using ZWave.Layers;
using ZWave.ZnifferApplication.Data;
using ZWave.ZnifferApplication.Enums;

namespace ZWaveZniffer.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Fixed base time, so date filters compare against known timestamps.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        /// <summary>
        /// Wraps report bytes and a timestamp in a DataChunk and gives it the line number.
        /// </summary>
        private static DataItem Item(long lineNo, DateTime time, byte[] report)
        {
            return new DataItem(lineNo, new DataChunk(time, report));
        }

        // 1 -> 2 switch binary set at 40k; 1 -> 5 routed via 4 (hop 1: 4 -> 5) at 100k; multicast 1 -> 2, 5 at 9.6k.
        private readonly DataItem mSet = Item(1, Day.AddHours(10), TraceFileTests.Report(1, 1, 0x41, 1, new byte[] { 2 }, 0x25, 0x01, 0xFF));
        /// <summary>
        /// Speed 2 means a two-byte CRC, so the length byte is 8 header + 4 destination + 3 payload
        /// + 2 = 17; the destination bytes decode to node 5 with hops from 4 to 5.
        /// </summary>
        private readonly DataItem mRouted = Item(2, Day.AddDays(1).AddHours(1), TraceFileTests.Report(2, 1, 0x48, 2, new byte[] { 5, 0x00, 0x11, 4 }, 0x26, 0x01, 0x21));
        /// <summary>
        /// Speed 0 with one-byte checksum; its two destination bytes decode to nodes 2 and 5 with
        /// SrcHop 255.
        /// </summary>
        private readonly DataItem mMulticast = Item(3, Day.AddDays(2), TraceFileTests.Report(0, 1, 0x02, 3, new byte[] { 1, 0x12 }, 0x20, 0x01, 0x00));

        private int Count(FilterObject filter)
        {
            // Each call is a new pass of FilterIt over all three items, which FilteredCount
            // reflects.
            return new[] { mSet, mRouted, mMulticast }.Count(filter.FilterIt);
        }

        [Fact]
        public void FramesDecodeTheirHeaders()
        {
            Assert.Equal(new byte[] { 5 }, mRouted.Content.Destination);
            Assert.Equal(4, mRouted.Content.SrcHop);
            Assert.Equal(5, mRouted.Content.DestHop);
            Assert.True(mRouted.Content.CrcOk);
            Assert.Equal("Routed Singlecast", mRouted.Content.HeaderText);
            Assert.Equal(new byte[] { 2, 5 }, mMulticast.Content.Destination);
            Assert.Equal(255, mMulticast.Content.SrcHop);
        }

        [Fact]
        public void EveryFieldFilters()
        {
            // Speed 2 is only the routed frame; source 1 is all three; SrcHop 4 is only routed;
            // destination 5 is routed and multicast.
            Assert.Equal(1, Count(new FilterObject { FilterSpeed = new List<byte> { 2 } }));
            Assert.Equal(3, Count(new FilterObject { FilterSource = new List<byte> { 1 } }));
            Assert.Equal(1, Count(new FilterObject { FilterSourceHop = new List<byte> { 4 } }));
            Assert.Equal(2, Count(new FilterObject { FilterDestination = new List<byte> { 5 } }));
            Assert.Equal(2, Count(new FilterObject { FilterDestinationHop = new List<byte> { 2, 9 } }));
            Assert.Equal(2, Count(new FilterObject { FilterData = new List<string> { "singlecast", "Multicast" }, FilterSource = new List<byte> { 1 } }));
            // No header text of the three frames passes "Ack", so the count is zero.
            Assert.Equal(0, Count(new FilterObject { FilterData = new List<string> { "Ack" } }));
            Assert.Equal(2, Count(new FilterObject { FilterDate1 = Day.AddHours(11) }));
            Assert.Equal(2, Count(new FilterObject { FilterDate2 = Day.AddDays(1) }));
            // With both bounds, only mSet passes, and it sits exactly on the upper bound, so that
            // bound keeps an item equal to it.
            Assert.Equal(1, Count(new FilterObject { FilterDate1 = Day, FilterDate2 = Day.AddHours(10) }));
            Assert.Equal(1, Count(new FilterObject { FilterApplication = new List<string> { mRouted.Content.ApplicationText.Substring(0, 5).ToLower() }, FilterSpeed = new List<byte> { 2 } }));
        }

        [Fact]
        public void HomeIdMatchesByMode()
        {
            // Builds a filter with a single home ID pattern and match mode and counts the frames
            // passing it.
            Func<FilterMode, byte[], int> count = (mode, bytes) => Count(new FilterObject
            {
                FilterHomeId = new List<Pair<List<byte>, FilterMode>> { new Pair<List<byte>, FilterMode>(bytes.ToList(), mode) }
            });
            // All three frames carry the same home ID bytes from Report, so each mode gives 0 or
            // 3.
            Assert.Equal(3, count(FilterMode.Equals, new byte[] { 0xE1, 0x2A, 0x7B, 0x3C }));
            Assert.Equal(0, count(FilterMode.Equals, new byte[] { 0xE1, 0x2A }));
            Assert.Equal(3, count(FilterMode.StartsWith, new byte[] { 0xE1, 0x2A }));
            // E1 2A begins the home ID but does not end it.
            Assert.Equal(0, count(FilterMode.EndsWith, new byte[] { 0xE1, 0x2A }));
            Assert.Equal(3, count(FilterMode.Contains, new byte[] { 0x2A, 0x7B }));
        }

        [Fact]
        public void CountRestartsWithEachPassAndResetClears()
        {
            FilterObject filter = new FilterObject { FilterSource = new List<byte> { 1 } };
            Count(filter);
            Assert.Equal(3, filter.FilteredCount);
            // A second pass still gives 3, not 6: the counter restarts with each pass.
            Count(filter);
            Assert.Equal(3, filter.FilteredCount);
            Assert.True(filter.HasFilter);
            // Reset clears both the filter fields and the counter.
            filter.Reset();
            Assert.False(filter.HasFilter);
            Assert.Equal(0, filter.FilteredCount);
        }

        [Fact]
        public void FilterSurvivesXmlSerializerAndFillFrom()
        {
            FilterObject filter = new FilterObject
            {
                FilterDate1 = Day,
                FilterSpeed = new List<byte> { 1 },
                FilterHomeId = new List<Pair<List<byte>, FilterMode>> { new Pair<List<byte>, FilterMode>(new List<byte> { 0x3C }, FilterMode.EndsWith) },
                FilterApplication = new List<string> { "x" }
            };
            // XmlSerializer writes public members; FillFrom then copies the deserialized object
            // into another instance.
            XmlSerializer serializer = new XmlSerializer(typeof(FilterObject));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, filter);
            FilterObject copy = new FilterObject();
            copy.FillFrom((FilterObject)serializer.Deserialize(new StringReader(writer.ToString())));
            Assert.Equal(Day, copy.FilterDate1);
            // An unset date stays null through serializing and FillFrom.
            Assert.Null(copy.FilterDate2);
            Assert.Equal(FilterMode.EndsWith, copy.FilterHomeId[0].Second);
            Assert.Equal(new byte[] { 0x3C }, copy.FilterHomeId[0].First);
            Assert.Equal(new[] { "x" }, copy.FilterApplication);
        }
    }
}
