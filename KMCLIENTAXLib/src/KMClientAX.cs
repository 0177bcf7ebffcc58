/*
 * Managed COM interop declarations for the KMClientAX ActiveX control. The coclass interface joins
 * the control's dispatch interface with a managed event interface. ComEventInterface ties the
 * event dispinterface to an event provider that keeps the connection-point sinks, and the
 * provider's Finalize tears that connection down.
 */
namespace KMCLIENTAXLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;

  /// <summary>Coclass interface of KMClientAXClass</summary>
  [ComImport()]
  [Guid("676FAF58-830B-42D2-B0DD-4422AE82F325")]
  [CoClass(typeof(KMClientAXClass))]
  public interface KMClientAX : _DKMClientAX, _DKMClientAXEvents_Event
  {
  }

  /// <summary>Event dispinterface _DKMClientAXEvents</summary>
  [ComImport()]
  [Guid("79C96A41-9D06-4142-AC7C-E566E099D408")]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _DKMClientAXEvents
  {
  }

  /// <summary>Managed event interface of _DKMClientAXEvents</summary>
  [ComVisible(false)]
  [ComEventInterface(typeof(_DKMClientAXEvents), typeof(_DKMClientAXEvents_EventProvider))]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface _DKMClientAXEvents_Event
  {
  }

  internal sealed partial class _DKMClientAXEvents_EventProvider
  {
    /// <summary>Unadvises every sink and releases the connection point.</summary>
    public void Finalize()
    {
      // Any exception during teardown is swallowed, so this method never throws to its caller.
      try
      {
        // A null connection point means nothing was advised or teardown already ran, so a repeat
        // call does nothing.
        if (this.m_ConnectionPoint != null)
        {
          foreach (_DKMClientAXEvents_SinkHelper sink in this.m_aEventSinkHelpers)
          {
            // Each sink was advised under the cookie it holds, and unadvising with that cookie
            // stops the control calling it.
            this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
          }
          this.m_aEventSinkHelpers.Clear();
          // The connection point is released only after every sink is unadvised, because Unadvise
          // needs it alive.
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
