/*
 * Creates a child knowledge catalog beneath a given parent: the constructor builds a
 * UI_EditKnowledge captioned with the parent's name and labelled for a catalog name and
 * description, Run shows it modally then disposes it, and the OK handler saves the new catalog
 * through LG_KnowledgeCatalog.AddNewKnowledgeCatalog before raising EventAddSubKnowledgeOk.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加知识子目录核心模块
    /// </summary>
    public class Core_AddSubKnowledge
    {
        // 添加知识子目录成功后触发事件
        public delegate void OnAddSubKnowledgeOk();
        public event OnAddSubKnowledgeOk EventAddSubKnowledgeOk;

        INFO_KnowledgeCatalog m_Parent;     // 父目录
        UI_EditKnowledge AddCatalogFrm;     // 知识目录窗口

        public Core_AddSubKnowledge(INFO_KnowledgeCatalog Parent)
        {
            m_Parent = Parent;
            AddCatalogFrm = new UI_EditKnowledge("添加知识子目录:" + Parent.CatalogName, "目录名称", "描述", 70);
            AddCatalogFrm.EventOk += new UI_EditKnowledge.OnOk(AddCatalogFrm_EventOk);
        }

        /// <summary>
        /// 运行添加知识子目录窗口
        /// </summary>
        public void Run()
        {
            AddCatalogFrm.ShowDialog();
            AddCatalogFrm.Dispose();
        }

        private void AddCatalogFrm_EventOk(string Name, string Text)
        {
            LG_KnowledgeCatalog CatalogLogic = new LG_KnowledgeCatalog();
            // The parent's Id becomes the new catalog's parent; Core_AddTopKnowledge makes the
            // same call with 0 instead.
            CatalogLogic.AddNewKnowledgeCatalog(m_Parent.Id, Name, Text);
            if (EventAddSubKnowledgeOk != null)
            {
                EventAddSubKnowledgeOk();
            }
        }
    }
}
