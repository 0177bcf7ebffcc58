/*
 * Lets a container take in a new control at a mouse point. It returns bool, gives back the
 * controls to add and shares a transaction object by ref.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Document;

namespace ZalraRia.eForm.Base.Controls
{
    public interface IChildAddable
    {
        bool InitializeNewControl(Point mousePoint, ControlBase newControl, out List<ControlBase> addTargetList, ref object objTransUnit);
    }
}
