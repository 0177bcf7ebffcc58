// PENDING SKELETON: to be written for real
using System;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Fingerprint scanner control of a form (see lib-status.md).
    /// </summary>
    public class FingerPrintScaner : ImageBase
    {
    }
}
