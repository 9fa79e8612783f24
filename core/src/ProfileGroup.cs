namespace Cyotek.CopyTools
{
  public class ProfileGroup
  {
    #region Properties

    public string Name { get; set; }

    #endregion

    #region Methods

    public override string ToString()
    {
      return this.Name;
    }

    #endregion
  }
}
