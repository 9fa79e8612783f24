// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Windows.Forms
{
  /// <summary>
  /// An extra page of the options dialog, saved when the dialog is accepted.
  /// </summary>
  public interface ISettingsEditor
  {
    void SaveSettings();
  }
}
