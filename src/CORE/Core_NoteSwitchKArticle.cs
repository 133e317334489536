/*
 * Turns one note into a knowledge article in a chosen catalog. The constructor builds the dialog
 * and subscribes to its two requests: one for the catalog list and one carrying the chosen catalog
 * and title. run shows the dialog modally and disposes it. When the dialog asks for the switch,
 * the article is stored through LG_KnowledgeArticle, and EventNoteSwitchKArticleOk is raised for
 * whoever opened this module.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 笔记转为知识文章核心模块
    /// </summary>
    public class Core_NoteSwitchKArticle
    {
        // 笔记先为知识文章成功后触发事件
        public delegate void OnNoteSwitchKArticleOk();
        /// <summary>
        /// Raised only after addArticleFromNote returns; Core_ViewNotes relays it to Core_Main.
        /// </summary>
        public event OnNoteSwitchKArticleOk EventNoteSwitchKArticleOk;

        INFO_Note m_Note;                                   // 待转化的笔记
        UI_NoteSwitchToKArticle NoteSwitchKArticleFrm;      // 笔记转知识文章窗口

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Note">待转化的笔记</param>
        public Core_NoteSwitchKArticle(INFO_Note Note)
        {
            m_Note = Note;
            // The dialog receives the note directly, so m_Note is not read anywhere else in this
            // class.
            NoteSwitchKArticleFrm = new UI_NoteSwitchToKArticle(Note);
            NoteSwitchKArticleFrm.EventGetKnowledgeList += new UI_NoteSwitchToKArticle.OnGetKnowledgeList(NoteSwitchKArticleFrm_EventGetKnowledgeList);
            NoteSwitchKArticleFrm.EventNoteSwitch += new UI_NoteSwitchToKArticle.OnNoteSwitch(NoteSwitchKArticleFrm_EventNoteSwitch);
        }

        /// <summary>
        /// 运行笔记转知识文章窗口
        /// </summary>
        public void run()
        {
            // init is called before ShowDialog so the dialog is prepared before it becomes modal;
            // the dialog is disposed once it closes.
            NoteSwitchKArticleFrm.init();
            NoteSwitchKArticleFrm.ShowDialog();
            NoteSwitchKArticleFrm.Dispose();
        }

        // 提取知识目录列表
        private INFO_KnowledgeCatalogList NoteSwitchKArticleFrm_EventGetKnowledgeList()
        {
            LG_KnowledgeCatalog CatalogLogic = new LG_KnowledgeCatalog();
            // Calls the overload without a seeker, which lists the effective catalogs as Core_Main's
            // seeker does.
            return CatalogLogic.getKnowledgeList();
        }
         // 笔记转为知识文章后事件响应
        private void NoteSwitchKArticleFrm_EventNoteSwitch(INFO_Note Note, INFO_KnowledgeCatalog Catalog, string Title)
        {
            LG_KnowledgeArticle LogicArticle = new LG_KnowledgeArticle();
            // The article text is the note's Content as it is held in memory, and the title is the
            // one entered in the dialog.
            LogicArticle.addArticleFromNote(Note.Id,Catalog.Id,Title,Note.Content);
            // The null check covers the case where nothing subscribed, which would make a direct
            // invocation throw.
            if (EventNoteSwitchKArticleOk != null)
            {
                EventNoteSwitchKArticleOk();
            }
        }
    }
}
