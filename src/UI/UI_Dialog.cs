/*
 * Base form for the dialogs, stacking fields one per row from the top. Subclasses call addField
 * for each row and then addButtons last, because addButtons places the buttons below the current
 * row position and sizes the form to fit. The OK button runs the overridable accept, and the
 * dialog closes with OK only when accept returns true; the cancel button closes through its
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 对话框基类：一行一个字段，底部为确定/取消按钮
    /// </summary>
    public abstract class UI_Dialog : Form
    {
        /// <summary>
        /// Y position of the next row; each addField moves it down by the field height plus 8
        /// pixels.
        /// </summary>
        int m_Top = 10;

        protected UI_Dialog(string Caption, int Width)
        {
            Text = Caption;
            ClientSize = new Size(Width, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// 增加一行字段；Label为null时字段占满整行
        /// </summary>
        protected void addField(string Label, Control Field, int Height)
        {
            int Left = 10;
            if (Label != null)
            {
                Label Caption = new Label();
                Caption.Text = Label;
                // The label column is 70 wide at x 10, so a labelled field starts at 85; without a
                // label the field starts at 10.
                Caption.SetBounds(10, m_Top + 3, 70, 20);
                Controls.Add(Caption);
                Left = 85;
            }
            TextBox Box = Field as TextBox;
            // Text boxes taller than 30 pixels become multi-line, e.g. a 70-high description box,
            // while 22-high ones stay single-line.
            if (Box != null && Height > 30)
            {
                Box.Multiline = true;
                Box.AcceptsReturn = true;
                Box.ScrollBars = ScrollBars.Vertical;
            }
            // The field fills the row, leaving 10 on the right: in a 380-wide dialog a labelled
            // field is 380 - 85 - 10 = 285 wide.
            Field.SetBounds(Left, m_Top, ClientSize.Width - Left - 10, Height);
            Controls.Add(Field);
            m_Top += Height + 8;
        }

        /// <summary>
        /// 增加底部按钮；OkText为null时只有关闭按钮
        /// </summary>
        protected void addButtons(string OkText, string CancelText)
        {
            Button Cancel = new Button();
            Cancel.Text = CancelText;
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.SetBounds(ClientSize.Width - 90, m_Top + 4, 80, 26);
            Controls.Add(Cancel);
            CancelButton = Cancel;
            if (OkText != null)
            {
                Button Ok = new Button();
                Ok.Text = OkText;
                Ok.SetBounds(ClientSize.Width - 180, m_Top + 4, 80, 26);
                Ok.Click += new EventHandler(Ok_Click);
                Controls.Add(Ok);
                AcceptButton = Ok;
            }
            // The form height grows to hold the button row below the last field.
            ClientSize = new Size(ClientSize.Width, m_Top + 40);
        }

        /// <summary>
        /// 确定时调用；返回false时对话框不关闭
        /// </summary>
        protected virtual bool accept()
        {
            return true;
        }

        /// <summary>
        /// 必填的字段为空时提示，并返回false
        /// </summary>
        protected bool required(TextBox Field, string Name)
        {
            if (Field.Text.Trim().Length == 0)
            {
                MessageBox.Show(Name + "不能为空", Text);
                Field.Focus();
                return false;
            }
            return true;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            if (accept())
            {
                // Records OK for the ShowDialog caller before closing.
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
