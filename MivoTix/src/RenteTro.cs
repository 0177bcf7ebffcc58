/*
 * COM interop declarations for the RenteTro ActiveX control. The coclass interface combines the
 * control's dispatch interface with a managed event interface. ComEventInterface links the event
 * dispinterface to a provider that holds the advised sinks, and the provider's Finalize
 * disconnects them all.
 */
namespace MivoTix
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  /// <summary>Coclass interface of RenteTroClass</summary>
  [ComImport()]
  [Guid("0EDB4A62-08E2-4D4C-9EED-9FF006A6BCF6")]
  [CoClass(typeof(RenteTroClass))]
  public interface RenteTro : _DRenteTro, _DRenteTroEvents_Event
  {
  }

  /// <summary>Event dispinterface _DRenteTroEvents</summary>
  [ComImport()]
  [Guid("534E76B9-1371-44F3-9085-4282D805589C")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _DRenteTroEvents
  {
  }

  /// <summary>Managed event interface of _DRenteTroEvents</summary>
  [ComVisible(false)]
  [ComEventInterface(typeof(_DRenteTroEvents), typeof(_DRenteTroEvents_EventProvider))]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _DRenteTroEvents_Event
  {
  }

  internal sealed partial class _DRenteTroEvents_EventProvider
  {
    /// <summary>Unadvises every sink and releases the connection point.</summary>
    public void Finalize()
    {
      // Exceptions raised while disconnecting are caught and dropped, so Finalize does not throw.
      try
      {
        // The connection point is null when nothing was advised or teardown already happened,
        // which makes a second call a no-op.
        if (this.m_ConnectionPoint != null)
        {
          foreach (_DRenteTroEvents_SinkHelper sink in this.m_aEventSinkHelpers)
          {
            // The cookie stored in each sink identifies its advise; passing it back detaches that
            // sink.
            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
          }
          this.m_aEventSinkHelpers.Clear();
          // Release comes last, after every Unadvise, since each Unadvise goes through this
          // connection point.
          Marshal.ReleaseComObject(this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
        }
      }
      catch (Exception)
      {
      }
    }
  }
}
