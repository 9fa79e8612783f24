// Stand-in, small working replacement: the maker's app framework.
using Cyotek.Windows.Forms.IndirectUi;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ToolsOptionsCommand : Command
  {
    public override string Text => "&Options...";

    protected override void ExecuteCore()
    {
      OptionDialogInitializationEventArgs e;

      e = new OptionDialogInitializationEventArgs("Options");
      ServiceManager.Current.Application.InitializeOptionDialog(e);

      using (OptionsDialog dialog = new OptionsDialog(ServiceManager.Current.GetService<UiSettingGroupPageCollection>() ?? new UiSettingGroupPageCollection(), e.Categories))
      {
        if (dialog.ShowDialog(ServiceManager.Current.Application) == System.Windows.Forms.DialogResult.OK)
        {
          dialog.Save();
        }
      }
    }
  }
}
