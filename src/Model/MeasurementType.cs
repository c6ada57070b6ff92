/*
 * Result kinds; Unknown is listed first, so it is the default value.
 */
namespace ProveConnect.Model {
    public enum MeasurementType {
        Unknown,
        ConcMeasResult,
        AbsTransResult,
        KineticResult,
        SpectrumResult,
    }
}
