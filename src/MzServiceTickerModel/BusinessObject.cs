using System;

namespace MzServiceTickerModel
{
    /// <summary>
    /// Id, soft-delete flag and change tracking shared by every record type.
    /// </summary>
    public abstract class BusinessObject
    {
        public int Id { get; set; }
        public bool Deleted { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreateDateTime { get; set; }
        public string LastChangedBy { get; set; }
        public DateTime? LastChangeDateTime { get; set; }
    }

    public class Contract : BusinessObject
    {
    }

    public class Enterprise : BusinessObject
    {
    }

    public class License : BusinessObject
    {
    }

    public class Log : BusinessObject
    {
    }

    public class Ticket : BusinessObject
    {
    }

    public class UserContract : BusinessObject
    {
    }

    /// <summary>
    /// One reading of an RFID tag at a collection point.
    /// </summary>
    public class Track : BusinessObject
    {
        public string RfidTagSerial { get; set; }
        public int RfidCollPointId { get; set; }
        public int TrackedAssetId { get; set; }
        public DateTime? TrackDateTime { get; set; }
    }
}
