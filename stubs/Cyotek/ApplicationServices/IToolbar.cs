// Stand-in, small working replacement: the maker's app framework.
using System.Drawing;

namespace Cyotek.ApplicationServices
{
  /// <summary>
  /// A tool bar or status bar. Labels are named toolStripStatusLabel1, 2 and so on in the order
  /// they are made.
  /// </summary>
  public interface IToolbar
  {
    IToolbarButtonCollection Buttons { get; }

    void AddButton(Command command);

    void AddLabel(string text, string toolTipText, Image image);

    void AddProgressBar(IProgressBarCommand command, int width);

    void AddSeparator();

    void InsertLabel(int index, string text, string toolTipText);
  }
}
