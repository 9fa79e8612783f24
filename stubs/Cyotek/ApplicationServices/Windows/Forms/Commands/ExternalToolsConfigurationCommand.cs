// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  /// <summary>
  /// Edits the external tools, one a line: title|command|arguments.
  /// </summary>
  public class ExternalToolsConfigurationCommand : Command
  {
    public override string Text => "&External Tools...";

    protected override void ExecuteCore()
    {
      TextBox textBox;

      textBox = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, WordWrap = false, Text = ServiceManager.Current.Settings.ExternalTools };

      using (Form form = new Form { Text = this.Text.Replace("&", string.Empty).TrimEnd('.'), StartPosition = FormStartPosition.CenterParent })
      {
        form.Controls.Add(textBox);
        form.Controls.Add(new Label { Text = "One tool a line: title|command|arguments", Dock = DockStyle.Top });
        form.Controls.Add(new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom });

        if (form.ShowDialog(ServiceManager.Current.Application) == DialogResult.OK)
        {
          ServiceManager.Current.Settings.ExternalTools = textBox.Text;
        }
      }
    }
  }
}
