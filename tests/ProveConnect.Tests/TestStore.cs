/*
 * Shared test helpers that replace the stored configuration, look up audit entries by file name,
 * and build result XML along with the CSV rows it should give. Header and ValuePrefix belong
 * together: each row from a Header result starts with the matching ValuePrefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProveConnect.Core.Service;
using ProveConnect.Model;
using Xunit;

// The tests share static state and one database file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProveConnect.Tests
{
    internal static class TestStore
    {
        public static void ClearConfiguration()
        {
            // ToList copies the configurations first, so the loop does not walk the collection
            // while entries are deleted.
            foreach (var configuration in DatabaseService.GetCollection<ConfigurationModel>().ToList())
            {
                DatabaseService.Delete(configuration);
            }
        }

        /// <summary>
        /// Stores the only configuration, its folders in a new temporary folder.
        /// </summary>
        public static ConfigurationModel StoreConfiguration(Action<ConfigurationModel> adjust = null)
        {
            ClearConfiguration();
            // A new folder per call means the files a test lists or looks for are only its own;
            // the folders themselves are not created here.
            var root = Path.Combine(Path.GetTempPath(), "ProveConnect.Tests", Guid.NewGuid().ToString("N"));
            var configuration = new ConfigurationModel
            {
                ConfiguredPort = 1024,
                CsvFolderPath = Path.Combine(root, "CSV"),
                XmlFolderPath = Path.Combine(root, "XML"),
                AuditLogDirectoryPath = Path.Combine(root, "audit"),
                ShouldParseCsv = true,
                ShouldParseXml = true,
            };
            // Adjustments run before the insert, so they are stored; any later change needs
            // DatabaseService.Update.
            adjust?.Invoke(configuration);
            DatabaseService.Insert(configuration);
            return configuration;
        }

        public static List<AuditLogModel> AuditLogs(string filename)
        {
            return DatabaseService.GetCollection<AuditLogModel>().Where(x => x.Filename == filename).ToList();
        }

        public static string Header(string resultClass, int methodNr, string serialNo)
        {
            // A null serial leaves the serialNo attribute out entirely.
            var serial = serialNo == null ? "" : $" serialNo=\"{serialNo}\"";
            return $"<resultHeader resultNr=\"7\" methodNr=\"{methodNr}\" timeStamp=\"2026-12-01T10:30:00\" pathLength=\"10\"{serial} class=\"Prove600\" versionMDB=\"1.2\">"
                   + $"<resultClass>{resultClass}</resultClass><userId>lab</userId><sampleId>S-1</sampleId></resultHeader>";
        }

        /// <summary>
        /// The prefix of every value row for a header made by Header.
        /// </summary>
        public static string ValuePrefix(string resultClass, int methodNr, string methodName, string articleNumber)
        {
            // The timestamp in yyMMdd_HHmm form, then method number and name, article number,
            // pathLength 10, class, resultNr 7, sample S-1 and user lab, ending in a semicolon so
            // each type can append its own fields.
            return $"261201_1030;{methodNr};{methodName};{articleNumber};10;{resultClass};7;S-1;lab;";
        }

        /// <summary>
        /// A concentration result of method 107, "$Nitrat".
        /// </summary>
        public static string ConcXml(string serialNo)
        {
            // The exact 1.2345 and the rendered 1.23 differ, so a test can tell which one an
            // output uses.
            return "<ConcMeasResult>" + Header("ConcMeasResult", 107, serialNo)
                   + "<testLotData expirationDate=\"2027-05-31\"><lotNo>HC123</lotNo></testLotData>"
                   + "<methodConfiguration dilution=\"1\" userZADate=\"2026-11-30T08:00:00\" userRB=\"off\" />"
                   + "<concentrationResult concentration=\"1.2345\" analyteAbsorption=\"0.456\" checkWLResult=\"ok\" />"
                   + "<renderedResult concentration=\"1.23\" unit=\"mg/l\" citation=\"NO3-N\" />"
                   + "</ConcMeasResult>";
        }
    }
}
