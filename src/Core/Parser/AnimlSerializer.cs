/*
 * Turns one parsed concentration measurement into an AnIML XML file on disk. SerializeAnIML is the
 * entry point. MeasurementToAnIML builds the object tree from the measurement's header, lot data
 * and results, and XmlSerializer writes that tree to the given path. PostProcessAnIML then reloads
 * the same file, rewrites its namespaces and declaration, and saves it over itself. Each Setup
 * helper builds one branch of the tree, and none of them share state. Several attributes are
 * filled with fixed literal text instead of measurement values.
 */
using ProveConnect.Core.Parser.Xml;
using ProveConnect.Core.Parser.Xml.Conc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser
{
    public class AnimlSerializer
    {
        private static AnimlSerializer _Instance;

        private AnimlSerializer()
        {
        }

        /// <summary>
        /// Creates the instance on first read and reuses it afterwards. Because the constructor is
        /// private, this property is the only way to get an object.
        /// </summary>
        public static AnimlSerializer Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new AnimlSerializer();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Overwrites any existing file at animlPath. Requires measurement and its ResultHeader,
        /// TestLotData, RenderedResult and ConcentrationResult to be non-null, because the Setup
        /// helpers dereference each of them. If MeasurementToAnIML throws, it does so before the
        /// file is opened.
        /// </summary>
        public void SerializeAnIML(ConcMeasResult measurement, string animlPath)
        {            
            AnIML anIml = MeasurementToAnIML(measurement);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // default xsi and xsd declarations to the root.
            ns.Add("", "");
            XmlSerializer serializer = new XmlSerializer(typeof(AnIML));
            // The writer must be closed before PostProcessAnIML reloads the file, also when
            // Serialize throws.
            using (TextWriter writer = new StreamWriter(animlPath))
            {
                serializer.Serialize(writer, anIml, ns);
            }

            // Runs only after the writer has been disposed, and works on the file just written. If
            // this step throws, the raw serializer output stays on disk.
            PostProcessAnIML(animlPath);
        }

        private void PostProcessAnIML(string animlPath)
        {
            // Attributes are collected across all elements in document order, and Skip(1) leaves
            // out the first one. So the first attribute of the root survives the
            // namespace-declaration removal that follows.
            XDocument xdoc = XDocument.Load(animlPath);
            // Remove all namespace declaration attributes
            xdoc.Descendants().Attributes().Skip(1).Where(a => a.IsNamespaceDeclaration).Remove();
            // Remove namespaces from element names
            foreach (var element in xdoc.Descendants())
            {
                // Assigning a bare local name moves the element into no namespace. After this
                // loop, no element carries a prefix or namespace.
                element.Name = element.Name.LocalName;
            }

            // The replacement only takes effect if the surviving root attribute is written exactly
            // as this q1 declaration. In that case it becomes a default namespace declaration plus
            // a version attribute, so on reparse every unprefixed element inherits the AnIML
            // namespace. If the text differs, nothing changes and the elements stay
            // namespace-free.
            string text = xdoc.ToString().Replace("xmlns:q1=\"urn:org:astm:animl:schema:core:draft:0.90\"", "xmlns=\"urn:org:astm:animl:schema:core:draft:0.90\" version=\"0.90\"");

            // XDocument.ToString writes no XML declaration, so one is prepended before reparsing.
            text = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Environment.NewLine + text;

            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            // Parsing the edited text checks that the string replacement still yields well-formed
            // XML. If it does not, LoadXml throws and the file keeps the serializer output.
            xmlDocument.LoadXml(text);

            // Keeps the prepended UTF-8 declaration and overwrites the file that SerializeAnIML
            // wrote.
            xmlDocument.Save(animlPath);
        }

        /// <summary>
        /// Samples and the single experimental step are built independently from the same
        /// measurement.
        /// </summary>
        private AnIML MeasurementToAnIML(ConcMeasResult measurement)
        {
            AnIML anIml = new AnIML();
            anIml.SampleSet = SetupSampleSet(measurement);
            anIml.ExperimentalStepSet = SetupExperimentalStepSet(measurement);
            return anIml;
        }

        /// <summary>
        /// Returns two samples. The first takes its sampleID from the header and has no categories,
        /// so no Category elements are written for it. The second has fixed literal attributes and
        /// owns the category list.
        /// </summary>
        private List<Sample> SetupSampleSet(ConcMeasResult measurement)
        {
            List<Sample> set = new List<Sample>();

            List<Category> categories = new List<Category>();

            Sample sample1 = new Sample()
            {
                SampleId = measurement.ResultHeader.SampleId,
                ContainerType = "Wo kommt das her?",
                Name = "Wo kommt das her?"
            };

            // sample2 holds the same list instance that SetupSampleSetCategories fills below, so
            // the categories added later still appear under it.
            Sample sample2 = new Sample()
            {
                Categories = categories,
                SampleId = "Wo kommt das her?",
                ContainerType = "Wo kommt das her?",
                Name = "Wo kommt das her?"
            };

            set.Add(sample1);
            set.Add(sample2);

            // Appends two categories to the list that sample2 already references. This must happen
            // before the set is serialized.
            SetupSampleSetCategories(ref categories, measurement);

            return set;
        }

        /// <summary>
        /// Adds two categories of two parameters each. In the second category, Expiration Date goes
        /// through the DateTime setter, so its parameterType is DateTime. Lot Number goes through
        /// S, which gives String.
        /// </summary>
        private void SetupSampleSetCategories(ref List<Category> categories, ConcMeasResult measurement)
        {
            List<Parameter> parameters1 = new List<Parameter>();

            Parameter parameter1 = new Parameter()
            {
                Name = "Wo kommt das her?",
                S = "Wo kommt das her?"
            };

            Parameter parameter2 = new Parameter()
            {
                Name = "Wo kommt das her?",
                S = "Wo kommt das her?"
            };

            parameters1.Add(parameter1);
            parameters1.Add(parameter2);

            List<Parameter> parameters2 = new List<Parameter>();
            Parameter parameter3 = new Parameter()
            {
                Name = "Expiration Date",
                DateTime = measurement.TestLotData.ExpirationDate
            };

            Parameter parameter4 = new Parameter()
            {
                Name = "Lot Number",
                S = measurement.TestLotData.LotNo
            };
            parameters2.Add(parameter3);
            parameters2.Add(parameter4);

            Category category1 = new Category()
            {
                Name = "Wo kommt das her?",
                Parameters = parameters1
            };


            Category category2 = new Category()
            {
                Name = "Wo kommt das her?",
                Parameters = parameters2
            };

            categories.Add(category1);
            categories.Add(category2);
        }

        /// <summary>
        /// Builds a list holding exactly one step. That step ties together the sample references,
        /// the method and device description, and the result category.
        /// </summary>
        private List<ExperimentalStep> SetupExperimentalStepSet(ConcMeasResult measurement)
        {
            List<ExperimentalStep> experimentalSteps = new List<ExperimentalStep>();

            List<SampleReference> sampleReferences = SetupSampleReferences(measurement);

            Infrastructure infrastructure = new Infrastructure()
            {
                Timestamp = measurement.ResultHeader.TimeStamp,
                SampleReferenceSet = sampleReferences
            };

            Method method = SetupMethod(measurement);

            Category category = SetupExperimentalStepCategory(measurement);

            // RenderedResult.Concentration is copied as text through S, so this parameter is typed
            // String, while Exact Concentration is typed Float64.
            Parameter parameter = new Parameter()
            {
                Name = "Concentration",
                S = measurement.RenderedResult.Concentration
            };

            // This parameter is appended after the three that SetupExperimentalStepCategory adds.
            // The category therefore lists Analyte, Citation, Exact Concentration, Concentration
            // in that order.
            category.Parameters.Add(parameter);



            Result result = new Result()
            {
                Category = category,
                Name = "Wo kommt das her?"
            };

            ExperimentalStep experimentalStep = new ExperimentalStep
            {
                ExperimentStepId = "Wo kommt das her?",
                Name = "Wo kommt das her?",
                Infrastructure = infrastructure,
                Method = method,
                Result = result,
            };

            experimentalSteps.Add(experimentalStep);
            return experimentalSteps;
        }

        /// <summary>
        /// Builds the category named Result with three parameters; SetupExperimentalStepSet adds a
        /// fourth.
        /// </summary>
        private Category SetupExperimentalStepCategory(ConcMeasResult measurement)
        {
            Category category = new Category()
            {
                Name = "Result",
                Parameters = new List<Parameter>()
            };

            Parameter parameter1 = new Parameter()
            {
                Name = "Analyte",
                S = "Wo kommt das her?"
            };


            category.Parameters.Add(parameter1);

            Parameter parameter2 = new Parameter()
            {
                Name = "Citation",
                S = measurement.RenderedResult.Citation
            };

            category.Parameters.Add(parameter2);

            // Object initializers assign in source order. The D setter first sets parameterType to
            // Float64 and attaches an empty Unit, and then the Unit assignment below replaces it
            // with the labelled one. If Unit were listed before D, only the empty Unit would
            // remain.
            Parameter parameter3 = new Parameter()
            {
                Name = "Exact Concentration",
                D = measurement.ConcentrationResult.Concentration,
                Unit = new Unit()
                {
                    Label = measurement.RenderedResult.Unit,
                    Quantity = "Exact Concentration",
                    SiUnits = new List<SiUnit>()
                    {
                        new SiUnit(){Factor="Wo kommt das her?",Exponent="Wo kommt das her?"},
                        new SiUnit(){Factor="Wo kommt das her?",Exponent="Wo kommt das her?"}
                    }
                }
            };


            category.Parameters.Add(parameter3);

            return category;
        }

        /// <summary>
        /// Returns two references. The first points at the measured sample through the header's
        /// sampleID; the second uses fixed literal text throughout.
        /// </summary>
        private List<SampleReference> SetupSampleReferences(ConcMeasResult measurement)
        {
            return new List<SampleReference>()
            {
                new SampleReference()
                {
                    SampleId = measurement.ResultHeader.SampleId,
                    Role = "Wo kommt das her?",
                    SamplePurpose = "Wo kommt das her?"
                },
                new SampleReference()
                {
                    SampleId = "Wo kommt das her?",
                    Role = "Wo kommt das her?",
                    SamplePurpose = "Wo kommt das her?"
                }
            };
        }

        /// <summary>
        /// Maps header fields onto the method and device. methodNr becomes the method name and
        /// userId the author name. class, versionMDB and serialNo become the device name, firmware
        /// version and serial number. Author.UserType stays null, so no userType attribute is
        /// written.
        /// </summary>
        private Method SetupMethod(ConcMeasResult measurement)
        {
            return new Method()
            {
                Name = measurement.ResultHeader.MethodNr,
                Author = new Author()
                {
                    Name = measurement.ResultHeader.UserId
                },
                Device = new Device()
                {
                    Manufacturer = "Wo kommt das her?",
                    Name = measurement.ResultHeader.Class,
                    FirmwareVersion = measurement.ResultHeader.VersionMDB,
                    SerialNumber = measurement.ResultHeader.SerialNo
                }
            };
        }
    }
}
