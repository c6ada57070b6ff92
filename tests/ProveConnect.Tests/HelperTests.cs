/*
 * Tests of the file name and folder helpers, each run against a configuration stored just before.
 */
using System;
using System.IO;
using ProveConnect.Core.Service;
using ProveConnect.Helper;
using Xunit;

namespace ProveConnect.Tests
{
    public class HelperTests
    {
        [Fact]
        public void Placeholders_are_replaced_with_file_name_safe_parts()
        {
            TestStore.StoreConfiguration(x => x.UpCountingNumber = 12);

            // Serial a/b becomes a_b and type .. becomes __, so [SER]_[TYPE]_[No] gives a_b____12.
            // Neither part can add a folder or climb out of one, and [No] is read here, not
            // advanced.
            var name = FilenameHelper.ReplaceStringPlaceholder("[Y]-[M]-[D]_[H]-[MIN]-[S]_[SER]_[TYPE]_[No]", "a/b", "..");

            // Month, day, hour, minute and second may appear without a leading zero.
            Assert.Matches(@"^\d{4}-\d{1,2}-\d{1,2}_\d{1,2}-\d{1,2}-\d{1,2}_a_b____12$", name);
        }

        [Fact]
        public void Preview_takes_serial_and_type_from_the_latest_audit_entry_or_sample_values()
        {
            AuditLogHelper.CreateAuditLogEntry("p.xml", "SN9", "Received", true, string.Empty, "KineticResult");
            // In preview the serial and type come from the newest audit entry.
            Assert.Equal("SN9_KineticResult", FilenameHelper.ReplaceStringPlaceholder("[SER]_[TYPE]", isPreview: true));

            AuditLogHelper.CreateAuditLogEntry("p.xml", string.Empty, "Received", false, string.Empty, string.Empty);
            // When the newest entry has an empty serial and type, sample values are used and the
            // SN1 and AbsTransResult passed in are ignored.
            Assert.Equal("0123456789_Conc", FilenameHelper.ReplaceStringPlaceholder("[SER]_[TYPE]", "SN1", "AbsTransResult", true));
        }

        [Fact]
        public void Device_subfolder_only_when_set_and_never_outside_the_folder()
        {
            var configuration = TestStore.StoreConfiguration();
            Assert.Equal(configuration.CsvFolderPath, ConfigurationHelper.GetCsvFolderPath("SN1"));

            configuration.ShouldCreateDeviceSubFolder = true;
            // The helpers read the stored configuration, so the change has to be written back.
            DatabaseService.Update(configuration);

            Assert.Equal(Path.Combine(configuration.CsvFolderPath, "SN1"), ConfigurationHelper.GetCsvFolderPath("SN1"));
            Assert.Equal(Path.Combine(configuration.XmlFolderPath, "SN1"), ConfigurationHelper.GetXmlFolderPath("SN1"));
            // A serial that climbs out with .. or is itself a rooted path gives the plain folder;
            // for a rooted second part, Path.Combine would otherwise drop the base.
            Assert.Equal(configuration.XmlFolderPath, ConfigurationHelper.GetXmlFolderPath(Path.Combine("..", "SN1")));
            Assert.Equal(configuration.CsvFolderPath, ConfigurationHelper.GetCsvFolderPath(configuration.XmlFolderPath));
        }

        [Fact]
        public void Empty_folders_and_a_disabled_template_fall_back_to_the_defaults()
        {
            TestStore.StoreConfiguration(x =>
            {
                x.CsvFolderPath = string.Empty;
                x.AuditLogDirectoryPath = string.Empty;
                x.ConfiguredFileNameTemplate = "[SER]";
            });
            var documents = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            Assert.Equal(Path.Combine(documents, "Csv"), ConfigurationHelper.GetCsvFolderPath("SN1"));
            Assert.Equal(Path.Combine(documents, "AuditLogs"), ConfigurationHelper.GetAuditLogFolderPath());
            // UseFilenameTemplate is left as the model sets it, so the [SER] template is not used
            // and an empty string comes back.
            Assert.Equal(string.Empty, ConfigurationHelper.GetFilenameTemplate("SN1", "ConcMeasResult"));
        }
    }
}
