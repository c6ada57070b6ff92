/*
 * Stored application settings; the helpers read only the first record in the collection and fall
 * back to defaults when there is none.
 */
using ProveConnect.Core.Service;

namespace ProveConnect.Model
{
    public class ConfigurationModel : IDatabaseModel
    {
        public int    Id                           { get; set; }
        public int    ConfiguredPort               { get; set; }
        public string CsvFolderPath                { get; set; }
        public string XmlFolderPath                { get; set; }
        public string AuditLogDirectoryPath        { get; set; }
        public string FirstFileNameTemplate        { get; set; }
        public string SecondFileNameTemplate       { get; set; }
        public string ThirdFileNameTemplate        { get; set; }
        public string FourthFileNameTemplate       { get; set; }
        /// <summary>
        /// Expanded by ConfigurationHelper.GetFilenameTemplate, and only when UseFilenameTemplate
        /// is set.
        /// </summary>
        public string ConfiguredFileNameTemplate   { get; set; }
        /// <summary>
        /// Substituted for "[No]" when a template is expanded.
        /// </summary>
        public int    UpCountingNumber             { get; set; }
        /// <summary>
        /// When false, the XML and CSV folders get no serial-number subfolder.
        /// </summary>
        public bool   ShouldCreateDeviceSubFolder  { get; set; }
        public string LicenseString                { get; set; }
        public bool   ShouldParseCsv               { get; set; }
        public bool   ShouldParseXml               { get; set; }
        public bool   UseFilenameTemplate          { get; set; }
    }
}
