/*
 * Note dialog with one content box; on OK it raises EventEditOk with the note id and text, and
 * does not require any content.
 */
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 笔记对话框：添加或编辑笔记的内容
    /// </summary>
    public class UI_EditNote : UI_Dialog
    {
        public delegate void OnEditOk(int NoteId, string Content);
        public event OnEditOk EventEditOk;

        TextBox m_Content = new TextBox();
        /// <summary>
        /// Set only by Init, so a dialog shown without Init reports 0.
        /// </summary>
        int m_NoteId;

        public UI_EditNote() : base("笔记", 420)
        {
            addField("内容:", m_Content, 160);
            addButtons("确定", "取消");
        }

        /// <summary>
        /// 以笔记的当前内容填写对话框
        /// </summary>
        public void Init(INFO_Note Note)
        {
            m_NoteId = Note.Id;
            m_Content.Text = Note.Content;
        }

        protected override bool accept()
        {
            if (EventEditOk != null)
            {
                EventEditOk(m_NoteId, m_Content.Text);
            }
            return true;
        }
    }
}
