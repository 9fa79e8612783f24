using System.Linq;
using Cyotek.ApplicationServices;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Commands
{
  /// <summary>
  /// The base of the program's own commands, which act on the main window's profiles.
  /// </summary>
  public abstract class CopyToolsCommand : Command
  {
    #region Properties

    protected ICopyToolsApplication Application => (ICopyToolsApplication)ServiceManager.Current.Application;

    protected Profile SelectedProfile => this.Application.SelectedProfiles?.FirstOrDefault();

    #endregion
  }
}
