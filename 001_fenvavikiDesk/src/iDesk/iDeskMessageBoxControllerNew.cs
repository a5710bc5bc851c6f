/*
 * Builds a small fixed-size dialog in code for each message, shows it modally over the owner and
 * returns the button the user pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace fenvavik.iDesk
{
    /// <summary>
    /// Kinds of message the iDesk message box shows.
    /// </summary>
    public enum MessageType
    {
        Status
    }

    /// <summary>
    /// Shows the iDesk messages as a modal box with two buttons.
    /// </summary>
    public class iDeskMessageBoxControllerNew
    {
        /// <summary>
        /// Returns OK when the user accepts and Cancel otherwise.
        /// </summary>
        public DialogResult ShowMessage(IWin32Window owner, string text, MessageType type, string accept, string cancel)
        {
            // The using block disposes the form and its child controls after ShowDialog, since a
            // modal form is only hidden when it closes.
            using (Form box = new Form())
            {
                Label message = new Label();
                Button btnAccept = new Button();
                Button btnCancel = new Button();
                message.Name = "message";
                message.Text = text;
                message.TextAlign = ContentAlignment.MiddleCenter;
                message.SetBounds(12, 12, 336, 60);
                btnAccept.Name = "btnAccept";
                btnAccept.Text = accept;
                // Setting DialogResult on the button makes a click close the modal form with that
                // value, with no click handler needed.
                btnAccept.DialogResult = DialogResult.OK;
                btnAccept.SetBounds(92, 84, 80, 26);
                btnCancel.Name = "btnCancel";
                btnCancel.Text = cancel;
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(188, 84, 80, 26);
                // The caption is the enum member name, e.g. Status.
                box.Text = type.ToString();
                box.ClientSize = new Size(360, 122);
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterParent;
                // With no control box, Enter answers OK through AcceptButton and Escape answers
                // Cancel through CancelButton.
                box.ControlBox = false;
                box.AcceptButton = btnAccept;
                box.CancelButton = btnCancel;
                box.Controls.AddRange(new Control[] { message, btnAccept, btnCancel });
                return box.ShowDialog(owner);
            }
        }
    }
}
