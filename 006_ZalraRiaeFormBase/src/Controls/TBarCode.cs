// PENDING SKELETON: to be written for real
using System;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    /// <summary>
    /// Barcode control drawn by the ITBarCode plug-in (see lib-status.md).
    /// </summary>
    public class TBarCode : ControlBase
    {
    }
}
