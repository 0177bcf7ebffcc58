/*
 * Names a check box's drawn shape, a rectangle or brackets, each with its Korean label.
 */
using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum CheckBoxShapeType
    {
        /// <summary>
        /// 사각형
        /// </summary>
        [System.ComponentModel.Description("사각형")]
        Rectangle = 0,

        /// <summary>
        /// 괄호
        /// </summary>
        [System.ComponentModel.Description("괄호")]
        Bracket = 1
    }
}
