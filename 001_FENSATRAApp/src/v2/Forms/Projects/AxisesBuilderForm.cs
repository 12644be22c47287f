using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NY.Common.Delegates;

namespace FENSATRA.App.v2.Forms.Projects
{
    /// <summary>
    /// 轴线生成（非模态）：由数字轴和字母轴的起止生成每个交点一行的轴线（如“1-A轴”），
    /// 每次生成交给 buildAction，关闭时调用 closedAction
    /// </summary>
    public partial class AxisesBuilderForm : Form
    {
        /// <summary>
        /// 字母轴按制图标准不用 I、O、Z
        /// </summary>
        private const string AxisLetters = "ABCDEFGHJKLMNPQRSTUVWXY";

        private XAction<Form, string> _buildAction;
        private XAction _closedAction;

        public AxisesBuilderForm(XAction<Form, string> buildAction, XAction closedAction)
        {
            _buildAction = buildAction;
            _closedAction = closedAction;

            InitializeComponent();

            // Combo index equals position in AxisLetters; BuildButton_Click maps SelectedIndex
            // straight back through it.
            foreach (char letter in AxisLetters)
            {
                LetterStartComboBox.Items.Add(letter.ToString());
                LetterEndComboBox.Items.Add(letter.ToString());
            }
            // Starting at index 0 keeps SelectedIndex off -1, which would make AxisLetters[letter]
            // throw.
            LetterStartComboBox.SelectedIndex = 0;
            LetterEndComboBox.SelectedIndex = 0;
        }

        private void BuildButton_Click(object sender, EventArgs e)
        {
            // Min and Max let either end be picked first. Numbers 3 to 1 with letters C to A give
            // the same 9 lines as 1 to 3 with A to C.
            int numberStart = (int)Math.Min(NumberStartUpDown.Value, NumberEndUpDown.Value);
            int numberEnd = (int)Math.Max(NumberStartUpDown.Value, NumberEndUpDown.Value);
            int letterStart = Math.Min(LetterStartComboBox.SelectedIndex, LetterEndComboBox.SelectedIndex);
            int letterEnd = Math.Max(LetterStartComboBox.SelectedIndex, LetterEndComboBox.SelectedIndex);

            var lines = new List<string>();
            // Numbers are the outer loop: 1 to 2 with A to B gives 1-A轴, 1-B轴, 2-A轴, 2-B轴.
            for (int number = numberStart; number <= numberEnd; number++)
            {
                for (int letter = letterStart; letter <= letterEnd; letter++)
                {
                    lines.Add($"{number}-{AxisLetters[letter]}轴");
                }
            }
            // The form stays open, so each click hands another batch to the same callback.
            _buildAction?.Invoke(this, string.Join(Environment.NewLine, lines));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AxisesBuilderForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, including the title-bar button, not only CloseButton.
            _closedAction?.Invoke();
        }
    }
}
