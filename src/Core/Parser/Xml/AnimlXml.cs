/*
 * Object model that XmlSerializer turns into the AnIML document written by AnimlSerializer. AnIML
 * is the root, with samples and a single experimental step below it. Category and Parameter are
 * reused both for sample categories and for step results. Members marked XmlAttribute become
 * attributes, and XmlElement lists are written as repeated elements with no wrapper. Unmarked
 * public members become child elements, and unmarked lists are wrapped in an element named after
 * the member. Null members are left out of the output.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ProveConnect.Core.Parser.Xml
{
    /// <summary>
    /// Only the root element carries the AnIML namespace; child types declare none, and
    /// PostProcessAnIML strips the namespaces before writing.
    /// </summary>
    [XmlRoot(Namespace = "urn:org:astm:animl:schema:core:draft:0.90", ElementName = "AnIML", IsNullable = true)]
    public class AnIML
    {
        /// <summary>
        /// These are unmarked list fields. Each is written as a wrapper element named SampleSet or
        /// ExperimentalStepSet, holding one element per item.
        /// </summary>
        public List<Sample> SampleSet = new List<Sample>();
        
        public List<ExperimentalStep> ExperimentalStepSet = new List<ExperimentalStep>();
    }

    public class Sample
    {
        /// <summary>
        /// Flattened: each category is written directly under the Sample element. A null list
        /// writes nothing.
        /// </summary>
        [XmlElement(ElementName = "Category", Type = typeof(Category))]
        public List<Category> Categories
        {
            get;
            set;
        }

        [XmlAttribute("sampleID")]
        public string SampleId
        {
            get;
            set;
        }

        [XmlAttribute("containerType")]
        public string ContainerType
        {
            get;
            set;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }
    }

    public class Category
    {
        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        [XmlElement(ElementName = "Parameter", Type = typeof(Parameter))]
        public List<Parameter> Parameters
        {
            get;
            set;
        }
    }

    public class ExperimentalStep
    {
        [XmlAttribute("experimentStepID")]
        public string ExperimentStepId
        {
            get;
            set;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        public Infrastructure Infrastructure
        {
            get;
            set;
        }

        public Method Method
        {
            get;
            set;
        }

        public Result Result
        {
            get;
            set;
        }
    }

    public class Infrastructure
    {
        /// <summary>
        /// Copied verbatim from the measurement header's timeStamp; no date parsing happens.
        /// </summary>
        public string Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Written as a SampleReferenceSet wrapper element holding one SampleReference element per
        /// item.
        /// </summary>
        public List<SampleReference> SampleReferenceSet = new List<SampleReference>();
    }

    public class SampleReference
    {
        [XmlAttribute("sampleID")]
        public string SampleId
        {
            get;
            set;
        }

        [XmlAttribute("role")]
        public string Role
        {
            get;
            set;
        }

        [XmlAttribute("samplePurpose")]
        public string SamplePurpose
        {
            get;
            set;
        }
    }

    public class Method
    {
        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        public Author Author
        {
            get;
            set;
        }

        public Device Device
        {
            get;
            set;
        }
    }

    public class Author
    {
        [XmlAttribute("userType")]
        public string UserType
        {
            get;
            set;
        }

        /// <summary>
        /// Name is written as a child element, while UserType is an attribute.
        /// </summary>
        public string Name
        {
            get;
            set;
        }
    }

    public class Result
    {
        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        public Category Category
        {
            get;
            set;
        }
    }

    public class Device
    {
        public string Manufacturer
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string FirmwareVersion
        {
            get;
            set;
        }

        public string SerialNumber
        {
            get;
            set;
        }
    }

    public class Parameter
    {
        /// <summary>
        /// These backing fields are private, so XmlSerializer does not write them; only the public
        /// properties appear in the output.
        /// </summary>
        private string _dateTime;
        private string _s;
        private string _boolean;
        private string _f;
        private string _d;
        private string _i;
        private string _l;

        [XmlAttribute("parameterType")]
        public string ParameterType
        {
            get;
            set;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        public string DateTime {
            get
            {
                return _dateTime;
            }
            set
            {
                ParameterType = "DateTime";
                _dateTime = value;
            }
        }

        public string S
        {
            get
            {
                return _s;
            }
            set
            {
                ParameterType = "String";
                _s = value;
            }
        }

        public string Boolean
        {
            get
            {
                return _boolean;
            }
            set
            {
                ParameterType = "Boolean";
                _boolean = value;
            }
        }

        public string F
        {
            get
            {
                return _f;
            }
            set
            {
                ParameterType = "Float32";
                _f = value;
                // Replaces any Unit assigned earlier, so Unit has to be assigned after a numeric
                // value, not before.
                Unit = new Unit();
            }
        }

        public string D
        {
            get
            {
                return _d;
            }
            set
            {
                ParameterType = "Float64";
                _d = value;
                Unit = new Unit();
            }
        }

        public string I
        {
            get
            {
                return _i;
            }
            set
            {
                ParameterType = "Int32";
                _i = value;
                Unit = new Unit();
            }
        }

        public string L
        {
            get
            {
                return _l;
            }
            set
            {
                ParameterType = "Int64";
                _l = value;
                Unit = new Unit();
            }
        }

        /// <summary>
        /// Written as a child element whenever it is non-null. The DateTime, S and Boolean setters
        /// leave it untouched.
        /// </summary>
        public Unit Unit
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Label and quantity are written as attributes, and each SiUnit becomes an SIUnit element
    /// directly under Unit.
    /// </summary>
    public class Unit
    {
        [XmlAttribute("label")]
        public string Label
        {
            get;
            set;
        }

        [XmlAttribute("quantity")]
        public string Quantity
        {
            get;
            set;
        }

        /// <summary>
        /// The list starts empty, so a Unit created by a numeric setter writes no SIUnit elements.
        /// </summary>
        [XmlElement(ElementName = "SIUnit", Type = typeof(SiUnit))]
        public List<SiUnit> SiUnits = new List<SiUnit>();
    }

    public class SiUnit
    {
        [XmlAttribute("factor")]
        public string Factor
        {
            get;
            set;
        }

        [XmlAttribute("exponent")]
        public string Exponent
        {
            get;
            set;
        }

        [XmlAttribute("offset")]
        public string Offset
        {
            get;
            set;
        }

        /// <summary>
        /// Written as the element's text content, next to the factor, exponent and offset
        /// attributes. A null Offset or Value is omitted.
        /// </summary>
        [XmlText]
        public string Value
        {
            get;
            set;
        }
    }
}
