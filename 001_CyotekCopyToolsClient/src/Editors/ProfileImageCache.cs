using System.Drawing;

namespace Cyotek.CopyTools.Editors
{
  public static class ProfileImageCache
  {
    public static Size GetMaximumSize(ImageSize size)
    {
      return size == ImageSize.Small ? new Size(16, 16) : new Size(32, 32);
    }
  }
}
