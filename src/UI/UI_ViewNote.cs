/*
 * Browser for one task's notes. InitView lists each note by its creation time and first line, then
 * selects the first entry. Changing the selection fills the content pane through getSelected. The
 * two action buttons pass the selected note to EventEditNote or EventSwitchToKArticle. m_NoteList
 * must stay in the same order as the list box items, because getSelected maps the list index
 * straight to a note.
 */
using System;
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 任务笔记浏览窗口
    /// </summary>
    public class UI_ViewNote : UI_Dialog
    {
        public delegate void OnEditNote(INFO_Note Note);
        public event OnEditNote EventEditNote;
        public delegate void OnSwicthToKArticle(INFO_Note Note);
        public event OnSwicthToKArticle EventSwitchToKArticle;

        Label m_Task = new Label();
        ListBox m_Notes = new ListBox();
        TextBox m_Content = new TextBox();
        INFO_NoteList m_NoteList;

        public UI_ViewNote() : base("浏览笔记", 460)
        {
            addField("任务:", m_Task, 22);
            addField(null, m_Notes, 110);
            m_Content.ReadOnly = true;
            addField(null, m_Content, 160);
            Panel Actions = new Panel();
            // The buttons are 100 pixels wide, placed at 0 and 110, which leaves a 10-pixel gap.
            addAction(Actions, "编辑笔记", 0, new EventHandler(Edit_Click));
            addAction(Actions, "转为知识文章", 110, new EventHandler(Switch_Click));
            addField(null, Actions, 26);
            addButtons(null, "关闭");
            m_Notes.SelectedIndexChanged += new EventHandler(Notes_SelectedIndexChanged);
        }

        private void addAction(Panel Actions, string Text, int Left, EventHandler Click)
        {
            Button Action = new Button();
            Action.Text = Text;
            Action.SetBounds(Left, 0, 100, 26);
            Action.Click += Click;
            Actions.Controls.Add(Action);
        }

        /// <summary>
        /// 显示任务的笔记
        /// </summary>
        public void InitView(INFO_Task Task, INFO_NoteList NoteList)
        {
            m_Task.Text = Task.Title;
            m_NoteList = NoteList;
            m_Notes.Items.Clear();
            for (int i = 0; i < NoteList.size(); i++)
            {
                INFO_Note Note = (INFO_Note)NoteList.getInfo(i);
                // Only the first line is listed. Removing "\r" first handles both "\r\n" and "\n"
                // endings, so "a\r\nb" becomes "a". Split always returns at least one element, so
                // an empty note gives "".
                string Content = Note.Content.Replace("\r", "").Split('\n')[0];
                m_Notes.Items.Add(Note.CreateTime.ToString() + "  " + Content);
            }
            // The content pane is cleared for an empty list, where no selection event will fill
            // it.
            m_Content.Text = "";
            if (NoteList.size() > 0)
            {
                // After Items.Clear the index is -1, so setting 0 changes the selection and raises
                // SelectedIndexChanged, which fills the content pane.
                m_Notes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 重新显示任务的笔记，保留选中的笔记
        /// </summary>
        public void RefreshView(INFO_Task Task, INFO_NoteList NoteList)
        {
            // The selection is read before InitView, because InitView resets it to the first note.
            int Selected = m_Notes.SelectedIndex;
            InitView(Task, NoteList);
            // The old position is restored only if it still exists. For example, index 3 in a list
            // that now has 2 notes stays at 0.
            if (Selected >= 0 && Selected < NoteList.size())
            {
                m_Notes.SelectedIndex = Selected;
            }
        }

        private INFO_Note getSelected()
        {
            if (m_Notes.SelectedIndex < 0)
            {
                return null;
            }
            return (INFO_Note)m_NoteList.getInfo(m_Notes.SelectedIndex);
        }

        private void Notes_SelectedIndexChanged(object sender, EventArgs e)
        {
            INFO_Note Note = getSelected();
            // The pane shows Note.ToString() rather than Content alone.
            m_Content.Text = Note == null ? "" : Note.ToString();
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            // Nothing happens when no note is selected or no handler is attached. Switch_Click
            // follows the same rule.
            INFO_Note Note = getSelected();
            if (Note != null && EventEditNote != null)
            {
                EventEditNote(Note);
            }
        }

        private void Switch_Click(object sender, EventArgs e)
        {
            INFO_Note Note = getSelected();
            if (Note != null && EventSwitchToKArticle != null)
            {
                EventSwitchToKArticle(Note);
            }
        }
    }
}
