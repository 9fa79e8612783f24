// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public interface IMenuCollection
  {
    ContextMenuStrip this[string name] { get; }

    IMenu Add(string name);
  }
}
