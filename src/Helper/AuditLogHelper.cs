/*
 * Records file-handling events in two places. CreateAuditLogEntry stamps an AuditLogModel with the
 * local time, inserts it through DatabaseService and publishes an AuditLogChangedMessage that
 * carries it. WriteToAuditLogFile appends one formatted line for an entry to a text file for that
 * entry's day. Callers chain the two, handing the created entry straight to the file writer. The
 * folder comes from ConfigurationHelper, and a shared lock stops concurrent writes from
 * interleaving.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ProveConnect.Model;
using ProveConnect.Core;
using ProveConnect.Core.Message;
using ProveConnect.Core.Service;

namespace ProveConnect.Helper
{
    public static class AuditLogHelper
    {
        private const string EmptySerialNumberText = "Empty";

        /// <summary>
        /// Held for the whole create, open and append sequence, so only one thread at a time
        /// touches a log file.
        /// </summary>
        private static readonly object _lockAction = new object();


        public static AuditLogModel CreateAuditLogEntry( string filename, string proveSerialNumber, string fileAction, bool isSuccessful, string additionalMessage, string measurementType )
        {
            var auditLog = new AuditLogModel
            {
                Timestamp         = DateTime.Now,
                Filename          = filename,
                ProveSerialNumber = proveSerialNumber,
                FileAction        = fileAction,
                IsSuccessful      = isSuccessful,
                AdditionalMessage = additionalMessage,
                MeasurementType   = measurementType
            };
            // Insert runs before Publish, so subscribers receive the same instance that was just
            // handed to the database.
            DatabaseService.Insert( auditLog );

            EventBus.Instance.Publish<AuditLogChangedMessage>( new AuditLogChangedMessage() { NewAuditLog = auditLog } );
            return auditLog;
        }

        public static void WriteToAuditLogFile( AuditLogModel auditLog )
        {
            lock ( _lockAction )
            {
                // The name comes from the entry's own timestamp, not the current time, so each
                // calendar day gets its own file, named by the yyyyMMdd pattern plus the fixed
                // suffix.
                var filename          = string.Format( "{0:yyyyMMdd} Prove Connect Audit Log.txt", auditLog.Timestamp );
                var filePath          = Path.Combine( ConfigurationHelper.GetAuditLogFolderPath(), filename );
                FileStream fileStream = null;

                // A missing file is created here and its stream is reused for the write; an
                // existing file is opened further down in append mode, with read sharing.
                if ( !File.Exists( filePath ) )
                    fileStream = File.Create( filePath );

                var logString = string.Format(
                                              "Timestamp: {0} | Filename: {1} | SerialNumber: {2} | Action: {3} | Result: {4} | AdditionalMessage: {5}",
                                              auditLog.Timestamp,
                                              auditLog.Filename,
                                              auditLog.ProveSerialNumber == string.Empty ? EmptySerialNumberText : auditLog.ProveSerialNumber,
                                              auditLog.FileAction,
                                              auditLog.IsSuccessful ? "Success" : "Failure",
                                              auditLog.AdditionalMessage );

                if ( fileStream == null )
                    fileStream = new FileStream( filePath, FileMode.Append, FileAccess.Write, FileShare.Read );

                // Disposing the writer also closes fileStream, so the Close call that follows
                // repeats it.
                using ( var writer = new StreamWriter( fileStream, Encoding.Unicode ) )
                {
                    writer.WriteLine( logString );
                }
                fileStream.Close();
            }
        }
    }
}
