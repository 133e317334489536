/*
 * Creates a top-level knowledge catalog: the constructor builds a UI_EditKnowledge labelled for a
 * catalog name and description and hooks its OK event, Run shows it modally and then disposes it,
 * and the OK handler saves the catalog through LG_KnowledgeCatalog before raising
 * EventAddTopKnowledgeOk.
 */
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加根知识目录核心模块
    /// </summary>
    public class Core_AddTopKnowledge
    {
        // 添加根知识目录成功后触发事件
        public delegate void OnAddTopKnowledgeOk();
        public event OnAddTopKnowledgeOk EventAddTopKnowledgeOk;

        UI_EditKnowledge AddCatalogFrm;     // 知识目录窗口

        public Core_AddTopKnowledge()
        {
            AddCatalogFrm = new UI_EditKnowledge("添加知识目录", "目录名称", "描述", 70);
            AddCatalogFrm.EventOk += new UI_EditKnowledge.OnOk(AddCatalogFrm_EventOk);
        }

        /// <summary>
        /// 运行添加知识目录窗口
        /// </summary>
        public void Run()
        {
            AddCatalogFrm.ShowDialog();
            AddCatalogFrm.Dispose();
        }

        private void AddCatalogFrm_EventOk(string Name, string Text)
        {
            LG_KnowledgeCatalog CatalogLogic = new LG_KnowledgeCatalog();
            // Parent Id 0 is what separates this from Core_AddSubKnowledge, which passes the
            // parent catalog's Id.
            CatalogLogic.AddNewKnowledgeCatalog(0, Name, Text);
            if (EventAddTopKnowledgeOk != null)
            {
                EventAddTopKnowledgeOk();
            }
        }
    }
}
