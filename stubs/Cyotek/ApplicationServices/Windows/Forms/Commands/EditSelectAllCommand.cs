// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  /// <summary>
  /// Selects all the items of the focused list, or all the text of the focused text box.
  /// </summary>
  public class EditSelectAllCommand : EditCommand
  {
    public override Keys ShortcutKeys => Keys.Control | Keys.A;

    public override string Text => "Select &All";

    protected override void ExecuteCore()
    {
      Control control;

      control = ServiceManager.Current.Application.ActiveControl;

      while (control is ContainerControl container && container.ActiveControl != null)
      {
        control = container.ActiveControl;
      }

      if (control is System.Windows.Forms.ListView listView)
      {
        foreach (ListViewItem item in listView.Items)
        {
          item.Selected = true;
        }
      }
      else if (control is TextBoxBase textBox)
      {
        textBox.SelectAll();
      }
    }
  }
}
