/*
 * Read-only window that shows an article's title, its creation time as formatted by ToString, and
 * its content. Passing null as the first caption to addButtons leaves only the close button.
 */
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 知识文章浏览窗口
    /// </summary>
    public class UI_ViewKArticle : UI_Dialog
    {
        public UI_ViewKArticle(INFO_KnowledgeArticle Article) : base(Article.Title, 460)
        {
            Label Title = new Label();
            Title.Text = Article.Title;
            addField("标题:", Title, 22);
            Label Time = new Label();
            Time.Text = Article.CreateTime.ToString();
            addField("时间:", Time, 22);
            TextBox Content = new TextBox();
            Content.ReadOnly = true;
            addField("内容:", Content, 220);
            Content.Text = Article.Content;
            addButtons(null, "关闭");
        }
    }
}
