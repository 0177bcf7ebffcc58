namespace KMCLIENTAXLib
{
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  using System.Security.Permissions;
  
  
  /// <summary>Event sink helper class for event interface _DKMClientAXEvents</summary>
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class _DKMClientAXEvents_SinkHelper : _DKMClientAXEvents
  {
    
    /// <summary>Sink helper cookie associated with IConnectionPoint.Advise.</summary>
    public int m_dwCookie;
    
    /// <summary>Default constructor.</summary>
    internal _DKMClientAXEvents_SinkHelper()
    {
      // Zero until Advise returns a cookie; Unadvise needs this same value to detach the sink.
      this.m_dwCookie = 0;
    }
  }
}
