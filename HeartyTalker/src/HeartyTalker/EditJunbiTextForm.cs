/*
 * Edits a block of text in a dialog: the OK button copies the edited text into JunbiText and sets
 * an OK result, and the cancel button sets a Cancel result.
 */
using System;
using System.Windows.Forms;

namespace HeartyTalker
{
    public partial class EditJunbiTextForm : Form
    {
        /// <summary>
        /// Stays null unless OK is clicked.
        /// </summary>
        public string JunbiText;
        public EditJunbiTextForm(string txt)
        {
            InitializeComponent();
            ED_Text.Text = txt;
            // Sizes the form to the cancel button's bottom plus 60 pixels; at designer scale that
            // is 410 + 88 + 60 = 558.
            this.Height= this.BT_Cancel.Top + this.BT_Cancel.Height + 60;
        }
        private void BT_OK_Click(object sender, EventArgs e)
        {
            JunbiText = ED_Text.Text;
            DialogResult = DialogResult.OK;
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
