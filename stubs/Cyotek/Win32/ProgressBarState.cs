// Plain stand-in for the maker's taskbar progress states.
namespace Cyotek.Win32
{
  public enum ProgressBarState
  {
    NoProgress,

    Indeterminate,

    Normal
  }
}
