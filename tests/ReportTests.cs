/*
 * Checks the three tracking reports against the database. Each test stores four readings under a
 * fresh random key: three under the key at hours 0, 1 and 2 after Start, stored out of order, and
 * one at hour 1 under another key. It then compares the title, header texts and each cell's value
 * and type. The out-of-order storing tests the time sort, and the extra reading tests the key
 * filter.
 */
using System;
using System.Linq;
using MzServiceTickerBusiness.ReportData;
using MzServiceTickerBusiness.ReportManager;
using MzServiceTickerModel;
using Xunit;

namespace MzServiceTickerBusiness.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// A fixed instant lets the expected cells be computed exactly.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 1, 1, 8, 0, 0);

        // Stores readings at hours 2, 0 and 1 after Start, and one at hour 1 that setKey gives
        // another key (its second argument false).
        private static void StoreReadings(Action<Track, bool> setKey)
        {
            BusinessManager<Track> trackManager = new BusinessManager<Track>();
            // The false entry shares hour 1 with a true one, so only the key filter can leave it
            // out.
            foreach ((int hour, bool ofKey) in new[] { (2, true), (0, true), (1, true), (1, false) })
            {
                // Every field derives from the hour, so hour h gives the cells Start+h, "TAG-h", h
                // and 10+h.
                Track track = new Track
                {
                    RfidTagSerial = "TAG-" + hour,
                    RfidCollPointId = hour,
                    TrackedAssetId = 10 + hour,
                    TrackDateTime = Start.AddHours(hour)
                };
                // Runs after the defaults are set, so it overwrites the field under test.
                setKey(track, ofKey);
                trackManager.Create(track, "test");
            }
        }

        private static void AssertTable(ReportTable table, string title, string[] header, params object[][] rows)
        {
            Assert.Equal(title, table.Title);
            Assert.Equal(header, table.THead.Single().Cells.Select(c => c.CellValue));
            Assert.All(table.THead.Single().Cells, c => Assert.Equal("Text", c.CellType));
            Assert.Equal(rows, table.TBody.Select(r => r.Cells.Select(c => c.CellValue).ToArray()));
            // The expected type follows the value's runtime type: DateTime gives "DateTime",
            // string gives "Text", and anything else gives "Number".
            Assert.All(table.TBody.SelectMany(r => r.Cells), c =>
                Assert.Equal(c.CellValue is DateTime ? "DateTime" : c.CellValue is string ? "Text" : "Number", c.CellType));
        }

        [Fact]
        public void TrackPerRfidTagListsTheTagsReadingsInTimeOrder()
        {
            string tag = Guid.NewGuid().ToString();
            StoreReadings((track, ofKey) => track.RfidTagSerial = ofKey ? tag : "other-" + tag);
            // The expected columns leave out the key column itself.
            AssertTable(new TrackPerRfidTagManager().GetReport(tag, null, null), "Track per RFID tag " + tag,
                new[] { "Date and time", "Collection point", "Tracked asset" },
                new object[] { Start, 0, 10 }, new object[] { Start.AddHours(1), 1, 11 }, new object[] { Start.AddHours(2), 2, 12 });
        }

        [Fact]
        public void TrackPerRfidCollPointListsThePointsReadingsInTimeOrder()
        {
            // The lower bound keeps point - 1, the other key, at 99 or more.
            int point = Random.Shared.Next(100, int.MaxValue);
            StoreReadings((track, ofKey) => track.RfidCollPointId = ofKey ? point : point - 1);
            AssertTable(new TrackPerRfidCollPointManager().GetReport(point, null, null), "Track per collection point " + point,
                new[] { "Date and time", "RFID tag", "Tracked asset" },
                new object[] { Start, "TAG-0", 10 }, new object[] { Start.AddHours(1), "TAG-1", 11 },
                new object[] { Start.AddHours(2), "TAG-2", 12 });
        }

        [Fact]
        public void TrackPerTrackedAssetKeepsTheReadingsFromStartToEnd()
        {
            int asset = Random.Shared.Next(100, int.MaxValue);
            StoreReadings((track, ofKey) => track.TrackedAssetId = ofKey ? asset : asset - 1);
            // Start and end are both hour 1, so only the key's hour-1 reading passes; the other
            // hour-1 reading has the wrong key.
            AssertTable(new TrackPerTrackedAssetManager().GetReport(asset, Start.AddHours(1), Start.AddHours(1)),
                "Track per tracked asset " + asset, new[] { "Date and time", "Collection point", "RFID tag" },
                new object[] { Start.AddHours(1), 1, "TAG-1" });
        }
    }
}
