/*
 * Disposable base class whose Dispose does nothing unless a subclass overrides it.
 */
using System;

namespace CLIP.eForm.Server.Data
{
    public class DacBase : IDisposable
    {
        public DacBase()
        {
        }

        public virtual void Dispose()
        {

        }
    }
}
