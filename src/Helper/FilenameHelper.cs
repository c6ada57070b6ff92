/*
 * Expands a file name template by replacing bracketed placeholders with parts of the current local
 * time, a serial number, a measurement type and the configured up-counting number. In preview mode
 * the serial number and type come from the last stored audit log entry, or from fixed sample
 * values when there is none, so a template can be shown before any measurement arrives. Serial
 * number and type pass through ToFileNamePart, so text from the device cannot put invalid file
 * name characters into the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProveConnect.Model;
using ProveConnect.Core.Service;

namespace ProveConnect.Helper
{
    public static class FilenameHelper
    {
        /// <summary>
        /// Placeholders are handled in this order, and every occurrence of each one is replaced.
        /// </summary>
        private static readonly List<string> PlaceHolderList = new List<string>
            { "[Y]", "[M]", "[D]", "[H]", "[MIN]", "[S]", "[SER]", "[TYPE]", "[No]" };

        public static string ReplaceStringPlaceholder( string fileTemplate, string serialNumber = "", string measurementType = "", bool isPreview = false )
        {
            var config = DatabaseService.GetCollection<ConfigurationModel>().FirstOrDefault();

            // In preview mode the serialNumber and measurementType arguments are ignored.
            if ( isPreview )
            {
                var latestAuditLog = DatabaseService.GetCollection<AuditLogModel>().LastOrDefault();
                serialNumber = "0123456789";
                measurementType = "Conc";
                if ( latestAuditLog != null )
                {
                    serialNumber = string.IsNullOrEmpty( latestAuditLog.ProveSerialNumber ) ? "0123456789" : latestAuditLog.ProveSerialNumber;
                    measurementType = string.IsNullOrEmpty( latestAuditLog.MeasurementType ) ? "Conc" : latestAuditLog.MeasurementType;
                }
            }
               

            // Example: the template "[SER]_[H]" at 9:05 with serial "A/1" gives "A_1_9". Time
            // parts are not zero-padded, so month 3 becomes "3".
            var returnString = fileTemplate;
            foreach ( var placeHolder in PlaceHolderList )
            {
                // Placeholders absent from the template are skipped.
                if ( !returnString.Contains( placeHolder ) ) continue;

                switch ( placeHolder )
                {
                    case "[Y]":
                        // DateTime.Now is read again for each time placeholder, so parts can
                        // straddle a clock tick.
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Year.ToString() );
                        break;
                    case "[M]":
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Month.ToString() );
                        break;
                    case "[D]":
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Day.ToString() );
                        break;
                    case "[H]":
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Hour.ToString() );
                        break;
                    case "[MIN]":
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Minute.ToString() );
                        break;
                    case "[S]":
                        returnString = returnString.Replace( placeHolder, DateTime.Now.Second.ToString() );
                        break;
                    case "[SER]":
                        returnString = returnString.Replace( placeHolder, ToFileNamePart( serialNumber ) );
                        break;
                    case "[TYPE]":
                        returnString = returnString.Replace( placeHolder, ToFileNamePart( measurementType ) );
                        break;
                    case "[No]":
                        // With no configuration record, "[No]" stays in the name as literal text.
                        if ( config != null )
                            returnString = returnString.Replace( placeHolder, config.UpCountingNumber.ToString() );
                        break;
                }
            }
            return returnString;
        }

        private static string ToFileNamePart( string value )
        {
            // A null or empty value is returned unchanged; String.Replace with null or empty
            // removes the placeholder.
            if ( string.IsNullOrEmpty( value ) ) return value;
            var invalidChars = Path.GetInvalidFileNameChars();
            var result = new string( value.Select( c => invalidChars.Contains( c ) ? '_' : c ).ToArray() );
            // A part that is only "." or ".." (ignoring surrounding spaces) would name the current
            // or parent folder, so its dots become underscores.
            if ( result.Trim() == "." || result.Trim() == ".." )
                result = result.Replace( '.', '_' );
            return result;
        }
    }
}
