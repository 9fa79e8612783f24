// Stand-in, small working replacement: the maker's app framework.
using System.Windows.Forms;

namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public abstract class ListViewViewCommand : Command
  {
    #region Fields

    private readonly Cyotek.Windows.Forms.ListView _listView;

    private readonly string _text;

    private readonly View _view;

    #endregion

    #region Constructors

    protected ListViewViewCommand(Cyotek.Windows.Forms.ListView listView, View view, string text)
    {
      _listView = listView;
      _view = view;
      _text = text;
    }

    #endregion

    #region Properties

    public override bool Checked => _listView.View == _view;

    public override string Text => _text;

    #endregion

    #region Methods

    protected override void ExecuteCore()
    {
      _listView.View = _view;
    }

    #endregion
  }
}
