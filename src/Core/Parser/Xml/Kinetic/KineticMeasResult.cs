/*
 * Maps a kinetic measurement result XML document onto objects for XmlSerializer, read by
 * XmlDeserializer.DeserializeKineticsMeasurement. KineticResult is the root and holds the header,
 * the kinetics parameters and the measured values, plus a catalyticActivity attribute.
 * ResultHeader has the same mapping as the concentration header but is a separate type in this
 * namespace. All values are strings and are not parsed.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml.Kinetic
{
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

    [XmlRoot(ElementName = "kineticsParam")]
    public class KineticsParam
    {
        [XmlElement(ElementName = "mode")]
        public string Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Here a wavelength element is read as plain text. Under measValues, the same element name
        /// maps to the Wavelength class with its list of values, so the parent element decides
        /// which mapping applies.
        /// </summary>
        [XmlElement(ElementName = "wavelength")]
        public string Wavelength
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "duration")]
        public string Duration
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "interval")]
        public string Interval
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "delay")]
        public string Delay
        {
            get;
            set;
        }
    }

    [XmlRoot(ElementName = "wavelength")]
    public class Wavelength
    {
        /// <summary>
        /// Each value child element becomes one string entry in document order, with no wrapper
        /// element.
        /// </summary>
        [XmlElement(ElementName = "value")]
        public List<string> Value
        {
            get;
            set;
        }
    }

    [XmlRoot(ElementName = "measValues")]
    public class MeasValues
    {
        [XmlElement(ElementName = "wavelength")]
        public Wavelength Wavelength
        {
            get;
            set;
        }
    }

    [XmlRoot(ElementName = "KineticResult")]
    public class KineticResult
    {
        [XmlElement(ElementName = "resultHeader")]
        public ResultHeader ResultHeader
        {
            get;
            set;
        }

        [XmlElement(ElementName = "kineticsParam")]
        public KineticsParam KineticsParam
        {
            get;
            set;
        }

        [XmlElement(ElementName = "measValues")]
        public MeasValues MeasValues
        {
            get;
            set;
        }

        /// <summary>
        /// An attribute of the KineticResult root element, not of one of its sections.
        /// </summary>
        [XmlAttribute(AttributeName = "catalyticActivity")]
        public string CatalyticActivity
        {
            get;
            set;
        }
    }
}
