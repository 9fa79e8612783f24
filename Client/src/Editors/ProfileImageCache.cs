using System.Drawing;

namespace Cyotek.CopyTools.Editors
{
  // UseShellIcons has no effect: there are no shell icons here, so the images stay the plain ones.
  public static class ProfileImageCache
  {
    public static Size GetMaximumSize(ImageSize size)
    {
      return size == ImageSize.Small ? new Size(16, 16) : new Size(32, 32);
    }
  }
}
