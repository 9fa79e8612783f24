/*
 * An observable list of profiles that adds nothing to its ObservableList base.
 */
using Cyotek.Collections;

namespace Cyotek.CopyTools
{
  public class SelectedProfileCollection : ObservableList<Profile>
  {
  }
}
