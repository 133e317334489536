/*
 * Dialog that turns a task note into a knowledge article. The constructor builds the catalog
 * picker, a title box and a read-only copy of the note's content. init() then fills the picker
 * from whatever EventGetKnowledgeList returns. On confirmation, accept() checks the input and
 * hands the note, the chosen catalog and the title to EventNoteSwitch. init() must run after a
 * handler is attached; otherwise the picker stays empty and accept() always refuses.
 */
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 笔记转为知识文章对话框：选择知识目录，填写标题
    /// </summary>
    public class UI_NoteSwitchToKArticle : UI_Dialog
    {
        public delegate INFO_KnowledgeCatalogList OnGetKnowledgeList();
        public event OnGetKnowledgeList EventGetKnowledgeList;
        public delegate void OnNoteSwitch(INFO_Note Note, INFO_KnowledgeCatalog Catalog, string Title);
        public event OnNoteSwitch EventNoteSwitch;

        INFO_Note m_Note;
        ComboBox m_Catalog = new ComboBox();
        TextBox m_Title = new TextBox();

        public UI_NoteSwitchToKArticle(INFO_Note Note) : base("笔记转为知识文章", 420)
        {
            m_Note = Note;
            // DropDownList only lets the user pick a listed catalog, so SelectedItem is always one
            // of the objects added in init(). DisplayMember makes the list show each item's
            // CatalogName.
            m_Catalog.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Catalog.DisplayMember = "CatalogName";
            addField("知识目录:", m_Catalog, 22);
            addField("标题:", m_Title, 22);
            TextBox Content = new TextBox();
            Content.ReadOnly = true;
            addField("内容:", Content, 120);
            Content.Text = Note.Content;
            addButtons("确定", "取消");
        }

        /// <summary>
        /// 取得知识目录列表
        /// </summary>
        public void init()
        {
            // The picker is cleared first, so calling init() again replaces the catalogs instead
            // of adding them twice.
            m_Catalog.Items.Clear();
            if (EventGetKnowledgeList == null)
            {
                return;
            }
            INFO_KnowledgeCatalogList Catalogs = EventGetKnowledgeList();
            for (int i = 0; i < Catalogs.size(); i++)
            {
                m_Catalog.Items.Add(Catalogs.getInfo(i));
            }
        }

        protected override bool accept()
        {
            // An index of -1 means nothing is picked. That happens whenever init() added no
            // catalogs.
            if (m_Catalog.SelectedIndex < 0)
            {
                MessageBox.Show("请选择知识目录", Text);
                return false;
            }
            if (!required(m_Title, "标题"))
            {
                return false;
            }
            if (EventNoteSwitch != null)
            {
                // The cast holds because init() fills the picker only with entries from the
                // catalog list. The title is passed exactly as typed.
                EventNoteSwitch(m_Note, (INFO_KnowledgeCatalog)m_Catalog.SelectedItem, m_Title.Text);
            }
            return true;
        }
    }
}
