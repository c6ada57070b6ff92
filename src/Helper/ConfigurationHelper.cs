/*
 * Resolves the audit log, XML and CSV folders and the active file name template from the first
 * ConfigurationModel in the database. Each getter reads that record again on every call. Each
 * falls back to a folder under the common documents folder when there is no record or the relevant
 * path is empty. For XML and CSV, a device subfolder named by the serial number is added only when
 * the configuration asks for it, and CombineSubFolder keeps that subfolder inside the configured
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using ProveConnect.Model;
using ProveConnect.Core.Service;

namespace ProveConnect.Helper
{
    internal static class ConfigurationHelper
    {
        public static  string GetAuditLogFolderPath()
        {
            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            // The default is "AuditLogs" under the common documents folder; audit logs never get a
            // device subfolder.
            var returnFolder  = Path.Combine( BasePath, "AuditLogs" );

            if ( configuration != null && !string.IsNullOrEmpty( configuration.AuditLogDirectoryPath ) )
                returnFolder = configuration.AuditLogDirectoryPath;

            return returnFolder;
        }

        public static string GetCsvFolderPath( string proveSerialNumber )
        {
            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            // Blanking the serial number makes Path.Combine add nothing, so the configured folder
            // is used as it stands.
            if ( configuration != null && !configuration.ShouldCreateDeviceSubFolder )
                proveSerialNumber = string.Empty;

            // With no record or an empty configured path, this default is returned without any
            // device subfolder, even when a serial number was passed.
            var returnString = Path.Combine( BasePath, "Csv" );

            if ( configuration != null && !string.IsNullOrEmpty( configuration.CsvFolderPath ) )
                returnString = CombineSubFolder( configuration.CsvFolderPath, proveSerialNumber );
            return returnString;
        }

        public static string GetXmlFolderPath( string proveSerialNumber )
        {
            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            if ( configuration != null && !configuration.ShouldCreateDeviceSubFolder )
                proveSerialNumber = string.Empty;
            var returnString = Path.Combine( BasePath, "Xml" );
            if ( configuration != null && !string.IsNullOrEmpty( configuration.XmlFolderPath ) )
                returnString = CombineSubFolder( configuration.XmlFolderPath, proveSerialNumber );

            return returnString;
        }

        public static string GetFilenameTemplate( string serialNumber, string measurementType )
        {
            var configuration = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();
            var filenameTemplate = string.Empty;
            // Returns an empty string unless a template exists and is switched on;
            // MeasurementHelper then falls back to the received file name.
            if ( configuration != null
                 && !string.IsNullOrEmpty( configuration.ConfiguredFileNameTemplate )
                 && configuration.UseFilenameTemplate )
                filenameTemplate = FilenameHelper.ReplaceStringPlaceholder( configuration.ConfiguredFileNameTemplate, serialNumber, measurementType );
            return filenameTemplate;
        }

        /// <summary>
        /// Returns folderPath joined with subFolder, or folderPath alone when the joined path would
        /// land outside it.
        /// </summary>
        private static string CombineSubFolder( string folderPath, string subFolder )
        {
            var combined = Path.Combine( folderPath, subFolder );
            // Both paths are made absolute and end in exactly one separator, so the prefix test
            // compares whole folder names and not partial ones.
            var baseFull = Path.GetFullPath( folderPath ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath( combined ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
            // Example: folder C:\Data with subfolder "..\x" gives the full path C:\x\, which does
            // not start with C:\Data\, so C:\Data is returned. A rooted subfolder, which
            // Path.Combine lets replace the folder, is caught the same way.
            return fullPath.StartsWith( baseFull, StringComparison.OrdinalIgnoreCase ) ? combined : folderPath;
        }

        /// <summary>
        /// Computed once, before any static method of the class runs.
        /// </summary>
        private static readonly string BasePath = Environment.GetFolderPath( Environment.SpecialFolder.CommonDocuments );
    }
}
