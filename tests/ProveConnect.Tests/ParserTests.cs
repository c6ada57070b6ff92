/*
 * Tests that each result type converts to the expected CSV or AnIML text. Each result is built
 * from TestStore.Header plus elements of its own type, read with XmlDeserializer and written by
 * the matching serializer to a temporary file, which is read back and deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ProveConnect.Core.Parser;
using Xunit;

namespace ProveConnect.Tests
{
    public class ParserTests
    {
        /// <summary>
        /// Checks the four-line device header that every CSV shares and returns only the lines
        /// after it.
        /// </summary>
        private static string[] WriteCsv(Action<string> serialize)
        {
            var path = Path.GetTempFileName();
            serialize(path);
            var lines = File.ReadAllLines(path);
            File.Delete(path);
            // Device comes from the header's class attribute, Serialnumber from serialNo and
            // VersionMDB from versionMDB, followed by a blank line.
            Assert.Equal(new[] { "Device;Prove600", "Serialnumber;SN1", "VersionMDB;1.2", "" }, lines.Take(4));
            return lines.Skip(4).ToArray();
        }

        [Fact]
        public void AbsTrans_csv_pairs_each_wavelength_with_its_value()
        {
            var xml = "<AbsTransResult>" + TestStore.Header("AbsTransResult", 9001, "SN1")
                      + "<mode>Abs</mode><wavelength>420</wavelength><wavelength>520</wavelength><measValue>0.5</measValue></AbsTransResult>";

            var lines = WriteCsv(path => CsvSerializer.Instance.SerializeAbsTransCsv(XmlDeserializer.DeserializeAbsTransMeasurement(xml), path));

            // Two wavelengths and one value: 420 pairs with 0.5 and 520 with an empty value, so
            // the row ends in a semicolon.
            Assert.Equal(new[]
            {
                "timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode;wavelength;measValue;wavelength;measValue",
                TestStore.ValuePrefix("AbsTransResult", 9001, "Photocheck", "114693") + "Abs;420;0.5;520;",
            }, lines);
        }

        [Fact]
        public void Kinetic_csv_lists_the_values_by_time()
        {
            var xml = "<KineticResult>" + TestStore.Header("KineticResult", 9047, "SN1")
                      + "<kineticsParam duration=\"60\" interval=\"10\" delay=\"5\"><mode>Abs</mode><wavelength>340</wavelength></kineticsParam>"
                      + "<measValues><wavelength><value>0.1</value><value>0.2</value></wavelength></measValues></KineticResult>";

            var lines = WriteCsv(path => CsvSerializer.Instance.SerializeKineticCsv(XmlDeserializer.DeserializeKineticsMeasurement(xml), path));

            // The parameter row carries duration, interval and delay from kineticsParam. Below a
            // blank line and a heading, time counts the values from 0 (0, 1) rather than in steps
            // of the interval of 10.
            Assert.Equal(new[]
            {
                "timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode;duration;interval;delay;WL0",
                TestStore.ValuePrefix("KineticResult", 9047, "CRM 20.0 COD", "125028") + "Abs;60;10;5;340",
                "", "time;value @WL0", "0;0.1", "1;0.2",
            }, lines);
        }

        [Fact]
        public void Spectrum_csv_spreads_the_values_from_start_to_end_wavelength()
        {
            var xml = "<SpectrumResult>" + TestStore.Header("SpectrumResult", 100, "SN1")
                      + "<measValues><float>0.1</float><float>0.2</float><float>0.3</float></measValues>"
                      + "<spectrumParam wlStart=\"400\" wlEnd=\"500\" noiseOffset=\"0.01\"><mode>Abs</mode><wlDelta>50</wlDelta></spectrumParam></SpectrumResult>";

            var lines = WriteCsv(path => CsvSerializer.Instance.SerializeSpectrumCsv(XmlDeserializer.DeserializeSpectrumMeasurement(xml), path));

            // Three values from wlStart 400 to wlEnd 500 land at 400, 450 and 500, which also fits
            // the wlDelta of 50.
            Assert.Equal(new[]
            {
                "timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode;wlStart;wlEnd;wlDelta;noiseOffset",
                TestStore.ValuePrefix("SpectrumResult", 100, "Tin", "114622") + "Abs;400;500;50;0.01",
                "", "wavelength;value", "400;0.1", "450;0.2", "500;0.3",
            }, lines);
        }

        [Fact]
        public void AnIML_of_a_concentration_result_holds_sample_lot_citation_and_exact_concentration()
        {
            var path = Path.GetTempFileName();

            AnimlSerializer.Instance.SerializeAnIML(XmlDeserializer.DeserializeConcMeasurement(TestStore.ConcXml("SN1")), path);

            XNamespace animl = "urn:org:astm:animl:schema:core:draft:0.90";
            var root = XDocument.Load(path).Root;
            File.Delete(path);
            Assert.Equal(animl + "AnIML", root.Name);
            // Both the root element and the version attribute must name draft 0.90 of the AnIML
            // core schema.
            Assert.Equal("0.90", (string) root.Attribute("version"));
            Assert.Equal("S-1", (string) root.Descendants(animl + "Sample").First().Attribute("sampleID"));
            // Single makes a missing or repeated parameter name fail the test.
            XElement Parameter(string name) => root.Descendants(animl + "Parameter").Single(x => (string) x.Attribute("name") == name);
            Assert.Equal("HC123", (string) Parameter("Lot Number").Element(animl + "S"));
            Assert.Equal("NO3-N", (string) Parameter("Citation").Element(animl + "S"));
            var exact = Parameter("Exact Concentration");
            Assert.Equal("Float64", (string) exact.Attribute("parameterType"));
            // The AnIML keeps the exact concentration 1.2345 as Float64, while the CSV row carries
            // the rendered 1.23; the unit label comes from renderedResult.
            Assert.Equal("1.2345", (string) exact.Element(animl + "D"));
            Assert.Equal("mg/l", (string) exact.Element(animl + "Unit").Attribute("label"));
        }
    }
}
