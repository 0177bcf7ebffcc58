/*
 * Names three script modes: dynamic property, script field and dynamic save condition.
 */
namespace ZalraRia.eForm.Base
{
    public enum ScriptMode
    {
        DynamicProperty = 0,
        ScriptField = 1,
        SaveConditionDynamic = 2
    }
}
