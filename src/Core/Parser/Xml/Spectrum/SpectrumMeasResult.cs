/*
 * Maps a spectrum measurement result XML document onto objects for XmlSerializer, read by
 * XmlDeserializer.DeserializeSpectrumMeasurement. SpectrumResult is the root and holds a header,
 * the measured values and the scan parameters. ResultHeader repeats the concentration and kinetic
 * mapping as its own type. Every value stays a string, so no number is checked or converted.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml.Spectrum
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

    [XmlRoot(ElementName = "measValues")]
    public class MeasValues
    {
        /// <summary>
        /// Each float child element becomes one string entry in document order, with no wrapper
        /// element. The values are not parsed as numbers.
        /// </summary>
        [XmlElement(ElementName = "float")]
        public List<string> Float
        {
            get;
            set;
        }
    }

    /// <summary>
    /// mode and wlDelta are child elements, while wlStart, wlEnd and noiseOffset are attributes of
    /// spectrumParam.
    /// </summary>
    [XmlRoot(ElementName = "spectrumParam")]
    public class SpectrumParam
    {
        [XmlElement(ElementName = "mode")]
        public string Mode
        {
            get;
            set;
        }

        [XmlElement(ElementName = "wlDelta")]
        public string WlDelta
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "wlStart")]
        public string WlStart
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "wlEnd")]
        public string WlEnd
        {
            get;
            set;
        }

        [XmlAttribute(AttributeName = "noiseOffset")]
        public string NoiseOffset
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The input root element must be named SpectrumResult, or deserialization fails.
    /// </summary>
    [XmlRoot(ElementName = "SpectrumResult")]
    public class SpectrumResult
    {
        [XmlElement(ElementName = "resultHeader")]
        public ResultHeader ResultHeader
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

        [XmlElement(ElementName = "spectrumParam")]
        public SpectrumParam SpectrumParam
        {
            get;
            set;
        }
    }
}
