/*
 * Connects to a COM object's connection point for event sinks. The constructor keeps only a weak
 * reference to the container; Init later asks it for the connection point of a fixed interface ID
 * and starts an empty sink-helper list; Dispose runs Finalize, then suppresses finalization.
 */
namespace MivoTix
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using MivoTix;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _DRenteTroEvents_EventProvider : _DRenteTroEvents_Event, IDisposable
    {
        private WeakReference m_wkConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint ppCP = null;
            Guid riid = new Guid(new byte[] { 0xb9, 0x76, 0x4e, 0x53, 0x71, 0x13, 0xf3, 0x44, 0x90, 0x85, 0x42, 0x82, 0xd8, 5, 0x58, 0x9c });
            ((IConnectionPointContainer) this.m_wkConnectionPointContainer.Target).FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = (IConnectionPoint) ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public _DRenteTroEvents_EventProvider(object RCWConnectionPointContainer)
        {
            // Weak, so this provider never keeps the COM container alive; a non-container argument
            // fails the cast here.
            this.m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer) RCWConnectionPointContainer, false);
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
