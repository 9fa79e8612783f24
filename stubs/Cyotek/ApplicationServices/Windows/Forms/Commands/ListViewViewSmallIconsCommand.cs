// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ListViewViewSmallIconsCommand : ListViewViewCommand
  {
    public ListViewViewSmallIconsCommand(Cyotek.Windows.Forms.ListView listView)
      : base(listView, View.SmallIcon, "S&mall Icons")
    {
    }
  }
}
