/*
 * Sink object for the event interface, hidden from type libraries and exposing no class interface;
 * its public cookie starts at zero.
 */
namespace MivoTix
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _DRenteTroEvents_SinkHelper : _DRenteTroEvents
    {
        public int m_dwCookie;
        internal _DRenteTroEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
}
