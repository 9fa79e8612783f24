/*
 * Base for the client's commands. It resolves the application from the service manager on every
 * access and exposes the first selected profile, or null.
 */
using System.Linq;
using Cyotek.ApplicationServices;
using Cyotek.CopyTools.ApplicationServices;

namespace Cyotek.CopyTools.Commands
{
  public abstract class CopyToolsCommand : Command
  {
    #region Properties

    protected ICopyToolsApplication Application => (ICopyToolsApplication)ServiceManager.Current.Application;

    protected Profile SelectedProfile => this.Application.SelectedProfiles?.FirstOrDefault();

    #endregion
  }
}
