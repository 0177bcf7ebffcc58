/*
 * Looks up external control content by guid and version and returns it through an out string.
 */
using System.Windows.Forms;
using ZalraRia.eForm.Base.Controls;

namespace ZalraRia.eForm.Base
{
    public delegate void ExternalControlsEventHandler(string guid, int version, out string externalControlsContents);
}
