// Stand-in for the maker's application framework: a small working replacement.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  /// <summary>
  /// Holds the tool bars in its top panel.
  /// </summary>
  public class CommandToolStripContainer : ToolStripContainer
  {
  }
}
