/*
 * Names a document's saved state: plain, completed, several temporary saves and a working
 * template. PatientTempSave's label marks a temporary save signed by a patient or guardian.
 */
using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum DocumentStateType
    {
        [System.ComponentModel.Description("일반상태")]
        None = 0,

        [System.ComponentModel.Description("완료")]
        Completed = 1,

        [System.ComponentModel.Description("임시저장")]
        TempSave = 2,

        [System.ComponentModel.Description("환자,보호자가 서명한 임시저장")]
        PatientTempSave = 3,

        [System.ComponentModel.Description("임시저장2")]
        TempSave2 = 4,

        [System.ComponentModel.Description("작업 서식")]
        WorkingTemplate = 5
    }
}
