/*
 * Edits one knowledge catalog: the constructor builds a UI_EditKnowledge labelled for a catalog
 * name and description, prefills it with the catalog's CatalogName and Des, and hooks its OK
 * event; run shows it modally and then disposes it. On OK the returned name and text are saved to
 * the catalog's Id through LG_KnowledgeCatalog.EditCatalog, and EventEditOk is raised.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 编辑知识目录核心模块
    /// </summary>
    public class Core_EditKCatalog
    {
        // 编辑知识目录成功后触发事件
        public delegate void OnEditOk();
        public event OnEditOk EventEditOk;

        INFO_KnowledgeCatalog m_Catalog;    // 待编辑的目录
        UI_EditKnowledge EditCatalogFrm;    // 知识目录窗口

        public Core_EditKCatalog(INFO_KnowledgeCatalog Catalog)
        {
            m_Catalog = Catalog;
            EditCatalogFrm = new UI_EditKnowledge("编辑知识目录", "目录名称", "描述", 70);
            EditCatalogFrm.Init(Catalog.CatalogName, Catalog.Des);
            EditCatalogFrm.EventOk += new UI_EditKnowledge.OnOk(EditCatalogFrm_EventOk);
        }

        /// <summary>
        /// 运行编辑知识目录窗口
        /// </summary>
        public void run()
        {
            EditCatalogFrm.ShowDialog();
            EditCatalogFrm.Dispose();
        }

        private void EditCatalogFrm_EventOk(string Name, string Text)
        {
            LG_KnowledgeCatalog CatalogLogic = new LG_KnowledgeCatalog();
            CatalogLogic.EditCatalog(m_Catalog.Id, Name, Text);
            if (EventEditOk != null)
            {
                EventEditOk();
            }
        }
    }
}
