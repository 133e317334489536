/*
 * Two-field dialog used for both knowledge catalogs and articles, with the caller supplying the
 * labels and the height of the second box. Init fills in current values for editing; on OK the
 * first field must be non-blank, and EventOk receives both texts.
 */
using System.Windows.Forms;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 知识对话框：知识目录（名称、描述）或知识文章（标题、内容）
    /// </summary>
    public class UI_EditKnowledge : UI_Dialog
    {
        public delegate void OnOk(string Name, string Text);
        public event OnOk EventOk;

        TextBox m_Name = new TextBox();
        TextBox m_Text = new TextBox();
        /// <summary>
        /// Kept for the required-field message in accept.
        /// </summary>
        string m_NameLabel;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Caption">窗口标题</param>
        /// <param name="NameLabel">必填的名称或标题</param>
        /// <param name="TextLabel">描述或内容</param>
        /// <param name="TextHeight">描述或内容的高度</param>
        public UI_EditKnowledge(string Caption, string NameLabel, string TextLabel, int TextHeight) : base(Caption, 420)
        {
            m_NameLabel = NameLabel;
            addField(NameLabel + ":", m_Name, 22);
            addField(TextLabel + ":", m_Text, TextHeight);
            addButtons("确定", "取消");
        }

        /// <summary>
        /// 以当前值填写对话框
        /// </summary>
        public void Init(string Name, string Text)
        {
            m_Name.Text = Name;
            m_Text.Text = Text;
        }

        /// <summary>
        /// A blank or whitespace-only name keeps the dialog open; the second text may be empty.
        /// </summary>
        protected override bool accept()
        {
            if (!required(m_Name, m_NameLabel))
            {
                return false;
            }
            if (EventOk != null)
            {
                EventOk(m_Name.Text, m_Text.Text);
            }
            return true;
        }
    }
}
