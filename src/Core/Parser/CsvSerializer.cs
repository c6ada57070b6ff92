/*
 * Writes one measurement result to a semicolon-separated file, with one method each for
 * SpectrumResult, KineticResult, AbsTransResult and ConcMeasResult. Every method starts with the
 * same three device lines and a blank line, then writes a header row and one data row. The data
 * row uses the method number from the result header to look up a Method through MethodHelper,
 * which adds the method name and article number. Spectrum and kinetic files then add a blank line
 * and a two-column table with one row per measured value. Timestamps pass through FormatCsvDate,
 * and callers reach the one shared instance through Instance.
 */
using ProveConnect.Core.Parser.Xml.AbsTrans;
using ProveConnect.Core.Parser.Xml.Conc;
using ProveConnect.Core.Parser.Xml.Kinetic;
using ProveConnect.Core.Parser.Xml.Spectrum;
using ProveConnect.Helper;
using System;
using System.IO;

namespace ProveConnect.Core.Parser
{
    public class CsvSerializer
    {
        /// <summary>
        /// Holds the method table and the localization map used by GetMethodInfo and
        /// LocalizedMethodName. It is created once, together with the single instance.
        /// </summary>
        private readonly MethodHelper _methodHelper;

        /// <summary>
        /// Filled on the first read of Instance. The constructor is private, so Instance is the
        /// only way to get a serializer.
        /// </summary>
        private static CsvSerializer _Instance;

        public static CsvSerializer Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new CsvSerializer();
                }

                return _Instance;
            }
        }

        private CsvSerializer()
        {
            _methodHelper = new MethodHelper();
        }

        /// <summary>
        /// The wavelengths in the value table are spread evenly from WlStart to WlEnd across the
        /// entries of MeasValues.Float.
        /// </summary>
        public void SerializeSpectrumCsv(SpectrumResult measurement, string csvPath)
        {
            // StreamWriter on a path creates the file or replaces an existing one. The using block
            // closes it even if a write throws.
            using (var writer = new StreamWriter(csvPath))
            {
                writer.WriteLine("Device;{0}", measurement.ResultHeader.Class);
                writer.WriteLine("Serialnumber;{0}", measurement.ResultHeader.SerialNo);
                writer.WriteLine("VersionMDB;{0}", measurement.ResultHeader.VersionMDB);
                writer.WriteLine("");
                // These fourteen column names must stay in the same order as the Write calls
                // below. The last field is written with WriteLine so that it ends the row.
                writer.WriteLine("timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode;wlStart;wlEnd;wlDelta;noiseOffset");

                // Used for the methodName and ItemNo columns.
                Method method = GetMethodInfo(measurement.ResultHeader.MethodNr);

                writer.Write("{0};", FormatCsvDate(measurement.ResultHeader.TimeStamp));
                writer.Write("{0};", measurement.ResultHeader.MethodNr);
                writer.Write("{0};", LocalizedMethodName(method.Name));
                writer.Write("{0};", method.ArticleNumber);
                writer.Write("{0};", measurement.ResultHeader.PathLength);
                writer.Write("{0};", measurement.ResultHeader.ResultClass);
                writer.Write("{0};", measurement.ResultHeader.ResultNr);
                writer.Write("{0};", measurement.ResultHeader.SampleId);
                writer.Write("{0};", measurement.ResultHeader.UserId);
                writer.Write("{0};", measurement.SpectrumParam.Mode);
                writer.Write("{0};", measurement.SpectrumParam.WlStart);
                writer.Write("{0};", measurement.SpectrumParam.WlEnd);
                writer.Write("{0};", measurement.SpectrumParam.WlDelta);
                writer.WriteLine(measurement.SpectrumParam.NoiseOffset);

                writer.WriteLine("");

                writer.WriteLine("wavelength;value");

                // TryParse leaves 0 when the text is not an integer, so a non-numeric start or end
                // is treated as wavelength 0.
                int.TryParse(measurement.SpectrumParam.WlStart, out var wlStart);
                int.TryParse(measurement.SpectrumParam.WlEnd, out var wlEnd);

                int measurementMaxIndex = measurement.MeasValues.Float.Count - 1;

                // Dividing by the number of gaps rather than the number of values puts WlStart on
                // the first row and WlEnd on the last. For example, start 400, end 500 and 5
                // values give a step of 25, so the rows are 400, 425, 450, 475 and 500.
                double step = (wlEnd - wlStart) / (double)measurementMaxIndex;
                double currentWaveLength = wlStart;

                foreach (var value in measurement.MeasValues.Float)
                {
                    // Both numbers are formatted with the writer's default culture, so the decimal
                    // separator follows the system settings.
                    writer.WriteLine("{0};{1}", currentWaveLength, value);
                    currentWaveLength += step;
                }
            }
        }

        /// <summary>
        /// Same layout as the spectrum file. The parameter row carries duration, interval, delay
        /// and a single wavelength, and the table has time and value columns.
        /// </summary>
        public void SerializeKineticCsv(KineticResult measurement, string csvPath)
        {
            using (var writer = new StreamWriter(csvPath))
            {
                writer.WriteLine("Device;{0}", measurement.ResultHeader.Class);
                writer.WriteLine("Serialnumber;{0}", measurement.ResultHeader.SerialNo);
                writer.WriteLine("VersionMDB;{0}", measurement.ResultHeader.VersionMDB);
                writer.WriteLine("");
                writer.WriteLine("timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode;duration;interval;delay;WL0");

                Method method = GetMethodInfo(measurement.ResultHeader.MethodNr);

                writer.Write("{0};", FormatCsvDate(measurement.ResultHeader.TimeStamp));
                writer.Write("{0};", measurement.ResultHeader.MethodNr);
                writer.Write("{0};", LocalizedMethodName(method.Name));
                writer.Write("{0};", method.ArticleNumber);
                writer.Write("{0};", measurement.ResultHeader.PathLength);
                writer.Write("{0};", measurement.ResultHeader.ResultClass);
                writer.Write("{0};", measurement.ResultHeader.ResultNr);
                writer.Write("{0};", measurement.ResultHeader.SampleId);
                writer.Write("{0};", measurement.ResultHeader.UserId);
                writer.Write("{0};", measurement.KineticsParam.Mode);
                writer.Write("{0};", measurement.KineticsParam.Duration);
                writer.Write("{0};", measurement.KineticsParam.Interval);
                writer.Write("{0};", measurement.KineticsParam.Delay);
                writer.WriteLine(measurement.KineticsParam.Wavelength);
                writer.WriteLine("");
                writer.WriteLine("time;value @WL0");

                // The time column is the zero-based index of each value: 0, 1, 2 and so on.
                int time = 0;
                foreach (var value in measurement.MeasValues.Wavelength.Value)
                {
                    writer.WriteLine(string.Format("{0};{1}", time, value));
                    time++;
                }
            }
        }

        /// <summary>
        /// Puts everything on a single header row and a single data row: the fixed columns, then
        /// one wavelength;measValue pair for each entry in Wavelength.
        /// </summary>
        public void SerializeAbsTransCsv(AbsTransResult measurement, string csvPath)
        {
            using (var writer = new StreamWriter(csvPath))
            {
                writer.WriteLine("Device;{0}", measurement.ResultHeader.Class);
                writer.WriteLine("Serialnumber;{0}", measurement.ResultHeader.SerialNo);
                writer.WriteLine("VersionMDB;{0}", measurement.ResultHeader.VersionMDB);
                writer.WriteLine("");

                Method method = GetMethodInfo(measurement.ResultHeader.MethodNr);

                var header = "timeStamp;methodNr;methodName;ItemNo;pathLength;resultClass;resultNr;sampleId;userId;mode";
                var resultMeasValues = string.Empty;

                int count = 0;
                foreach(var wavelength in measurement.Wavelength)
                {
                    var measValue = string.Empty;
                    // Pairs are matched by position. If MeasValue is shorter than Wavelength, the
                    // missing values become empty cells; for example, 3 wavelengths and 2 values
                    // give a last pair of "wl;" with nothing after it.
                    if(measurement.MeasValue.Count > count)
                    {
                        measValue = measurement.MeasValue[count];
                    }
                    // The header gains one column pair per wavelength, which keeps it aligned with
                    // resultMeasValues.
                    header += ";wavelength;measValue";

                    resultMeasValues += ";" + wavelength + ";" + measValue;
                    count++;
                }

                writer.WriteLine(header);
                writer.Write("{0};", FormatCsvDate(measurement.ResultHeader.TimeStamp));
                writer.Write("{0};", measurement.ResultHeader.MethodNr);
                writer.Write("{0};", LocalizedMethodName(method.Name));
                writer.Write("{0};", method.ArticleNumber);
                writer.Write("{0};", measurement.ResultHeader.PathLength);
                writer.Write("{0};", measurement.ResultHeader.ResultClass);
                writer.Write("{0};", measurement.ResultHeader.ResultNr);
                writer.Write("{0};", measurement.ResultHeader.SampleId);
                writer.Write("{0};", measurement.ResultHeader.UserId);
                // Mode is written without a trailing separator because each pair in
                // resultMeasValues begins with its own ';'. With no wavelengths, the row ends at
                // the mode column.
                writer.Write(measurement.Mode);
                writer.WriteLine(resultMeasValues);
            }
        }

        /// <summary>
        /// The thirty header columns match the thirty Write calls one for one, so adding a column
        /// means changing both the header string and the Write calls at the same place.
        /// </summary>
        public void SerializeConcCsv(ConcMeasResult measurement, string csvPath)
        {
            using (var writer = new StreamWriter(csvPath))
            {
                writer.WriteLine("Device;{0}", measurement.ResultHeader.Class);
                writer.WriteLine("Serialnumber;{0}", measurement.ResultHeader.SerialNo);
                writer.WriteLine("VersionMDB;{0}", measurement.ResultHeader.VersionMDB);
                writer.WriteLine("");
                writer.WriteLine("timeStamp;methodNr;methodName;ItemNo;LotNo;expirationDate;result;unit;citation;dilution; Sample ID;userId;resultNo;resultClass;pathLength;analyteABS;zaDate;userRB;userRBValue;userRBLotNo; userRBDate;turbidityCorrection;turbidityCorrectionValue;sampleBlank;sampleBlankValue;userCAL;userCALLotNo;userCALDate;checkWLAbsorption;checkWLResult");
                Method method = GetMethodInfo(measurement.ResultHeader.MethodNr);

                writer.Write("{0};", FormatCsvDate(measurement.ResultHeader.TimeStamp));
                writer.Write("{0};", measurement.ResultHeader.MethodNr);
                writer.Write("{0};", LocalizedMethodName(method.Name));
                writer.Write("{0};", method.ArticleNumber);
                writer.Write("{0};", measurement.TestLotData.LotNo);
                // The expiration date, the timestamp and UserZADate are reformatted. UserRBDate
                // and UserCALDate are written as stored.
                writer.Write("{0};", FormatCsvDate(measurement.TestLotData.ExpirationDate));
                writer.Write("{0};", measurement.RenderedResult.Concentration);
                writer.Write("{0};", measurement.RenderedResult.Unit);
                writer.Write("{0};", measurement.RenderedResult.Citation);
                writer.Write("{0};", measurement.MethodConfiguration.Dilution);
                writer.Write("{0};", measurement.ResultHeader.SampleId);
                writer.Write("{0};", measurement.ResultHeader.UserId);
                writer.Write("{0};", measurement.ResultHeader.ResultNr);
                writer.Write("{0};", measurement.ResultHeader.ResultClass);
                writer.Write("{0};", measurement.ResultHeader.PathLength);
                writer.Write("{0};", measurement.ConcentrationResult.AnalyteAbsorption);
                writer.Write("{0};", FormatCsvDate(measurement.MethodConfiguration.UserZADate));
                writer.Write("{0};", measurement.MethodConfiguration.UserRB);
                writer.Write("{0};", measurement.MethodConfiguration.UserRBValue);
                writer.Write("{0};", measurement.MethodConfiguration.UserRBLotNo);
                writer.Write("{0};", measurement.MethodConfiguration.UserRBDate);
                writer.Write("{0};", measurement.MethodConfiguration.TurbidityCorrection);
                writer.Write("{0};", measurement.ConcentrationResult.TcAbsorption);
                writer.Write("{0};", measurement.MethodConfiguration.SampleBlank);
                writer.Write("{0};", measurement.MethodConfiguration.SampleBlankValue);
                writer.Write("{0};", measurement.MethodConfiguration.UserCAL);
                writer.Write("{0};", measurement.MethodConfiguration.UserCALLotNo);
                writer.Write("{0};", measurement.MethodConfiguration.UserCALDate);
                writer.Write("{0};", measurement.ConcentrationResult.CheckWLAbsorption);
                writer.WriteLine(measurement.ConcentrationResult.CheckWLResult);
            }
        }

        /// <summary>
        /// A name containing '$' is used as a key into the localization map. If the key is absent,
        /// TryGetValue sets methodName to null. Names without '$' come back unchanged.
        /// </summary>
        private string LocalizedMethodName(string methodName)
        {
            if (methodName.Contains("$"))
            {
                _methodHelper.MethodLocalization.TryGetValue(methodName, out methodName);
            }

            return methodName;
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. It returns DateTime.MinValue for
        /// null and throws FormatException for text it cannot read. The result is rendered as
        /// two-digit year, month and day, an underscore, then 24-hour hour and minute.
        /// </summary>
        private string FormatCsvDate(string dateString)
        {
            DateTime convertedDate = Convert.ToDateTime(dateString);
            return string.Format("{0:yyMMdd_HHmm}", convertedDate);
        }

        /// <summary>
        /// Text that is not an integer parses to 0 and is looked up as key 0. When no entry
        /// matches, the result is null.
        /// </summary>
        private Method GetMethodInfo(string methodNrText)
        {
            int.TryParse(methodNrText, out var convertedMethodNr);

            _methodHelper.Methods.TryGetValue(convertedMethodNr, out Method method);

            return method;
        }
    }
}
