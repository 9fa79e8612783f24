// Stand-in for the maker's console program base: a small working replacement.
using System;
using System.Collections.Generic;
using System.IO;
using Cyotek;

namespace Cyotek.CLI
{
  public abstract class ConsoleRunner
  {
    #region Fields

    private readonly CommandLineTokenizer _commandLine;

    #endregion

    #region Constructors

    protected ConsoleRunner(IEnumerable<string> commandLine)
    {
      _commandLine = new CommandLineTokenizer(commandLine);
    }

    #endregion

    #region Properties

    protected CommandLineTokenizer CommandLine => _commandLine;

    #endregion

    #region Methods

    /// <summary>
    /// Shows the help and returns 1 for no arguments or -?/--help; otherwise returns what Main
    /// returns, or 1000 after printing an unexpected exception. OnExit always runs.
    /// </summary>
    public int Run()
    {
      int result;

      try
      {
        if (_commandLine.Tokens.Count == 0 || _commandLine.GetBoolean("?") || _commandLine.GetBoolean("help"))
        {
          this.ShowHelp();
          result = 1;
        }
        else
        {
          result = this.Main();
        }
      }
      catch (Exception ex)
      {
        this.WriteLine(ex.ToString(), ConsoleColor.Red);
        result = 1000;
      }
      finally
      {
        this.OnExit();
      }

      return result;
    }

    protected void BeginAction(string text)
    {
      this.Write(text);
      this.Write(' ');
    }

    protected void EndAction(ActionResult result)
    {
      this.WriteLine(result.ToString().ToUpperInvariant(), ConsoleColor.Green);
    }

    protected virtual string GetHelpResourceName()
    {
      return null;
    }

    protected abstract int Main();

    protected virtual void OnExit()
    {
    }

    protected void Write(string text)
    {
      Console.Write(text);
    }

    protected void Write(char value)
    {
      Console.Write(value);
    }

    protected void Write(string text, ConsoleColor color)
    {
      ConsoleColor previous;

      previous = Console.ForegroundColor;
      Console.ForegroundColor = color;
      Console.Write(text);
      Console.ForegroundColor = previous;
    }

    protected void WriteLine()
    {
      Console.WriteLine();
    }

    protected void WriteLine(string text)
    {
      Console.WriteLine(text);
    }

    protected void WriteLine(string text, ConsoleColor color)
    {
      this.Write(text, color);
      Console.WriteLine();
    }

    private void ShowHelp()
    {
      string name;

      name = this.GetHelpResourceName();

      if (name != null)
      {
        using (Stream stream = this.GetType().Assembly.GetManifestResourceStream(name))
        {
          if (stream != null)
          {
            using (StreamReader reader = new StreamReader(stream))
            {
              this.WriteLine(reader.ReadToEnd());
            }
          }
        }
      }
    }

    #endregion
  }
}
