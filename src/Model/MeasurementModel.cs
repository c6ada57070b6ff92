/*
 * Wraps a deserialized measurement of one of four result kinds, each kept in its own property. The
 * derived properties check them in a fixed order, Conc, AbsTrans, Kinetic, Spectrum, and report
 * from the first non-null one. If more than one is set, the earliest in that order wins. If none
 * is set, the type is Unknown and both strings are empty, which MeasurementHelper treats as a
 * failure.
 */
using ProveConnect.Core.Parser.Xml.AbsTrans;
using ProveConnect.Core.Parser.Xml.Conc;
using ProveConnect.Core.Parser.Xml.Kinetic;
using ProveConnect.Core.Parser.Xml.Spectrum;

namespace ProveConnect.Model
{
    public class MeasurementModel
    {
        public ConcMeasResult       ConcMeasurement     { get; set; }
        public AbsTransResult       AbsTransMeasurement { get; set; }
        public KineticResult        KineticMeasurement  { get; set; }
        public SpectrumResult       SpectrumMeasurement { get; set; }

        public MeasurementType MeasurementType
        {
            get
            {
                if ( ConcMeasurement != null )
                    return MeasurementType.ConcMeasResult;
                if ( AbsTransMeasurement != null )
                    return MeasurementType.AbsTransResult;
                if ( KineticMeasurement != null )
                    return MeasurementType.KineticResult;
                if ( SpectrumMeasurement != null )
                    return MeasurementType.SpectrumResult;
                // SerializeCsv sends Unknown to its default branch and logs it as a failure.
                return MeasurementType.Unknown;
            }
        }
        public string SerialNumber
        {
            get
            {
                string serialNumber = "";
                if ( ConcMeasurement != null )
                    serialNumber = ConcMeasurement.ResultHeader.SerialNo;
                else if ( AbsTransMeasurement != null )
                    serialNumber = AbsTransMeasurement.ResultHeader.SerialNo;
                else if ( KineticMeasurement != null )
                    serialNumber = KineticMeasurement.ResultHeader.SerialNo;
                else if ( SpectrumMeasurement != null )
                    serialNumber = SpectrumMeasurement.ResultHeader.SerialNo;

                return serialNumber;
            }
        }
        /// <summary>
        /// Gives the header's ResultClass text, which audit entries store as their measurement
        /// type; it is separate from the MeasurementType enum.
        /// </summary>
        public string MeasurementTypeString
        {
            get
            {
                var returnString = string.Empty;
                if ( ConcMeasurement != null )
                    returnString = ConcMeasurement.ResultHeader.ResultClass;
                else if ( AbsTransMeasurement != null )
                    returnString = AbsTransMeasurement.ResultHeader.ResultClass;
                else if ( KineticMeasurement != null )
                    returnString = KineticMeasurement.ResultHeader.ResultClass;
                else if ( SpectrumMeasurement != null )
                    returnString = SpectrumMeasurement.ResultHeader.ResultClass;
                return returnString;
            }
        }
    }
}
