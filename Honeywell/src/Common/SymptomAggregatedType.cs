/*
 * Three symptom outcomes with implicit values zero, one and two.
 */
namespace Honeywell.Common
{
    public enum SymptomAggregatedType
    {
        Reported,
        TestResultAbnormal,
        TestResultNormal
    }
}
