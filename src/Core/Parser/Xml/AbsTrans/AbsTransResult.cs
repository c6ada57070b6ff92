/*
 * XmlSerializer mapping for an AbsTransResult document: a resultHeader element, a mode string and
 * the repeated wavelength and measValue elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml.AbsTrans {
    [XmlRoot(ElementName = "AbsTransResult")]
    public class AbsTransResult {
        [XmlElement(ElementName = "resultHeader")]
        public ResultHeader ResultHeader { get; set; }

        [XmlElement(ElementName = "mode")]
        public string Mode { get; set; }

        /// <summary>
        /// Each repeated wavelength element adds one raw string here, in document order, without a
        /// wrapper element.
        /// </summary>
        [XmlElement(ElementName = "wavelength")]
        public List<string> Wavelength { get; set; }

        [XmlElement(ElementName = "measValue")]
        public List<string> MeasValue { get; set; }
    }
}
