/*
 * Stored audit record for one file event, created by AuditLogHelper.CreateAuditLogEntry.
 * FileAction holds an action name as text. MeasurementType holds the result class text, not the
 * MeasurementType enum.
 */
using System;
using ProveConnect.Core.Service;

namespace ProveConnect.Model
{
    public class AuditLogModel : IDatabaseModel
    {
        public int      Id                { get; set; }
        public DateTime Timestamp         { get; set; }
        public string   Filename          { get; set; }
        public string   ProveSerialNumber { get; set; }
        public string   FileAction        { get; set; }
        public bool     IsSuccessful      { get; set; }
        public string   AdditionalMessage { get; set; }
        public string   MeasurementType   { get; set; }
    }
}
