/*
 * Edits one knowledge article: the constructor builds a UI_EditKnowledge labelled for a title and
 * content, fills it with the article's current title and content, and hooks its OK event; run
 * shows it modally and disposes it. On OK the handler writes the returned name and text to the
 * article's Id through LG_KnowledgeArticle.editArticle, then raises EventEditKArticleOk.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 编辑知识文章核心模块
    /// </summary>
    public class Core_EditArticle
    {
        // 编辑知识文章成功后触发事件
        public delegate void OnEditKArticleOk();
        public event OnEditKArticleOk EventEditKArticleOk;

        INFO_KnowledgeArticle m_Article;    // 待编辑的文章
        UI_EditKnowledge EditArticleFrm;    // 知识文章窗口

        public Core_EditArticle(INFO_KnowledgeArticle Article)
        {
            m_Article = Article;
            EditArticleFrm = new UI_EditKnowledge("编辑知识文章", "标题", "内容", 200);
            EditArticleFrm.Init(Article.Title, Article.Content);
            EditArticleFrm.EventOk += new UI_EditKnowledge.OnOk(EditArticleFrm_EventOk);
        }

        /// <summary>
        /// 运行编辑知识文章窗口
        /// </summary>
        public void run()
        {
            EditArticleFrm.ShowDialog();
            EditArticleFrm.Dispose();
        }

        private void EditArticleFrm_EventOk(string Name, string Text)
        {
            LG_KnowledgeArticle ArticleLogic = new LG_KnowledgeArticle();
            ArticleLogic.editArticle(m_Article.Id, Name, Text);
            if (EventEditKArticleOk != null)
            {
                EventEditKArticleOk();
            }
        }
    }
}
