// Stand-in for the maker's application framework: a small working replacement.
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
