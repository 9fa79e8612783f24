// Stand-in, small working replacement: the maker's app framework.
using System.Drawing;

namespace Cyotek.ApplicationServices
{
  public interface IUserInterfaceElement
  {
    Image Image { get; set; }

    string Text { get; set; }

    bool Visible { get; set; }
  }
}
