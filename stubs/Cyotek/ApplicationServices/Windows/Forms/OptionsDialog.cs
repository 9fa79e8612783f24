// Stand-in, small working replacement: the maker's app framework.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyotek.Windows.Forms.IndirectUi;

namespace Cyotek.ApplicationServices.Windows.Forms
{
  /// <summary>
  /// A tab for each settings page and each extra editor. Save writes each setting to the settings
  /// property of its name, or runs its save action, and saves each editor.
  /// </summary>
  public class OptionsDialog : Form
  {
    #region Fields

    private readonly List<ISettingsEditor> _editors = new List<ISettingsEditor>();

    private readonly TabControl _tabControl = new TabControl { Dock = DockStyle.Fill };

    private readonly Dictionary<UiSetting, Func<object>> _values = new Dictionary<UiSetting, Func<object>>();

    #endregion

    #region Constructors

    public OptionsDialog(IEnumerable<UiSettingGroupPage> pages, OptionCategoryCollection categories)
    {
      this.InitializeComponent();

      foreach (UiSettingGroupPage page in pages)
      {
        FlowLayoutPanel panel;

        panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        this.AddTab(page.Title).Controls.Add(panel);

        foreach (UiSettingGroup group in page.Groups)
        {
          panel.Controls.Add(new Label { Text = group.Title, Font = new Font(this.Font, FontStyle.Bold), AutoSize = true, Margin = new Padding(3, 9, 3, 3) });

          if (group.Description != group.Title)
          {
            panel.Controls.Add(new Label { Text = group.Description, AutoSize = true });
          }

          foreach (UiSetting setting in group.Settings)
          {
            panel.Controls.Add(this.CreateEditor(setting));
          }
        }
      }

      foreach (Tuple<Type, string, string> category in categories)
      {
        Control editor;

        editor = (Control)Activator.CreateInstance(category.Item1);
        editor.Dock = DockStyle.Fill;
        _editors.Add((ISettingsEditor)editor);
        this.AddTab(category.Item2).Controls.Add(editor);
      }
    }

    #endregion

    #region Methods

    public void Save()
    {
      foreach (KeyValuePair<UiSetting, Func<object>> pair in _values)
      {
        pair.Key.UntypedValue = pair.Value();

        if (pair.Key.SaveSettingAction != null)
        {
          pair.Key.SaveSettingAction(pair.Key);
        }
        else
        {
          ServiceManager.Current.Settings.GetType().GetProperty(pair.Key.Name).SetValue(ServiceManager.Current.Settings, pair.Key.UntypedValue);
        }
      }

      _editors.ForEach(editor => editor.SaveSettings());
    }

    private TabPage AddTab(string text)
    {
      TabPage page;

      page = new TabPage(text);
      _tabControl.TabPages.Add(page);

      return page;
    }

    /// <summary>
    /// A check box, a number box within the bounds, a drop-down of the enum's values, a colour
    /// or font button, or a text box with a browse button.
    /// </summary>
    private Control CreateEditor(UiSetting setting)
    {
      FlowLayoutPanel row;
      Control editor;
      Func<object> value;

      row = new FlowLayoutPanel { AutoSize = true, Margin = new Padding(3, setting.BreakBefore ? 12 : 0, 3, 0) };
      row.Controls.Add(new Label { Text = setting.Text, AutoSize = true });

      switch (setting.UntypedValue)
      {
        case bool flag:
          CheckBox checkBox = new CheckBox { Text = setting.Text, Checked = flag, AutoSize = true };
          row.Controls.Clear();
          editor = checkBox;
          value = () => checkBox.Checked;
          break;

        case int number:
          IntegerUiSetting bounds = (IntegerUiSetting)setting;
          NumericUpDown numericUpDown = new NumericUpDown { Minimum = bounds.Minimum, Maximum = bounds.Maximum };
          numericUpDown.Value = Math.Max(bounds.Minimum, Math.Min(bounds.Maximum, number));
          editor = numericUpDown;
          value = () => (int)Math.Max(bounds.Minimum, Math.Min(bounds.Maximum, decimal.TryParse(numericUpDown.Text, out decimal typed) ? typed : numericUpDown.Value));
          break;

        case Enum choice:
          ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
          comboBox.Items.AddRange(Enum.GetValues(choice.GetType()).Cast<object>().ToArray());
          comboBox.SelectedItem = choice;
          editor = comboBox;
          value = () => comboBox.SelectedItem;
          break;

        case Color _:
        case Font _:
          Button button = new Button { Tag = setting.UntypedValue, Text = (setting.UntypedValue as Font)?.Name, BackColor = setting.UntypedValue as Color? ?? SystemColors.Control, AutoSize = true };
          button.Click += (sender, e) => ChooseValue(button);
          editor = button;
          value = () => button.Tag;
          break;

        default:
          TextBox textBox = new TextBox { Text = (string)setting.UntypedValue, Width = 250 };
          Button browse = new Button { Text = "...", Width = 30 };
          browse.Click += (sender, e) => Browse(textBox, setting is FolderNameUiSetting);
          row.Controls.Add(textBox);
          editor = browse;
          value = () => textBox.Text;
          break;
      }

      row.Controls.Add(editor);
      _values[setting] = value;

      return row;
    }

    private static void Browse(TextBox textBox, bool folder)
    {
      using (CommonDialog dialog = folder ? (CommonDialog)new FolderBrowserDialog { SelectedPath = textBox.Text } : new OpenFileDialog { FileName = textBox.Text })
      {
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          textBox.Text = (dialog as FolderBrowserDialog)?.SelectedPath ?? ((OpenFileDialog)dialog).FileName;
        }
      }
    }

    private static void ChooseValue(Button button)
    {
      using (ColorDialog colorDialog = new ColorDialog())
      using (FontDialog fontDialog = new FontDialog())
      {
        if (button.Tag is Color color)
        {
          colorDialog.Color = color;

          if (colorDialog.ShowDialog() == DialogResult.OK)
          {
            button.Tag = button.BackColor = colorDialog.Color;
          }
        }
        else
        {
          fontDialog.Font = (Font)button.Tag;

          if (fontDialog.ShowDialog() == DialogResult.OK)
          {
            button.Tag = fontDialog.Font;
            button.Text = fontDialog.Font.Name;
          }
        }
      }
    }

    private void InitializeComponent()
    {
      FlowLayoutPanel buttons;
      Button okButton;
      Button cancelButton;

      okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
      cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
      buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
      buttons.Controls.Add(cancelButton);
      buttons.Controls.Add(okButton);
      this.Controls.Add(_tabControl);
      this.Controls.Add(buttons);
      this.AcceptButton = okButton;
      this.CancelButton = cancelButton;
      this.ClientSize = new Size(520, 440);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Options";
    }

    #endregion
  }
}
