// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ListViewViewLargeIconsCommand : ListViewViewCommand
  {
    public ListViewViewLargeIconsCommand(Cyotek.Windows.Forms.ListView listView)
      : base(listView, View.LargeIcon, "Lar&ge Icons")
    {
    }
  }
}
