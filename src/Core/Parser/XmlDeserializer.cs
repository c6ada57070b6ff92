/*
 * Turns an XML string into one of four result types using XmlSerializer. Each method wraps the
 * text in a StringReader, disposes it after reading, and builds a new serializer for its type on
 * every call. Malformed XML, or a root element that does not match the type's XmlRoot name, makes
 * Deserialize throw InvalidOperationException. Unknown elements and attributes are ignored, which
 * leaves the matching properties null.
 */
using ProveConnect.Core.Parser.Xml.AbsTrans;
using ProveConnect.Core.Parser.Xml.Conc;
using ProveConnect.Core.Parser.Xml.Kinetic;
using ProveConnect.Core.Parser.Xml.Spectrum;
using System.IO;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser
{
    internal static class XmlDeserializer
    {
        internal static ConcMeasResult DeserializeConcMeasurement(string xmlContent)
        {
            using (TextReader reader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConcMeasResult));
                return (ConcMeasResult)serializer.Deserialize(reader);
            }            
        }

        internal static AbsTransResult DeserializeAbsTransMeasurement(string xmlContent)
        {
            using (TextReader reader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AbsTransResult));
                return (AbsTransResult)serializer.Deserialize(reader);
            }            
        }

        internal static KineticResult DeserializeKineticsMeasurement(string xmlContent)
        {
            using (TextReader reader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(KineticResult));
                return (KineticResult)serializer.Deserialize(reader);
            }            
        }

        internal static SpectrumResult DeserializeSpectrumMeasurement(string xmlContent)
        {
            using (TextReader reader = new StringReader(xmlContent))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SpectrumResult));
                return (SpectrumResult)serializer.Deserialize(reader);
            }            
        }
    }
}
