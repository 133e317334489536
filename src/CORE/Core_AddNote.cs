/*
 * Adds a note to one task: the constructor captions a UI_EditNote with the task title, initialises
 * it with a fresh INFO_Note and hooks its edit-OK event, Run shows and then disposes it, and on OK
 * the content is saved under the task's Id through LG_Note.AddNote. Unlike the other add modules
 * it raises no event afterwards.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加笔记核心模块
    /// </summary>
    public class Core_AddNote
    {
        INFO_Task m_Task;               // 笔记所属任务
        UI_EditNote AddNoteFrm;         // 笔记窗口

        public Core_AddNote(INFO_Task Task)
        {
            m_Task = Task;
            AddNoteFrm = new UI_EditNote();
            AddNoteFrm.Text = "添加笔记:" + Task.Title;
            AddNoteFrm.Init(new INFO_Note());
            AddNoteFrm.EventEditOk += new UI_EditNote.OnEditOk(AddNoteFrm_EventEditOk);
        }

        /// <summary>
        /// 运行添加笔记窗口
        /// </summary>
        public void Run()
        {
            AddNoteFrm.ShowDialog();
            AddNoteFrm.Dispose();
        }

        private void AddNoteFrm_EventEditOk(int NoteId, string Content)
        {
            LG_Note NoteLogic = new LG_Note();
            NoteLogic.AddNote(m_Task.Id, Content);
        }
    }
}
