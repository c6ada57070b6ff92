/*
 * Maps a concentration measurement result XML document onto objects for XmlSerializer.
 * XmlDeserializer.DeserializeConcMeasurement reads it, and AnimlSerializer consumes it.
 * ConcMeasResult is the root and holds one element per section: header, test lot data, method
 * configuration, concentration result and rendered result. Every value is kept as a string, so
 * nothing is checked as a number or date, and values pass into the AnIML output unchanged. Any
 * section or value missing from the input stays null.
 */
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml.Conc
{
    /// <summary>
    /// Mixes child elements (resultClass, userId, sampleId) with attributes on the resultHeader
    /// element. Names must match the input exactly, because unmatched names are ignored and leave
    /// the property null.
    /// </summary>
    [XmlRoot(ElementName = "resultHeader")]
    public class ResultHeader
    {
        [XmlElement(ElementName = "resultClass")]
        public string ResultClass
        {
            get;
            set;
        }

        [XmlElement(ElementName = "userId")]
        public string UserId
        {
            get;
            set;
        }

        /// <summary>
        /// Supplies the sampleID for the first AnIML sample and the first sample reference.
        /// </summary>
        [XmlElement(ElementName = "sampleId")]
        public string SampleId
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "resultNr")]
        public string ResultNr
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "methodNr")]
        public string MethodNr
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as raw text and copied into the AnIML Infrastructure Timestamp.
        /// </summary>
        [XmlAttribute(AttributeName = "timeStamp")]
        public string TimeStamp
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "pathLength")]
        public string PathLength
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "serialNo")]
        public string SerialNo
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes the AnIML device name. In the input, the attribute is named class.
        /// </summary>
        [XmlAttribute(AttributeName = "class")]
        public string Class
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "versionMDB")]
        public string VersionMDB
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The XmlRoot name only applies when this type is a document root; nested inside
    /// ConcMeasResult, the XmlElement name on the property is used. lotNo is a child element and
    /// expirationDate an attribute, and both feed the AnIML lot category.
    /// </summary>
    [XmlRoot(ElementName = "testLotData")]
    public class TestLotData
    {
        [XmlElement(ElementName = "lotNo")]
        public string LotNo
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "expirationDate")]
        public string ExpirationDate
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Every setting is an attribute of the methodConfiguration element. Its citation and unit are
    /// separate from the ones in RenderedResult.
    /// </summary>
    [XmlRoot(ElementName = "methodConfiguration")]
    public class MethodConfiguration
    {
        [XmlAttribute(AttributeName = "dilution")]
        public string Dilution
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "turbidityCorrection")]
        public string TurbidityCorrection
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "sampleBlank")]
        public string SampleBlank
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "sampleBlankValue")]
        public string SampleBlankValue
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userRB")]
        public string UserRB
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userRBLotNo")]
        public string UserRBLotNo
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userRBDate")]
        public string UserRBDate
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userRBValue")]
        public string UserRBValue
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userCAL")]
        public string UserCAL
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userCALLotNo")]
        public string UserCALLotNo
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userCALDate")]
        public string UserCALDate
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "userZADate")]
        public string UserZADate
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "citation")]
        public string Citation
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "unit")]
        public string Unit
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The concentration here is written as the Float64 Exact Concentration parameter in AnIML.
    /// RenderedResult.Concentration becomes the String Concentration parameter instead.
    /// </summary>
    [XmlRoot(ElementName = "concentrationResult")]
    public class ConcentrationResult
    {
        [XmlAttribute(AttributeName = "analyteAbsorption")]
        public string AnalyteAbsorption
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "tcAbsorption")]
        public string TcAbsorption
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "checkWLAbsorption")]
        public string CheckWLAbsorption
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "checkWLResult")]
        public string CheckWLResult
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "concentration")]
        public string Concentration
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Supplies the AnIML Citation parameter and the unit label of Exact Concentration.
    /// </summary>
    [XmlRoot(ElementName = "renderedResult")]
    public class RenderedResult
    {
        [XmlAttribute(AttributeName = "concentration")]
        public string Concentration
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "unit")]
        public string Unit
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "citation")]
        public string Citation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The input root element must be named ConcMeasResult, or deserialization fails.
    /// </summary>
    [XmlRoot(ElementName = "ConcMeasResult")]
    public class ConcMeasResult
    {
        [XmlElement(ElementName = "resultHeader")]
        public ResultHeader ResultHeader
        {
            get;
            set;
        }

        [XmlElement(ElementName = "testLotData")]
        public TestLotData TestLotData
        {
            get;
            set;
        }

        [XmlElement(ElementName = "methodConfiguration")]
        public MethodConfiguration MethodConfiguration
        {
            get;
            set;
        }

        [XmlElement(ElementName = "concentrationResult")]
        public ConcentrationResult ConcentrationResult
        {
            get;
            set;
        }

        [XmlElement(ElementName = "renderedResult")]
        public RenderedResult RenderedResult
        {
            get;
            set;
        }
    }
}
