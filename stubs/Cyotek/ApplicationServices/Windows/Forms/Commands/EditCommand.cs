// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public abstract class EditCommand : Command
  {
  }
}
