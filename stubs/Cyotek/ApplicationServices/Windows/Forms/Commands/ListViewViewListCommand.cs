// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ListViewViewListCommand : ListViewViewCommand
  {
    public ListViewViewListCommand(Cyotek.Windows.Forms.ListView listView)
      : base(listView, View.List, "&List")
    {
    }
  }
}
