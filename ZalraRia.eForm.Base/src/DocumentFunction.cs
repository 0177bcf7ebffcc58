/*
 * Lists document functions as bit flags, so several combine into one value. For example,
 * SetPageProperty | ShowInstantMessage is 1 + 32 = 33.
 */
using System;

namespace ZalraRia.eForm.Base
{
    [Flags]
    public enum DocumentFunction
    {
        None = 0,
        SetPageProperty = 1,
        SetControlProperty = 2,
        SetCustomDialogProperty = 4,
        ContainsPageTemplate = 8,
        ContainsPageTemplateCount = 16,
        ShowInstantMessage = 32,
        ShowDialogMessage = 64,
        ContainsPageTemplateAfterLoadingDocument = 128,
        ContainsPageTemplateCountAfterLoadingDocument = 256
    }
}
