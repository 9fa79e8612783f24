// Stand-in for the maker's command-line tokenizer: a small working replacement that keeps the
// arguments in order; CommandLineOptions gives them meaning.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyotek
{
  public class CommandLineTokenizer : IValueReader
  {
    #region Fields

    private readonly List<string> _tokens;

    #endregion

    #region Constructors

    public CommandLineTokenizer(IEnumerable<string> arguments)
    {
      _tokens = new List<string>(arguments ?? Enumerable.Empty<string>());
    }

    #endregion

    #region Properties

    public IList<string> Tokens => _tokens;

    #endregion

    #region Methods

    /// <summary>
    /// Gives the switch name of a token written as -name or --name, otherwise null.
    /// </summary>
    public static string GetSwitchName(string token)
    {
      return token.Length > 1 && token[0] == '-' ? token.TrimStart('-') : null;
    }

    public bool GetBoolean(string name)
    {
      return _tokens.Any(token => string.Equals(GetSwitchName(token), name, StringComparison.OrdinalIgnoreCase));
    }

    #endregion
  }
}
