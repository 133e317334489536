/*
 * Acts as the application controller: it builds the main window, subscribes to every request the
 * window raises, and answers each one. Some requests are handled directly through the LG_ logic
 * classes, and others open a dialog module that reports success back through an event. Task lists
 * are read through m_TaskSeeker and knowledge catalogs through m_KnowledgeSeeker; Init creates
 * both before the window runs. Statistics are cached in static fields and reloaded only after
 * invalidStatistic clears them. After a change is saved, most handlers call RefreshView or
 * RefreashKnowledgeView so the window shows the new data.
 */
using PersonalTasks.COMMON;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.INFO;
using PersonalTasks.LOGIC;
using PersonalTasks.UI;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 主控制类
    /// </summary>
    public class Core_Main
    {
        #region 成员变量

        /// <summary>
        /// Filter passed on every task-list fetch; created in Init and replaced whole when the task
        /// adapter dialog reports a new seeker.
        /// </summary>
        TaskSeeker m_TaskSeeker;                            // 任务搜索
        /// <summary>
        /// Filter passed on every knowledge-catalog fetch; created once in Init and never replaced.
        /// </summary>
        KnowledgeCatalogSeeker m_KnowledgeSeeker;           // 知识目录搜索
        UI_Main MainFrm;                                    // 主窗口
        /// <summary>
        /// Holds the confirmation dialog only while MainFrm_EventCancelTask is showing it; the
        /// dialog is disposed when that method returns.
        /// </summary>
        UI_Confirm CancelConfirmFrm;                        // 任务取消确认对话框
        /// <summary>
        /// Static, so the cache and its valid flag are shared by every Core_Main instance and can
        /// be cleared through invalidStatistic without a reference to one.
        /// </summary>
        static INFO_Statistic statistic;                    // 统计信息
        /// <summary>
        /// 失效统计信息，当修改任务情况时，统计信息失效
        /// </summary>
        public static void invalidStatistic()
        {
            isStatisticValid = false;
        }

        /// <summary>
        /// Starts false, so the first statistics request always loads from LG_Statistic.
        /// </summary>
        static bool isStatisticValid = false;               // 统计信息是否有效

        /// <summary>
        /// Each request handler below creates a fresh module and overwrites its field, so a field
        /// holds only the most recently opened module.
        /// </summary>
        Core_Add CoreAdd;                                   // 添加根任务核心模块
        Core_AddSubTask CoreAddSubTask;                     // 添加子任务核心模块
        Core_Edit CoreEdit;                                 // 编辑任务核心模块
        Core_AddNote CoreAddNote;                           // 添加笔记核心模块
        Core_ViewNotes CoreViewNotes;                       // 浏览任务的笔记核心模块
        Core_TaskAdapter CoreTaskAdapter;                   // 任务搜索适配器核心模块
        Core_Complete CoreComplete;                         // 任务完成核心模块
        Core_ViewKArticle CoreViewKArticle;                 // 浏览知识文章核心模块
        Core_AddTopKnowledge CoreAddTopKnowledge;           // 增加根知识核心模块
        Core_AddSubKnowledge CoreAddSubKnowledge;           // 增加子知识核心模块
        Core_EditKCatalog CoreEditKCatalog;                 // 编辑知识目录核心模块
        Core_AddKnowledgeArticle CoreAddKnowledgeArticle;   // 添加知识核心模块
        Core_EditArticle CoreEditArticle;                   // 编辑知识文章核心模块

        #endregion

        #region 构造函数

        /// <summary>
        /// All subscriptions are made here, before Run shows the window, so every handler is in
        /// place when the window first raises an event.
        /// </summary>
        public Core_Main()
        {
            MainFrm = new UI_Main();

            // Task events: each handler either calls LG_Task directly or opens a dialog module
            // whose success event leads back to a refresh.
            MainFrm.EventGetTaskList += new UI_Main.OnGetTaskList(MainFrm_EventGetTaskList);
            MainFrm.EventAddTopNewTask += new UI_Main.OnAddNewTopTask(MainFrm_EventAddTopNewTask);
            MainFrm.EventAddNewTask += new UI_Main.OnAddNewTask(MainFrm_EventAddNewTask);
            MainFrm.EventRefreashView += new UI_Main.OnRefreashView(MainFrm_EventRefreashView);
            MainFrm.EventCancelTask += new UI_Main.OnCancelTask(MainFrm_EventCancelTask);
            MainFrm.EventSetFinished += new UI_Main.OnSetFinished(MainFrm_EventSetFinished);
            MainFrm.EventEdit += new UI_Main.OnEdit(MainFrm_EventEdit);
            MainFrm.EventSeal += new UI_Main.OnSeal(MainFrm_EventSeal);
            MainFrm.EventAddNote += new UI_Main.OnAddNote(MainFrm_EventAddNote);
            MainFrm.EventDragTask += new UI_Main.OnDragTask(MainFrm_EventDragTask);
            MainFrm.EventViewNotes += new UI_Main.OnViewNotes(MainFrm_EventViewNotes);
            MainFrm.EventOpenTaskAdapter += new UI_Main.OnOpenTaskAdapter(MainFrm_EventOpenTaskAdapter);
            MainFrm.EventActiveTask += new UI_Main.OnActiveTask(MainFrm_EventActiveTask);
            MainFrm.EventUnSealTask += new UI_Main.OnUnSealTask(MainFrm_EventUnSealTask);
            
            // Knowledge events: successful changes here end in RefreashKnowledgeView rather than
            // RefreshView.
            MainFrm.EventAddTopKnowledge += new UI_Main.OnAddTopKnowledge(MainFrm_EventAddTopKnowledge);
            MainFrm.EventGetKArticleList += new UI_Main.OnGetKArticleList(MainFrm_EventGetKArticleList);
            MainFrm.EventGetKnowledgeList += new UI_Main.OnGetKnowledgeList(MainFrm_EventGetKnowledgeList);
            MainFrm.EventAddSubKnowledge += new UI_Main.OnAddSubKnowledge(MainFrm_EventAddSubKnowledge);
            MainFrm.EventDelKnowledgeCatalog += new UI_Main.OnDelKnowledgeCatalog(MainFrm_EventDelKnowledgeCatalog);
            MainFrm.EventEditKCatalog += new UI_Main.OnEditKCatalog(MainFrm_EventEditKCatalog);
            MainFrm.EventViewKArticle += new UI_Main.OnViewKArticle(MainFrm_EventViewKArticle);
            MainFrm.EventAddKnowledge += new UI_Main.OnAddKnowledge(MainFrm_EventAddKnowledge);
            MainFrm.EventEditKArticle += new UI_Main.OnEditKArticle(MainFrm_EventEditKArticle);
            MainFrm.EventDelKArticle += new UI_Main.OnDelKArticle(MainFrm_EventDelKArticle);
            
            // Answered from the static cache; see MainFrm_EventGetStatistic.
            MainFrm.EventGetStatistic+= new UI_Main.OnGetStatistic(MainFrm_EventGetStatistic);
        }

        #endregion

        /// <summary>
        /// 运行主框架
        /// </summary>
        public void Run()
        {
            // Must run before the window starts raising events, because the list handlers pass
            // m_TaskSeeker and m_KnowledgeSeeker, which are null until Init assigns them.
            Init();
            MainFrm.Init();
            // Blocks until the main window closes; every handler in this class runs on this
            // message loop.
            System.Windows.Forms.Application.Run(MainFrm);
        }
        /// <summary>
        /// 执行前初始化
        /// </summary>
        private void Init()
        {
            // Default task filter used until the task adapter dialog supplies a replacement.
            m_TaskSeeker = new TaskSeeker();
            // Each addState call adds one accepted state value, so the seeker builds a condition
            // like (State=1 or State=2 or State=3).
            m_TaskSeeker.addState(1);
            m_TaskSeeker.addState(2);
            m_TaskSeeker.addState(3);
            m_TaskSeeker.addSealState(0);

            m_KnowledgeSeeker = new KnowledgeCatalogSeeker();
            // Knowledge catalogs are filtered to the effective state only.
            m_KnowledgeSeeker.addState(Const.Effective);
        }

        #region 视图控制

        // 获取任务列表
        private INFO_TaskList MainFrm_EventGetTaskList()
        {
            // A new LG_Task is made per call, and the result depends on whichever seeker
            // m_TaskSeeker holds at that moment.
            LG_Task Task = new LG_Task();
            return Task.getTaskListBySeeker(m_TaskSeeker);
        }
        // 增加根任务
        private void MainFrm_EventAddTopNewTask()
        {
            // The module reports success through EventAddTaskOk; nothing is refreshed if the
            // dialog is cancelled.
            CoreAdd = new Core_Add();
            CoreAdd.EventAddTaskOk += new Core_Add.OnAddTaskOk(CoreAdd_EventAddTaskOk);
            CoreAdd.Run();
        }
        // 刷新视图
        private void MainFrm_EventRefreashView()
        {
            // Refreshes without invalidating statistics, so cached counts may stay as they were.
            MainFrm.RefreshView();
        }
        // 增加新任务后事件
        private void CoreAdd_EventAddTaskOk()
        {
            // Invalidation comes before the refresh, so the refreshed view reads new statistics if
            // it asks for them.
            invalidStatistic();
            MainFrm.RefreshView();
        }
        // 取消任务
        private void MainFrm_EventCancelTask(INFO_Task Task)
        {
            // The task title is placed in the prompt, and the task itself travels through
            // Parameter.
            CancelConfirmFrm = new UI_Confirm("是否取消任务:" + Task.Title + "?");
            // Parameter is how the task reaches CancelConfirmFrm_EventYes, which receives it as an
            // object.
            CancelConfirmFrm.Parameter = Task;
            CancelConfirmFrm.EventYes += new UI_Confirm.OnYes(CancelConfirmFrm_EventYes);
            CancelConfirmFrm.ShowDialog();
            // The modal ShowDialog call has returned by this point, so the dialog is disposed
            // right after it closes.
            CancelConfirmFrm.Dispose();
        }
        // 取消任务确认框响应事件
        private void CancelConfirmFrm_EventYes(object EventParameter)
        {
            // The cast is valid because the only Parameter ever set is the INFO_Task in
            // MainFrm_EventCancelTask.
            INFO_Task Task = (INFO_Task)EventParameter;
            LG_Task lgTask = new LG_Task();
            // Cancels by Id, then invalidates statistics and refreshes, the same sequence used
            // after add, complete, activate and unseal.
            lgTask.cancelTask(Task.Id);
            invalidStatistic();
            MainFrm.RefreshView();
        }

        // 增加子任务
        private void MainFrm_EventAddNewTask(INFO_Task Parent)
        {
            CoreAddSubTask = new Core_AddSubTask(Parent);
            // The handler written for root tasks is reused, so adding a sub-task also invalidates
            // statistics and refreshes.
            CoreAddSubTask.EventAddTaskOk += new Core_AddSubTask.OnAddTaskOk(CoreAdd_EventAddTaskOk);
            CoreAddSubTask.run();
        }
        // 完成任务
        private void MainFrm_EventSetFinished(INFO_Task Task)
        {
            // The completion dialog reports back through EventCompleteOk, which invalidates
            // statistics and refreshes.
            CoreComplete = new Core_Complete(Task);
            CoreComplete.EventCompleteOk += new Core_Complete.OnCompleteOk(CoreComplete_EventCompleteOk);
            CoreComplete.Run();
        }
        // 完成任务事件
        private void CoreComplete_EventCompleteOk()
        {
            invalidStatistic();
            MainFrm.RefreshView();
        }
        // 编辑任务
        private void MainFrm_EventEdit(INFO.INFO_Task Task)
        {
            // On success, this path only refreshes the view; statistics are not invalidated here.
            CoreEdit = new Core_Edit(Task);
            CoreEdit.EventEditTaskOk += new Core_Edit.OnEditTaskOk(CoreEdit_EventEditTaskOk);
            CoreEdit.Run();
        }
        // 任务编辑成功后触发事件
        void CoreEdit_EventEditTaskOk()
        {
            MainFrm.RefreshView();
        }
        // 封存任务
        private void MainFrm_EventSeal(int Id)
        {
            // Seals by Id and refreshes; this path does not call invalidStatistic.
            LG_Task Task = new LG_Task();
            Task.seal(Id);
            MainFrm.RefreshView();
        }
        // 添加笔记
        private void MainFrm_EventAddNote(INFO_Task Task)
        {
            // No success event is subscribed, so the view is not refreshed after a note is added.
            CoreAddNote = new Core_AddNote(Task);
            CoreAddNote.Run();
        }
        // 任务拖拽
        private void MainFrm_EventDragTask(INFO_Task targetTask,  INFO_Task draggedTask)
        {
            LG_Task lgTask=new LG_Task();
            // Ids are passed as dragged first, then target, which is the reverse of this handler's
            // parameter order; no refresh follows.
            lgTask.MoveTask(draggedTask.Id, targetTask.Id);
        }
        // 浏览任务笔记
        private void MainFrm_EventViewNotes(INFO_Task Task)
        {
            // Notes can be turned into knowledge articles from this dialog; that success is
            // relayed here so the knowledge view refreshes.
            CoreViewNotes = new Core_ViewNotes(Task);
            CoreViewNotes.EventNoteSwitchKArticleOk += new Core_ViewNotes.OnNoteSwitchKArticleOk(CoreViewNotes_EventNoteSwitchKArticleOk);
            CoreViewNotes.Run();
        }
        // 笔记转为知识文章成功后触发刷新知识视图事件
        void CoreViewNotes_EventNoteSwitchKArticleOk()
        {
           MainFrm.RefreashKnowledgeView();
        }
        // 任务搜索器
        private void MainFrm_EventOpenTaskAdapter()
        {
            // Converts the view mode to the integer code the adapter expects: TREE becomes 0, and
            // any other mode becomes 1.
            int ViewModeType = 0;
            if (MainFrm.ViewMode == UI_Main.VIEWMODETYPE.TREE)
            {
                ViewModeType = 0;
            }
            else
            {
                ViewModeType = 1;
            }
            // The adapter receives the current seeker; any new settings come back only through
            // EventResetSeeker.
            CoreTaskAdapter = new Core_TaskAdapter(m_TaskSeeker,ViewModeType);
            CoreTaskAdapter.EventResetSeeker += new Core_TaskAdapter.OnResetSeeker(CoreTaskAdapter_EventResetSeeker);
            CoreTaskAdapter.Run();
        }
        //任务搜索器重设任务搜索反应
        private void CoreTaskAdapter_EventResetSeeker(TaskSeeker Seeker, int ViewModeType)
        {
            // Reverses the mapping in MainFrm_EventOpenTaskAdapter: 0 becomes TREE, and any other
            // value becomes LIST.
            if (ViewModeType == 0)
            {
                MainFrm.ViewMode = UI_Main.VIEWMODETYPE.TREE;
            }
            else
            {
                MainFrm.ViewMode = UI_Main.VIEWMODETYPE.LIST;
            }
            // Replaces the filter before refreshing, so the refresh already lists tasks with the
            // new seeker.
            m_TaskSeeker = Seeker;
            MainFrm.RefreshView();
        }
        // 激活一个已完成任务
        private void MainFrm_EventActiveTask(INFO_Task Task)
        {
            LG_Task lgTask = new LG_Task();
            // Reactivates by Id, then invalidates statistics and refreshes.
            lgTask.ActiveTask(Task.Id);
            invalidStatistic();
            MainFrm.RefreshView();
        }
        // 销毁一个已加入记忆仓库的任务
        private void MainFrm_EventUnSealTask(INFO_Task Task)
        {
            LG_Task lgTask = new LG_Task();
            // Unseals by Id, then invalidates statistics and refreshes.
            lgTask.UnSealTask(Task.Id);
            invalidStatistic();
            MainFrm.RefreshView();
        }
        // 添加根知识目录
        private void MainFrm_EventAddTopKnowledge()
        {
            // Each knowledge dialog below follows the same pattern: create the module, subscribe
            // to its success event, run it modally, and refresh the knowledge view on success.
            CoreAddTopKnowledge = new Core_AddTopKnowledge();
            CoreAddTopKnowledge.EventAddTopKnowledgeOk += new Core_AddTopKnowledge.OnAddTopKnowledgeOk(CoreAddTopKnowledge_EventAddTopKnowledgeOk); 
            CoreAddTopKnowledge.Run();
        }
        void CoreAddTopKnowledge_EventAddTopKnowledgeOk()
        {
            MainFrm.RefreashKnowledgeView();
        }
        // 获取知识目录列表
        private INFO_KnowledgeCatalogList MainFrm_EventGetKnowledgeList()
        {
            LG_KnowledgeCatalog KCatalog = new LG_KnowledgeCatalog();
            // Applies the effective-state filter set in Init.
            return KCatalog.getKnowledgeList(m_KnowledgeSeeker);
        }
        // 获取知识文章列表
        private INFO_KnowledgeArticleList MainFrm_EventGetKArticleList()
        {
            LG_KnowledgeArticle Article = new LG_KnowledgeArticle();
            // Articles are listed without a seeker, so this call applies no filter from this
            // class.
            return Article.listArticle();
        }
        // 添加知识子目录
        private void MainFrm_EventAddSubKnowledge(INFO_KnowledgeCatalog KnowledgeCatalog)
        {
            CoreAddSubKnowledge = new Core_AddSubKnowledge(KnowledgeCatalog);
            CoreAddSubKnowledge.EventAddSubKnowledgeOk += new Core_AddSubKnowledge.OnAddSubKnowledgeOk(CoreAddSubKnowledge_EventAddSubKnowledgeOk);
            CoreAddSubKnowledge.Run();
        }
        // 添加知识子目录后事件响应
        void CoreAddSubKnowledge_EventAddSubKnowledgeOk()
        {
            MainFrm.RefreashKnowledgeView();
        }
        // 删除一个知识目录
        private void MainFrm_EventDelKnowledgeCatalog(int CatalogId)
        {
            LG_KnowledgeCatalog KCatalog = new LG_KnowledgeCatalog();
            // Deletes by catalog Id and refreshes the knowledge view straight away, with no
            // confirmation dialog.
            KCatalog.delKnowledgeCatalog(CatalogId);
            MainFrm.RefreashKnowledgeView();
        }
        // 编辑知识目录
        private void MainFrm_EventEditKCatalog(INFO_KnowledgeCatalog Catalog)
        {
            CoreEditKCatalog = new Core_EditKCatalog(Catalog);
            CoreEditKCatalog.EventEditOk += new Core_EditKCatalog.OnEditOk(CoreEditKCatalog_EventEditOk);
            CoreEditKCatalog.run();
        }
        // 编辑知识目录后响应事件
        void CoreEditKCatalog_EventEditOk()
        {
            MainFrm.RefreashKnowledgeView();
        }
        // 添加知识文章
        private void MainFrm_EventAddKnowledge(INFO_KnowledgeCatalog Catalog)
        {
            CoreAddKnowledgeArticle = new Core_AddKnowledgeArticle(Catalog);
            CoreAddKnowledgeArticle.EventAddArticleOk += new Core_AddKnowledgeArticle.OnAddArticleOk(CoreAddKnowledgeArticle_EventAddArticleOk);
            CoreAddKnowledgeArticle.run();
        }
        // 添加知识文章后事件响应
        void CoreAddKnowledgeArticle_EventAddArticleOk()
        {
            MainFrm.RefreashKnowledgeView();
        }
        // 删除一个知识文章
        private void MainFrm_EventDelKArticle(INFO_KnowledgeArticle Article)
        {
            LG_KnowledgeArticle KArticle = new LG_KnowledgeArticle();
            // Deletes by article Id and refreshes straight away, with no confirmation dialog.
            KArticle.delArticle(Article.Id);
            MainFrm.RefreashKnowledgeView();
        }
        // 编辑一个知识文章
        private void MainFrm_EventEditKArticle(INFO_KnowledgeArticle Article)
        {
            CoreEditArticle = new Core_EditArticle(Article);
            CoreEditArticle.EventEditKArticleOk += new Core_EditArticle.OnEditKArticleOk(CoreEditArticle_EventEditKArticleOk);
            CoreEditArticle.run();
        }
        // 编辑一个知识文章后响应事件
        void CoreEditArticle_EventEditKArticleOk()
        {
            MainFrm.RefreashKnowledgeView();
        }
        // 浏览一个知识文章
        private void MainFrm_EventViewKArticle(INFO_KnowledgeArticle Article)
        {
            // View only, so no success event is subscribed and no refresh follows.
            CoreViewKArticle = new Core_ViewKArticle(Article);
            CoreViewKArticle.run();
        }
        // 提取统计信息
        private INFO_Statistic MainFrm_EventGetStatistic()
        {
            // Lazy cache: for example, two requests with no change between them call LG_Statistic
            // once; after invalidStatistic, the next request loads again.
            if (!isStatisticValid)
            {
                LG_Statistic lgStatistic = new LG_Statistic();
                statistic = lgStatistic.getStatistic();
                isStatisticValid = true;
            }
            return statistic;
        }
        #endregion

    }
}
