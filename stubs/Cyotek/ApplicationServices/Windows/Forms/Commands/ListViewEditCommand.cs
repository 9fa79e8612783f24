// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ListViewEditCommand : EditCommand
  {
    private readonly System.Windows.Forms.ListView _listView;

    public ListViewEditCommand(System.Windows.Forms.ListView listView)
    {
      _listView = listView;
    }

    public override bool Enabled => _listView.SelectedItems.Count == 1;

    public override Keys ShortcutKeys => Keys.F2;

    public override string Text => "&Rename";

    protected override void ExecuteCore()
    {
      _listView.SelectedItems[0].BeginEdit();
    }
  }
}
