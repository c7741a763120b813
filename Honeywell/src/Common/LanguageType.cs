/*
 * Enumerates seven kinds numbered one to seven; default(LanguageType) is zero, which matches no
 * member.
 */
namespace Honeywell.Common
{
    public enum LanguageType
    {
        FailureMode = 1,
        Symptom = 2,
        Test = 3,
        TestResult = 4,
        CorrectiveAction = 5,
        Variable = 6,
        FaultConditionState = 7
    }
}
