// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  public class CommandButton : Button
  {
    #region Fields

    private Command _command;

    #endregion

    #region Properties

    public bool ShowCommandText { get; set; } = true;

    #endregion

    #region Methods

    public void Attach(Command command)
    {
      _command = command;
      new ToolTip().SetToolTip(this, command.Text);
      System.Windows.Forms.Application.Idle += this.Application_Idle;
      this.Application_Idle(this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      System.Windows.Forms.Application.Idle -= this.Application_Idle;
      base.Dispose(disposing);
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
      _command?.Execute(CommandSource.Button);
    }

    private void Application_Idle(object sender, EventArgs e)
    {
      this.Text = this.ShowCommandText ? _command.Text : string.Empty;
      this.Image = _command.Image;
      this.Enabled = _command.Enabled;
      this.Visible = _command.Visible;
    }

    #endregion
  }
}
