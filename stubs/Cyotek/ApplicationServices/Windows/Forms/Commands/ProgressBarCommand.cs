// Stand-in, small working replacement: the maker's app framework.
namespace Cyotek.ApplicationServices.Windows.Forms.Commands
{
  public class ProgressBarCommand : Command, IProgressBarCommand
  {
    private readonly string _key;

    public ProgressBarCommand(string key)
    {
      _key = key;
    }

    public override string Key => _key;

    public override string Text => string.Empty;

    public int Value { get; set; }

    protected override void ExecuteCore()
    {
    }
  }
}
