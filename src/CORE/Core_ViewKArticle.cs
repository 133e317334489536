/*
 * Shows one knowledge article in a modal dialog and disposes it when the dialog closes, without
 * reporting anything back.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 浏览知识文章核心模块
    /// </summary>
    public class Core_ViewKArticle
    {
        UI_ViewKArticle ViewKArticleFrm;    // 知识文章浏览窗口

        public Core_ViewKArticle(INFO_KnowledgeArticle Article)
        {
            ViewKArticleFrm = new  UI_ViewKArticle(Article);
        }

        /// <summary>
        /// 运行浏览窗口
        /// </summary>
        public  void run()
        {
            ViewKArticleFrm.ShowDialog();
            ViewKArticleFrm.Dispose();
        }
    }
}
