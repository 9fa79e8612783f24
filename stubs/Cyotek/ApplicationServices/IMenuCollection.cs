// Stand-in for the maker's application framework: a small working replacement.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices
{
  public interface IMenuCollection
  {
    ContextMenuStrip this[string name] { get; }

    IMenu Add(string name);
  }
}
