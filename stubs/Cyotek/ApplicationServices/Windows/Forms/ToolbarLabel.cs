// Stand-in for the maker's application framework: a small working replacement.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class ToolbarLabel : ToolStripStatusLabel, IUserInterfaceElement
  {
  }
}
