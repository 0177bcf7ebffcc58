namespace KMCLIENTAXLib
{
  using System;
  using System.Collections;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Security.Permissions;

  /// <summary>Connection point container class for event interface _DKMClientAXEvents</summary>
  internal sealed partial class _DKMClientAXEvents_EventProvider : KMCLIENTAXLib._DKMClientAXEvents_Event, System.IDisposable
  {
    /// <summary>Reference to the connection point container object that provides the event interface.</summary>
    private System.WeakReference m_wkConnectionPointContainer;
    
    /// <summary>List of active event sink helpers.</summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>Connection point corresponding to the _DKMClientAXEvents event interface.</summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    
    /// <summary>Initialize the connection point.</summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint a = null;
      // Identifies _DKMClientAXEvents to the container. If the container has been collected,
      // Target is null and this call throws.
      System.Guid g = new System.Guid(new byte[] {
              65,
              106,
              201,
              121,
              6,
              157,
              66,
              65,
              172,
              124,
              229,
              102,
              224,
              153,
              212,
              8});
      ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref g, out a);
      this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(a));
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>Initialize a new instance of the _DKMClientAXEvents_EventProvider class.</summary>
    /// <param name="a">Connection point container object to construct the server on.</param>
    public _DKMClientAXEvents_EventProvider(object a)
    {
      // Held weakly so this provider does not keep the control's container alive. False means the
      // reference is not tracked past finalization.
      this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a)), false);
    }

    /// <summary>Release managed resources.</summary>
    public void Dispose()
    {
      this.Finalize();
      // Cleanup has just run, so the finalizer is suppressed to keep it from running a second
      // time.
      System.GC.SuppressFinalize(this);
    }
  }
}
