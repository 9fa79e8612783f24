/*
 * Contract through which the commands and editors reach the running application: its profile set,
 * its scheduler, the selected group and profiles, and the profile and log actions.
 */
namespace Cyotek.CopyTools.ApplicationServices
{
  public interface ICopyToolsApplication
  {
    bool IsBusy { get; }

    ProfileScheduler ProfileScheduler { get; set; }

    ProfileSet ProfileSet { get; set; }

    ProfileGroup SelectedProfileGroup { get; set; }

    SelectedProfileCollection SelectedProfiles { get; set; }

    Profile CreateProfile();

    Profile DuplicateProfile(Profile profile);

    bool EditProfile(Profile profile);

    void PreviewProfile(Profile profile);

    void ViewLog();

    void ViewLog(string fileName);
  }
}
