/*
 * Shows the notes belonging to one task and handles the two actions offered from that view. The
 * note list is loaded in the constructor, so Run only shows the dialog. Editing a note opens a
 * nested edit dialog; on success, the change is saved and the list is reloaded into the still-open
 * view. Converting a note opens Core_NoteSwitchKArticle, and its success event is passed up
 * through EventNoteSwitchKArticleOk so Core_Main can refresh the knowledge view.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 浏览任务的笔记核心模块
    /// </summary>
    public class Core_ViewNotes
    {
        // 笔记转为知识文章成功后事件
        public delegate void OnNoteSwitchKArticleOk();
        /// <summary>
        /// Exists only to relay the nested module's success to whoever opened this module.
        /// </summary>
        public event OnNoteSwitchKArticleOk EventNoteSwitchKArticleOk;

        UI_ViewNote NoteFrm;                                // 笔记浏览窗口
        UI_EditNote EditNoteFrm;                            // 笔记编辑窗口
        /// <summary>
        /// Kept so the note list can be reloaded for the same task after an edit.
        /// </summary>
        INFO_Task m_Task;                                   // 笔记所属任务
        Core_NoteSwitchKArticle CoreNoteSwitchKArticle;     // 笔记转为知识文章核心模块

        public Core_ViewNotes(INFO_Task Task)
        {
            m_Task = Task;
            LG_Note NoteLogic = new LG_Note();
            // Notes are read once here; after that, the view is updated only by
            // EditNoteFrm_EventEditOk.
            INFO_NoteList NoteList=NoteLogic.ListNoteByTaskId(Task.Id);
            NoteFrm = new UI_ViewNote();
            NoteFrm.InitView(m_Task, NoteList);

            NoteFrm.EventEditNote += new UI_ViewNote.OnEditNote(NoteFrm_EventEditNote);
            NoteFrm.EventSwitchToKArticle += new UI_ViewNote.OnSwicthToKArticle(NoteFrm_EventSwitchToKArticle);
        }

        /// <summary>
        /// 运行笔记浏览窗口
        /// </summary>
        public void Run()
        {
            // Nested dialogs opened from the view run while this ShowDialog call is still blocked.
            NoteFrm.ShowDialog();
            NoteFrm.Dispose();
        }
        // 编辑笔记
        private void NoteFrm_EventEditNote(INFO_Note Note)
        {
            EditNoteFrm = new UI_EditNote();
            EditNoteFrm.EventEditOk += new UI_EditNote.OnEditOk(EditNoteFrm_EventEditOk);
            // The event is subscribed before Init and ShowDialog so a save made in the dialog is
            // not missed.
            EditNoteFrm.Init(Note);
            EditNoteFrm.ShowDialog();
            EditNoteFrm.Dispose();
        }
        // 编辑笔记完成后事件
        private void EditNoteFrm_EventEditOk(int NoteId, string Content)
        {
            LG_Note NoteLogic = new LG_Note();
            // Saves first, then reloads the whole list for the task, so the view shows the stored
            // content and not only the edited text.
            NoteLogic.EditNote(NoteId, Content);
            INFO_NoteList NoteList = NoteLogic.ListNoteByTaskId(m_Task.Id);
            NoteFrm.RefreshView(m_Task, NoteList);
        }
        // 笔记转化为知识文章
        private void NoteFrm_EventSwitchToKArticle(INFO_Note Note)
        {
            // A new module is created for each conversion; the field keeps only the latest one.
            CoreNoteSwitchKArticle = new Core_NoteSwitchKArticle(Note);
             CoreNoteSwitchKArticle.EventNoteSwitchKArticleOk+=new Core_NoteSwitchKArticle.OnNoteSwitchKArticleOk(CoreNoteSwitchKArticle_EventNoteSwitchKArticleOk);
            CoreNoteSwitchKArticle.run();
        }
        // 转换成功后事件
        void CoreNoteSwitchKArticle_EventNoteSwitchKArticleOk()
        {
            // Forwarded only when someone has subscribed; Core_Main does so in
            // MainFrm_EventViewNotes.
            if (EventNoteSwitchKArticleOk != null)
            {
                EventNoteSwitchKArticleOk();
            }
        }
    }
}
