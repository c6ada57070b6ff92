/*
 * Tests of saving and converting received results: name templates and the up-counting number, free
 * names for repeated files, failures that write no CSV, and the daily audit log text file. Each
 * test stores a fresh configuration whose temporary folders start empty, so file listings hold
 * only what the test itself made.
 */
using System;
using System.IO;
using System.Linq;
using ProveConnect.Helper;
using ProveConnect.Model;
using ProveConnect.ViewModel;
using Xunit;

namespace ProveConnect.Tests
{
    public class MeasurementTests
    {
        /// <summary>
        /// Received as CloudIngressServiceController receives a measurement.
        /// </summary>
        private static void Receive(string xml, string filename, string serialNumber)
        {
            var savedPath = MeasurementHelper.SaveReceivedXml(xml, filename, serialNumber);
            MeasurementHelper.ParseNeededFormats(xml, filename, savedPath);
        }

        [Fact]
        public void Upcounting_number_advances_once_per_measurement()
        {
            // Created before a configuration is stored, so that it does not reach NetworkService.
            TestStore.ClearConfiguration();
            new ConfigurationViewModel();
            var configuration = TestStore.StoreConfiguration(x =>
            {
                x.UseFilenameTemplate = true;
                x.ConfiguredFileNameTemplate = "[SER]_[No]";
                x.UpCountingNumber = 4;
            });

            Receive(TestStore.ConcXml("SN1"), "a.xml", "SN1");
            Receive(TestStore.ConcXml("SN1"), "b.xml", "SN1");

            // Starting at 4, the first result takes SN1_4 and the second SN1_5, so the number
            // rises by one per measurement; the names a.xml and b.xml play no part in the CSV
            // names.
            Assert.Equal(new[] { "SN1_4.csv", "SN1_5.csv" }, Directory.GetFiles(configuration.CsvFolderPath).Select(Path.GetFileName).OrderBy(x => x));
        }

        [Fact]
        public void Same_name_is_saved_under_the_next_free_name()
        {
            var configuration = TestStore.StoreConfiguration();

            Receive(TestStore.ConcXml("SN1"), "run.xml", "SN1");
            // The second run.xml finds its name taken and is saved as run(2).xml, and its CSV as
            // run(2).csv.
            Receive(TestStore.ConcXml("SN1"), "run.xml", "SN1");

            Assert.True(File.Exists(Path.Combine(configuration.XmlFolderPath, "run(2).xml")));
            // The listing is sorted, so the expected order follows OrderBy rather than the order
            // of saving.
            Assert.Equal(new[] { "run(2).csv", "run.csv" }, Directory.GetFiles(configuration.CsvFolderPath).Select(Path.GetFileName).OrderBy(x => x));
        }

        [Fact]
        public void Malformed_result_or_one_without_serial_number_fails_processing_and_writes_no_csv()
        {
            var configuration = TestStore.StoreConfiguration();
            var malformed = Guid.NewGuid().ToString("N") + ".xml";
            var noSerial = Guid.NewGuid().ToString("N") + ".xml";

            Receive("<ConcMeasResult><resultHeader", malformed, "SN1");
            // ConcXml(null) leaves out the serialNo attribute, and the serial argument is empty as
            // well.
            Receive(TestStore.ConcXml(null), noSerial, "");

            Assert.Contains(TestStore.AuditLogs(malformed), x => x.FileAction == "Processed" && !x.IsSuccessful);
            Assert.Contains(TestStore.AuditLogs(noSerial), x => x.FileAction == "Processed" && !x.IsSuccessful);
            // Neither failure creates even the CSV folder.
            Assert.False(Directory.Exists(configuration.CsvFolderPath));
        }

        [Fact]
        public void Audit_log_file_of_the_day_gets_one_line_per_entry()
        {
            var configuration = TestStore.StoreConfiguration();
            Directory.CreateDirectory(configuration.AuditLogDirectoryPath);
            var first = new AuditLogModel { Timestamp = DateTime.Now, Filename = "a.xml", ProveSerialNumber = "", FileAction = "Received", IsSuccessful = true };
            var second = new AuditLogModel { Timestamp = first.Timestamp, Filename = "a.xml", ProveSerialNumber = "SN1", FileAction = "Processed", IsSuccessful = false, AdditionalMessage = "a.csv" };

            AuditLogHelper.WriteToAuditLogFile(first);
            AuditLogHelper.WriteToAuditLogFile(second);

            var path = Path.Combine(configuration.AuditLogDirectoryPath, $"{first.Timestamp:yyyyMMdd} Prove Connect Audit Log.txt");
            // Both entries go into the one file named after the day of their timestamp; an empty
            // serial is written as Empty and a false IsSuccessful as Failure.
            Assert.Equal(new[]
            {
                $"Timestamp: {first.Timestamp} | Filename: a.xml | SerialNumber: Empty | Action: Received | Result: Success | AdditionalMessage: ",
                $"Timestamp: {first.Timestamp} | Filename: a.xml | SerialNumber: SN1 | Action: Processed | Result: Failure | AdditionalMessage: a.csv",
            }, File.ReadAllLines(path));
        }
    }
}
