// Stand-in for the maker's observable collection types: a small working replacement. Disposing
// ends the deferral and sends the held change notice.
using System;

namespace Cyotek.Collections
{
  public interface IDeferredObservable : IDisposable
  {
  }
}
