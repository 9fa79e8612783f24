// Stand-in for the maker's translation helper: a small working replacement that does not
// translate, only marks the mnemonic.
using System;

namespace Cyotek.Windows.Forms
{
  public static class TranslationProvider
  {
    /// <summary>
    /// Marks the first occurrence of the mnemonic character, ignoring case, with an ampersand.
    /// </summary>
    public static string Translate(string text, char mnemonic)
    {
      int index;

      index = text.IndexOf(mnemonic.ToString(), StringComparison.OrdinalIgnoreCase);

      return index < 0 ? text : text.Insert(index, "&");
    }
  }
}
