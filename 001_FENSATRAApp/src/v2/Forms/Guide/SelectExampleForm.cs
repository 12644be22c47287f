/*
 * Lets the user pick one entry from a dictionary of key/label pairs and exposes the pick as
 * SelectedId. The constructor fills the drop-down and preselects the first entry; the submit
 * button and the Enter handler both go through Ok, which sets the dialog result only when
 * something is selected.
 */
using System;
using System.Collections.Generic;
using NY.Common.Models;
using NY.Common.WinForm.Dialogs;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms.Guide {
  public partial class SelectExampleForm : DialogBase {
    public string SelectedId { get; private set; }

    public SelectExampleForm(Dictionary<string, string> data) {
      InitializeComponent();
      DataComboBox.Items.Clear();
      foreach (var item in data) {
        DataComboBox.Items.Add(new ComboBoxItem<string>(item.Key, item.Value));
      }
      if (DataComboBox.Items.Count > 0) {
        DataComboBox.SelectedIndex = 0;
      }
    }

    private void Ok() {

      // With an empty dictionary nothing is preselected, so this branch shows a prompt and the
      // dialog stays open.
      if (DataComboBox.SelectedItem == null) {
        MessageBox.Show(this, "请选择！");
      } else {
        SelectedId = ((ComboBoxItem<string>)DataComboBox.SelectedItem).Tag;
        this.DialogResult = DialogResult.OK;
      }
    }

    private void SubmitButton_Click(object sender, EventArgs e) {
      Ok();
    }

    protected override void EnterHandler() {
      Ok();
    }
  }
}
