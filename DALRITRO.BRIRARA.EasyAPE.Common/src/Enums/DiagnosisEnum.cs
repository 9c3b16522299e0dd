/*
 * Diagnosis kind codes; No_Diagnosis is the zero default even though it is declared last.
 */
namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    public enum DiagnosisEnum {
        CurrentSense = 1,
        Status = 2,
        No_Diagnosis = 0
    }
}
