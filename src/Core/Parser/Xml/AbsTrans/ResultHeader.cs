/*
 * XmlSerializer mapping for resultHeader: three child elements and seven attributes, all kept as
 * raw strings, so no value is parsed or checked.
 */
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml.AbsTrans {
    [XmlRoot(ElementName = "resultHeader")]
    public class ResultHeader {
        [XmlElement(ElementName = "resultClass")]
        public string ResultClass { get; set; }

        [XmlElement(ElementName = "userId")]
        public string UserId { get; set; }

        [XmlElement(ElementName = "sampleId")]
        public string SampleId { get; set; }

        /// <summary>
        /// This and the attributes below are read from the resultHeader start tag itself, so time
        /// stamp and path length stay unparsed text.
        /// </summary>
        [XmlAttribute(AttributeName = "resultNr")]
        public string ResultNr { get; set; }

        [XmlAttribute(AttributeName = "methodNr")]
        public string MethodNr { get; set; }

        [XmlAttribute(AttributeName = "timeStamp")]
        public string TimeStamp { get; set; }

        [XmlAttribute(AttributeName = "pathLength")]
        public string PathLength { get; set; }

        [XmlAttribute(AttributeName = "serialNo")]
        public string SerialNo { get; set; }

        /// <summary>
        /// The C# name Class maps to the attribute named class, separate from the resultClass child
        /// element.
        /// </summary>
        [XmlAttribute(AttributeName = "class")]
        public string Class { get; set; }

        [XmlAttribute(AttributeName = "versionMDB")]
        public string VersionMDB { get; set; }
    }
}
