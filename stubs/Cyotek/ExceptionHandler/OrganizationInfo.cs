// Stand-in for the maker's organization details: a small working replacement.
namespace Cyotek.ExceptionHandler
{
  public static class OrganizationInfo
  {
    public const string ApplicationName = "CopyTools";

    public const string Publisher = "Cyotek";
  }
}
