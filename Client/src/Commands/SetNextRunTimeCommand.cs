/*
 * Asks for a date and time, down to the minute, and sets that value as the next run of every
 * selected profile.
 */
using System.Linq;
using System;
using System.Windows.Forms;

namespace Cyotek.CopyTools.Commands
{
  public class SetNextRunTimeCommand : CopyToolsCommand
  {
    public override bool Enabled => SelectedProfile != null;

    public override string Text => "Set Ne&xt Run Time...";

    protected override void ExecuteCore()
    {
      // The picker starts at the first selected profile's next run, or at the current time when
      // that profile has none.
      DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = SelectedProfile.NextRun ?? DateTime.Now };

      if (ValueDialog.Ask("Next Run Time", picker))
      {
        foreach (Profile profile in Application.SelectedProfiles.ToArray())
        {
          profile.NextRun = picker.Value;
        }
      }
    }
  }
}
