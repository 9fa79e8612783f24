// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class ToolbarLabel : ToolStripStatusLabel, IUserInterfaceElement
  {
  }
}
