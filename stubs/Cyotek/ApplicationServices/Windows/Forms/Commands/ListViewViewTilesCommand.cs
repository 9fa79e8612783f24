// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ListViewViewTilesCommand : ListViewViewCommand
  {
    public ListViewViewTilesCommand(Cyotek.Windows.Forms.ListView listView)
      : base(listView, View.Tile, "Tiles")
    {
    }
  }
}
