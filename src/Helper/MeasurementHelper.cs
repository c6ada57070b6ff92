/*
 * Handles one received measurement XML in two steps that share the static _filename.
 * SaveReceivedXml pulls out the result class text, picks the output name from the configured
 * template or the received name, saves the XML when configured, and logs the receipt.
 * ParseNeededFormats then deserializes the same content, writes a CSV under the same name when
 * configured, and publishes IncrementUpcountingNumberMessage. Because the name is held in a static
 * field, ParseNeededFormats must follow its matching SaveReceivedXml with no other save in
 * between. Each outcome is recorded through AuditLogHelper.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using ProveConnect.Core;
using ProveConnect.Model;
using ProveConnect.Core.Message;
using ProveConnect.Core.Parser;
using ProveConnect.Core.Service;

namespace ProveConnect.Helper
{
    internal static class MeasurementHelper
    {
        /// <summary>
        /// Written by SaveReceivedXml and read by ParseNeededFormats and SerializeCsv; one value is
        /// shared by all callers.
        /// </summary>
        private static string _filename = string.Empty;

        public static string SaveReceivedXml( string xmlContent, string receivedXmlFilename, string serialNumber )
        {
            // Created up front so the audit log writes below can create their file.
            CreateDirectoryIfNotExists( ConfigurationHelper.GetAuditLogFolderPath() );
            string resultClass    = string.Empty;
            var    resultClassTag = "<resultClass>";
            // Takes the text from just after the first "<resultClass>" up to the next '<', so
            // "<resultClass>Conc</resultClass>" gives "Conc". There is no XML parsing here, so
            // this works on malformed content. A missing tag leaves the result class empty.
            if ( xmlContent.Contains( resultClassTag ) )
            {
                var tagIndex     = xmlContent.IndexOf( resultClassTag, StringComparison.Ordinal );
                var textAfterTag = xmlContent.Substring( tagIndex + resultClassTag.Length );

                for ( var i = 0; i < textAfterTag.Length; i++ )
                {
                    var c = textAfterTag[ i ];
                    if ( c == '<' )
                        break;
                    resultClass += c;
                }
            }

            var xmlPath = ConfigurationHelper.GetXmlFolderPath( serialNumber );
            // The result class fills the template's "[TYPE]" placeholder.
            _filename = ConfigurationHelper.GetFilenameTemplate( serialNumber, resultClass );

            // With no active template, the received name minus its extension is used; both XML and
            // CSV outputs share it.
            if ( _filename == string.Empty )
                _filename = Path.GetFileNameWithoutExtension( receivedXmlFilename );

            var filename = _filename;
            CreateDirectoryIfNotExists( xmlPath );
            // Stays empty when XML saving is off, so the caller receives "" as the processed path.
            string finalPath = string.Empty;
            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            if ( configuration != null && configuration.ShouldParseXml )
            {
                try
                {
                    var receivedXml = new XmlDocument();
                    // With no resolver, LoadXml fetches no external DTDs or entities.
                    receivedXml.XmlResolver = null;
                    receivedXml.LoadXml( xmlContent );
                    // The unique path is chosen right before saving; see CheckFileNameExists.
                    finalPath = CheckFileNameExists( xmlPath, filename, "xml" );
                    receivedXml.Save( finalPath );
                }
                catch ( Exception ex )
                {
                    Console.WriteLine( ex );
                    AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, serialNumber, FileAction.Received.ToString(), false, ex.Message, resultClass ) );
                    // On failure no success entry is written; the return is empty if loading
                    // failed, or the chosen path if Save itself threw.
                    return finalPath;
                }
            }
            

            
            // Receipt is logged as successful even when XML saving is switched off.
            AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, serialNumber, FileAction.Received.ToString(), true, string.Empty, resultClass ) );

            return finalPath;        
        }

        public static void ParseNeededFormats( string xmlContent, string receivedXmlFilename, string processedXmlPath )
        {
            // Empty content stops here before deserialization, with no audit entry.
            if ( string.IsNullOrEmpty( xmlContent ) ) return;
            var filename = _filename;
            var measurement = DeserializeXml( xmlContent, receivedXmlFilename, processedXmlPath );

            if ( measurement == null ) return;

            // This also catches content that matched no known result type: DeserializeXml returns
            // that as an empty model, whose serial number is "". The failure entry carries the
            // intended CSV name, and no CSV is written and the counter is not incremented.
            if (string.IsNullOrEmpty(measurement.SerialNumber))
            {
                AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, measurement.SerialNumber, FileAction.Processed.ToString(), false, filename + ".csv", measurement.MeasurementTypeString ) );
                return;
            }

            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();

            // Without a configuration record nothing is written and the counter is not
            // incremented.
            if ( configuration == null )
                return;


            if ( configuration.ShouldParseCsv )
                SerializeCsv( measurement, receivedXmlFilename );

            // Published whether or not CSV output is on, but not when SerializeCsv throws, because
            // that exception propagates past this line.
            EventBus.Instance.Publish( new IncrementUpcountingNumberMessage() );
        }

        private static void SerializeCsv( MeasurementModel measurement, string receivedXmlFilename )
        {
            var csvPath = ConfigurationHelper.GetCsvFolderPath( measurement.SerialNumber );
            var filename = _filename;

            CreateDirectoryIfNotExists( csvPath );

            // Uses the shared name, with a "(n)" suffix if a CSV of that name already exists.
            var finalFilePath = CheckFileNameExists( csvPath, filename, "csv" );

            try
            {
                var success = true;
                switch ( measurement.MeasurementType )
                {
                    case MeasurementType.ConcMeasResult:
                        CsvSerializer.Instance.SerializeConcCsv( measurement.ConcMeasurement, finalFilePath );
                        break;
                    case MeasurementType.AbsTransResult:
                        CsvSerializer.Instance.SerializeAbsTransCsv( measurement.AbsTransMeasurement, finalFilePath );
                        break;
                    case MeasurementType.KineticResult:
                        CsvSerializer.Instance.SerializeKineticCsv( measurement.KineticMeasurement, finalFilePath );
                        break;
                    case MeasurementType.SpectrumResult:
                        CsvSerializer.Instance.SerializeSpectrumCsv( measurement.SpectrumMeasurement, finalFilePath );
                        break;
                    default:
                        // Unknown ends up here; it is logged as a failure with the planned file
                        // name, and no file is written.
                        success = false;
                        break;
                }

                var outfile = Path.GetFileName( finalFilePath );
                AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename,measurement.SerialNumber, FileAction.Processed.ToString(), success, outfile, measurement.MeasurementTypeString ) );
            }
            catch ( Exception ex )
            {
                AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, measurement.SerialNumber, FileAction.Processed.ToString(), false, ex.Message, measurement.MeasurementTypeString ) );
                // Rethrown after logging so the caller stops before publishing the counter
                // increment.
                throw;
            }
        }
        private static MeasurementModel DeserializeXml( string xmlString, string receivedXmlFilename, string processedXmlPath )
        {
            string filename = Path.GetFileName( processedXmlPath );
            var xmlModel = new MeasurementModel();
            try
            {
                // The type is chosen by finding the enum name anywhere in the raw text, and the
                // first match in this order wins; content containing both "ConcMeasResult" and
                // "SpectrumResult" is read as Conc.
                if ( xmlString.Contains( MeasurementType.ConcMeasResult.ToString() ) )
                    xmlModel.ConcMeasurement = XmlDeserializer.DeserializeConcMeasurement( xmlString );
                else if ( xmlString.Contains( MeasurementType.AbsTransResult.ToString() ) )
                    xmlModel.AbsTransMeasurement = XmlDeserializer.DeserializeAbsTransMeasurement( xmlString );
                else if ( xmlString.Contains( MeasurementType.KineticResult.ToString() ) )
                    xmlModel.KineticMeasurement = XmlDeserializer.DeserializeKineticsMeasurement( xmlString );
                else if ( xmlString.Contains( MeasurementType.SpectrumResult.ToString() ) )
                    xmlModel.SpectrumMeasurement = XmlDeserializer.DeserializeSpectrumMeasurement( xmlString );

                // Success is logged with the processed XML file name, which is "" when XML saving
                // was off. This happens even if no type matched.
                AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, xmlModel.SerialNumber, FileAction.Processed.ToString(), true, filename, xmlModel.MeasurementTypeString ) );
                return xmlModel;
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex );
                // The error text replaces the file name, so the failure entry below carries it,
                // with an empty serial number.
                filename = ex.Message;
            }
            AuditLogHelper.WriteToAuditLogFile( AuditLogHelper.CreateAuditLogEntry( receivedXmlFilename, string.Empty, FileAction.Processed.ToString(), false, filename, xmlModel.MeasurementTypeString ) );
            return null;
        }

        private static void CreateDirectoryIfNotExists( string folderPath )
        {
            if ( !Directory.Exists( folderPath ) )
                Directory.CreateDirectory( folderPath );
        }

        /// <summary>
        /// Example: for "result" with result.csv and result(2).csv already present, this returns
        /// result(3).csv. Nothing is created here, so the name is not reserved until the caller
        /// writes the file.
        /// </summary>
        private static string CheckFileNameExists( string folderPath, string fileName, string extension )
        {
            var basePath = Path.Combine( folderPath, fileName ) + "." + extension;
            var iterator = 2;
            while ( File.Exists( basePath ) )
            {
                var newFilename = fileName + "(" + iterator + ")." + extension;
                basePath = Path.Combine( folderPath, newFilename );
                iterator++;
            }

            return basePath;
        }
    }
}
