/*
 * Reuses the source-files view, pointed at the first selected profile's destination location.
 */
namespace Cyotek.CopyTools.Commands
{
  public class ViewDestinationFiles : ViewSourceFilesCommand
  {
    public override string Text => "View D&estination Files";

    protected override ProfileLocation Location => SelectedProfile?.Destination;
  }
}
