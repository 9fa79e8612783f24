/*
 * Output layouts, either a list or a table; List is the default value 0.
 */
namespace Cyotek.CopyTools.CommandLineInterface
{
  public enum OutputFormat
  {
    List,
    Table
  }
}
