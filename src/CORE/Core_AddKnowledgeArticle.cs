/*
 * Adds an article to one knowledge catalog through a dialog: the constructor builds a
 * UI_EditKnowledge titled with the catalog name and labelled for a title and content, and hooks
 * its OK event; run shows it modally and disposes it afterwards. On OK the handler stores the
 * entered name and text under the catalog's Id through LG_KnowledgeArticle.addArticle, then raises
 * EventAddArticleOk for any subscriber.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加知识文章核心模块
    /// </summary>
    public class Core_AddKnowledgeArticle
    {
        // 添加知识文章成功后触发事件
        public delegate void OnAddArticleOk();
        public event OnAddArticleOk EventAddArticleOk;

        INFO_KnowledgeCatalog m_Catalog;    // 文章所属目录
        UI_EditKnowledge AddArticleFrm;     // 知识文章窗口

        public Core_AddKnowledgeArticle(INFO_KnowledgeCatalog Catalog)
        {
            m_Catalog = Catalog;
            AddArticleFrm = new UI_EditKnowledge("添加知识文章:" + Catalog.CatalogName, "标题", "内容", 200);
            AddArticleFrm.EventOk += new UI_EditKnowledge.OnOk(AddArticleFrm_EventOk);
        }

        /// <summary>
        /// 运行添加知识文章窗口
        /// </summary>
        public void run()
        {
            AddArticleFrm.ShowDialog();
            AddArticleFrm.Dispose();
        }

        private void AddArticleFrm_EventOk(string Name, string Text)
        {
            LG_KnowledgeArticle ArticleLogic = new LG_KnowledgeArticle();
            ArticleLogic.addArticle(m_Catalog.Id, Name, Text);
            if (EventAddArticleOk != null)
            {
                EventAddArticleOk();
            }
        }
    }
}
