/*
 * Builds the tracking reports from one query over Track records. The query is an equality filter
 * on keyField, optional inclusive time bounds and ordering by TrackDateTime, run through
 * BusinessManager<Track>. The fields argument picks which columns appear and in what order. Header
 * titles and cell types come from Columns, and cell values are read from each Track by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MzDataAccess;
using MzServiceTickerBusiness.ReportData;
using MzServiceTickerModel;

namespace MzServiceTickerBusiness.ReportManager
{
    /// <summary>
    /// The query of the tracking reports: the readings whose keyField equals key, from
    /// startDateTime and up to endDateTime when given, in time order, one body row a reading with a
    /// cell a field.
    /// </summary>
    internal static class TrackReport
    {
        /// <summary>
        /// Keys must be Track property names, because cells are read through GetProperty. Passing
        /// any other field throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, (string Title, string CellType)> Columns = new()
        {
            { "TrackDateTime", ("Date and time", "DateTime") },
            { "RfidTagSerial", ("RFID tag", "Text") },
            { "RfidCollPointId", ("Collection point", "Number") },
            { "TrackedAssetId", ("Tracked asset", "Number") }
        };

        public static ReportTable GetReport(string title, string keyField, object key,
            DateTime? startDateTime, DateTime? endDateTime, params string[] fields)
        {
            DataWhereFilter whereFilter = new DataWhereFilter();
            whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal, keyField,
                DataWhereFilter.DataWhereFilterOperator.Equal, key);
            // Both bounds are inclusive, so an equal start and end keep only readings at that
            // exact instant.
            if (startDateTime != null)
                whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal, "TrackDateTime",
                    DataWhereFilter.DataWhereFilterOperator.GreaterOrEqual, startDateTime);
            if (endDateTime != null)
                whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal, "TrackDateTime",
                    DataWhereFilter.DataWhereFilterOperator.LessOrEqual, endDateTime);
            DataOrderByFilter orderByFilter = new DataOrderByFilter();
            orderByFilter.AddFilterItem("TrackDateTime");

            ReportTable reportTable = new ReportTable();
            // The key is appended in its string form, for example "Track per collection point 42".
            reportTable.Title = title + " " + key;
            // THead always holds exactly one row.
            reportTable.THead.Add(ReportTableHelper.BuildHeader(fields.Select(f => Columns[f].Title).ToArray()));
            foreach (Track track in new BusinessManager<Track>().List(whereFilter, null, orderByFilter))
            {
                ReportRow row = new ReportRow();
                row.Cells.AddRange(fields.Select(f => new ReportCell
                {
                    CellType = Columns[f].CellType,
                    CellValue = typeof(Track).GetProperty(f).GetValue(track)
                }));
                reportTable.TBody.Add(row);
            }

            return reportTable;
        }
    }
}
