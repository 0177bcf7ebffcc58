/*
 * Names which design layer an element belongs to: foreground, background or template.
 */
using System.ComponentModel;

namespace ZalraRia.eForm.Base.ValueTypes
{
    public enum DesignType
    {
        [System.ComponentModel.Description("전경")]
        Foreground = 0,

        [System.ComponentModel.Description("배경")]
        Background = 1,

        [System.ComponentModel.Description("템플릿")]
        Template = 2,
    }
}
