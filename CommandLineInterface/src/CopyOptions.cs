/*
 * Defines the options the copy console reads from its command line: a profile name, an output
 * format, preview and summary switches, and a path to a profile set file. Each property is tagged
 * with a CommandLineArgument attribute, and the tokenizer is handed to the base class.
 */
namespace Cyotek.CopyTools.CommandLineInterface
{
  internal sealed class CopyOptions : CommandLineOptions
  {
    #region Fields

    private string _profileName;

    private OutputFormat _outputFormat;

    private bool _preview;

    private bool _summary;

    private string _profileSetPath;

    #endregion

    #region Constructors

    public CopyOptions(CommandLineTokenizer tokenizer)
              : base(tokenizer)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// The profile name is given an index instead of a name and short name, unlike every other
    /// option here.
    /// </summary>
    [CommandLineArgument(Index = 1)]
    public string ProfileName
    {
      get { return _profileName; }
      set { _profileName = value; }
    }

    [CommandLineArgument(Name = "format", ShortName = "f")]
    public OutputFormat Format
    {
      get { return _outputFormat; }
      set { _outputFormat = value; }
    }

    [CommandLineArgument(Name = "preview", ShortName = "p")]
    public bool Preview
    {
      get { return _preview; }
      set { _preview = value; }
    }

    [CommandLineArgument(Name = "summary", ShortName = "s")]
    public bool Summary
    {
      get { return _summary; }
      set { _summary = value; }
    }

    /// <summary>
    /// The console substitutes the default profile set file name when this is null or empty.
    /// </summary>
    [CommandLineArgument(Name = "profileset", ShortName = "ps")]
    public string ProfileSetPath
    {
      get { return _profileSetPath; }
      set { _profileSetPath = value; }
    }

    #endregion
  }
}
