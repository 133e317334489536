/*
 * Main window with a task tab, a knowledge tab and a statistics line at the bottom. It does no
 * data access itself: it pulls task lists, statistics and knowledge lists through the getter
 * events, and reports each user action through other events, leaving the work to their
 * subscribers. Init, RefreshView and RefreashKnowledgeView rebuild the trees from freshly fetched
 * lists, so the getter events need subscribers before those run. Context menus act on the node
 * under the mouse, and each tree node's Tag holds the record it shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PersonalTasks.COMMON;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 主窗口：任务视图、任务统计和知识库
    /// </summary>
    public class UI_Main : Form
    {
        #region 事件

        /// <summary>
        /// RefreshView invokes this without a null check, so a handler must be attached before any
        /// refresh.
        /// </summary>
        public delegate INFO_TaskList OnGetTaskList();
        public event OnGetTaskList EventGetTaskList;
        public delegate void OnAddNewTopTask();
        public event OnAddNewTopTask EventAddTopNewTask;
        public delegate void OnAddNewTask(INFO_Task Parent);
        public event OnAddNewTask EventAddNewTask;
        public delegate void OnRefreashView();
        public event OnRefreashView EventRefreashView;
        public delegate void OnCancelTask(INFO_Task Task);
        public event OnCancelTask EventCancelTask;
        public delegate void OnSetFinished(INFO_Task Task);
        public event OnSetFinished EventSetFinished;
        public delegate void OnEdit(INFO_Task Task);
        public event OnEdit EventEdit;
        public delegate void OnSeal(int Id);
        public event OnSeal EventSeal;
        public delegate void OnAddNote(INFO_Task Task);
        public event OnAddNote EventAddNote;
        public delegate void OnDragTask(INFO_Task targetTask, INFO_Task draggedTask);
        public event OnDragTask EventDragTask;
        public delegate void OnViewNotes(INFO_Task Task);
        public event OnViewNotes EventViewNotes;
        public delegate void OnOpenTaskAdapter();
        public event OnOpenTaskAdapter EventOpenTaskAdapter;
        public delegate void OnActiveTask(INFO_Task Task);
        public event OnActiveTask EventActiveTask;
        public delegate void OnUnSealTask(INFO_Task Task);
        public event OnUnSealTask EventUnSealTask;

        public delegate void OnAddTopKnowledge();
        public event OnAddTopKnowledge EventAddTopKnowledge;
        /// <summary>
        /// RefreashKnowledgeView invokes both knowledge getters without a null check as well.
        /// </summary>
        public delegate INFO_KnowledgeArticleList OnGetKArticleList();
        public event OnGetKArticleList EventGetKArticleList;
        public delegate INFO_KnowledgeCatalogList OnGetKnowledgeList();
        public event OnGetKnowledgeList EventGetKnowledgeList;
        public delegate void OnAddSubKnowledge(INFO_KnowledgeCatalog Catalog);
        public event OnAddSubKnowledge EventAddSubKnowledge;
        public delegate void OnDelKnowledgeCatalog(int CatalogId);
        public event OnDelKnowledgeCatalog EventDelKnowledgeCatalog;
        public delegate void OnEditKCatalog(INFO_KnowledgeCatalog Catalog);
        public event OnEditKCatalog EventEditKCatalog;
        public delegate void OnViewKArticle(INFO_KnowledgeArticle Article);
        public event OnViewKArticle EventViewKArticle;
        public delegate void OnAddKnowledge(INFO_KnowledgeCatalog Catalog);
        public event OnAddKnowledge EventAddKnowledge;
        public delegate void OnEditKArticle(INFO_KnowledgeArticle Article);
        public event OnEditKArticle EventEditKArticle;
        public delegate void OnDelKArticle(INFO_KnowledgeArticle Article);
        public event OnDelKArticle EventDelKArticle;

        /// <summary>
        /// Read at the end of every RefreshView to fill the statistics line.
        /// </summary>
        public delegate INFO_Statistic OnGetStatistic();
        public event OnGetStatistic EventGetStatistic;

        #endregion

        /// <summary>
        /// 任务视图模式：树形或列表
        /// </summary>
        public enum VIEWMODETYPE { TREE, LIST }

        VIEWMODETYPE m_ViewMode = VIEWMODETYPE.TREE;
        /// <summary>
        /// Tasks from the last refresh keyed by Id; used to decide which tasks become roots and for
        /// the ancestor walk in dropTarget.
        /// </summary>
        Dictionary<int, INFO_Task> m_Tasks = new Dictionary<int, INFO_Task>();

        TreeView m_TaskView = new TreeView();
        TextBox m_Detail = new TextBox();
        Label m_Statistic = new Label();
        TreeView m_KnowledgeView = new TreeView();
        TextBox m_Article = new TextBox();
        ContextMenuStrip m_TaskMenu = new ContextMenuStrip();
        ContextMenuStrip m_KnowledgeMenu = new ContextMenuStrip();

        public VIEWMODETYPE ViewMode
        {
            get { return m_ViewMode; }
            // Changing the mode does not redraw; it takes effect on the next RefreshView.
            set { m_ViewMode = value; }
        }

        public UI_Main()
        {
            Text = "个人任务管理";
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterScreen;

            TabControl Tabs = new TabControl();
            Tabs.Dock = DockStyle.Fill;
            Tabs.TabPages.Add(createPage("任务", m_TaskView, m_Detail));
            Tabs.TabPages.Add(createPage("知识库", m_KnowledgeView, m_Article));
            m_Statistic.Dock = DockStyle.Bottom;
            m_Statistic.Height = 24;
            m_Statistic.TextAlign = ContentAlignment.MiddleLeft;
            // The fill-docked Tabs is added before the bottom label and the menu, so those dock
            // first and Tabs takes the remaining space.
            Controls.Add(Tabs);
            Controls.Add(m_Statistic);

            MenuStrip Menu = new MenuStrip();
            ToolStripMenuItem TaskMenu = new ToolStripMenuItem("任务");
            addItem(TaskMenu.DropDownItems, "添加任务", delegate { if (EventAddTopNewTask != null) EventAddTopNewTask(); });
            addItem(TaskMenu.DropDownItems, "任务筛选...", delegate { if (EventOpenTaskAdapter != null) EventOpenTaskAdapter(); });
            addItem(TaskMenu.DropDownItems, "刷新", delegate { if (EventRefreashView != null) EventRefreashView(); });
            addItem(TaskMenu.DropDownItems, "退出", delegate { Close(); });
            ToolStripMenuItem KnowledgeMenu = new ToolStripMenuItem("知识");
            addItem(KnowledgeMenu.DropDownItems, "添加知识目录", delegate { if (EventAddTopKnowledge != null) EventAddTopKnowledge(); });
            Menu.Items.Add(TaskMenu);
            Menu.Items.Add(KnowledgeMenu);
            Controls.Add(Menu);
            MainMenuStrip = Menu;

            initTaskView();
            initKnowledgeView();
        }

        private TabPage createPage(string Text, TreeView View, TextBox Detail)
        {
            TabPage Page = new TabPage(Text);
            SplitContainer Split = new SplitContainer();
            // Sizing first gives the container room for the 320-pixel splitter distance, which the
            // small default size cannot hold.
            Split.Size = ClientSize;
            Split.SplitterDistance = 320;
            Split.Dock = DockStyle.Fill;
            View.Dock = DockStyle.Fill;
            // Keeps the selected node highlighted while the detail box has focus.
            View.HideSelection = false;
            Detail.Dock = DockStyle.Fill;
            Detail.Multiline = true;
            Detail.ReadOnly = true;
            Detail.ScrollBars = ScrollBars.Vertical;
            Split.Panel1.Controls.Add(View);
            Split.Panel2.Controls.Add(Detail);
            Page.Controls.Add(Split);
            return Page;
        }

        private ToolStripMenuItem addItem(ToolStripItemCollection Items, string Text, EventHandler Click)
        {
            ToolStripMenuItem Item = new ToolStripMenuItem(Text);
            Item.Click += Click;
            Items.Add(Item);
            return Item;
        }

        #region 任务视图

        private void initTaskView()
        {
            addItem(m_TaskMenu.Items, "添加子任务", delegate { if (EventAddNewTask != null) EventAddNewTask(selectedTask()); });
            addItem(m_TaskMenu.Items, "编辑", delegate { if (EventEdit != null) EventEdit(selectedTask()); });
            ToolStripMenuItem Finish = addItem(m_TaskMenu.Items, "完成", delegate { if (EventSetFinished != null) EventSetFinished(selectedTask()); });
            ToolStripMenuItem Active = addItem(m_TaskMenu.Items, "重新激活", delegate { if (EventActiveTask != null) EventActiveTask(selectedTask()); });
            ToolStripMenuItem Cancel = addItem(m_TaskMenu.Items, "取消", delegate { if (EventCancelTask != null) EventCancelTask(selectedTask()); });
            // Passes only the Id, unlike the other task actions, which pass the whole task.
            ToolStripMenuItem Seal = addItem(m_TaskMenu.Items, "封存", delegate { if (EventSeal != null) EventSeal(selectedTask().Id); });
            ToolStripMenuItem UnSeal = addItem(m_TaskMenu.Items, "解除封存", delegate { if (EventUnSealTask != null) EventUnSealTask(selectedTask()); });
            addItem(m_TaskMenu.Items, "添加笔记", delegate { if (EventAddNote != null) EventAddNote(selectedTask()); });
            addItem(m_TaskMenu.Items, "浏览笔记", delegate { if (EventViewNotes != null) EventViewNotes(selectedTask()); });
            // Selects the node under the mouse first, so every handler above acts on the clicked
            // task; the menu is cancelled when no task is there.
            m_TaskMenu.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e)
            {
                selectAtCursor(m_TaskView);
                INFO_Task Task = selectedTask();
                e.Cancel = Task == null;
                if (Task != null)
                {
                    // Item availability follows the State codes named in getStateName (0
                    // cancelled, 1 in progress, 2 finished, 3 overdue) and SealState 0 or 1: an
                    // overdue task can be finished and cancelled but not reactivated.
                    Finish.Enabled = Task.State == 1 || Task.State == 3;
                    Active.Enabled = Task.State == 2;
                    Cancel.Enabled = Task.State != 0;
                    Seal.Enabled = Task.SealState == 0;
                    UnSeal.Enabled = Task.SealState == 1;
                }
            };
            m_TaskView.ContextMenuStrip = m_TaskMenu;
            m_TaskView.AfterSelect += delegate { showTask(); };
            m_TaskView.AllowDrop = true;
            // The dragged TreeNode itself is the drag data, which dropTarget and TaskView_DragDrop
            // read back by type.
            m_TaskView.ItemDrag += delegate(object sender, ItemDragEventArgs e) { DoDragDrop(e.Item, DragDropEffects.Move); };
            // Shows the move effect only over a valid target, using the same test as the drop.
            m_TaskView.DragOver += delegate(object sender, DragEventArgs e) { e.Effect = dropTarget(e) == null ? DragDropEffects.None : DragDropEffects.Move; };
            m_TaskView.DragDrop += new DragEventHandler(TaskView_DragDrop);
        }

        /// <summary>
        /// 右键菜单打开时选中鼠标下的节点
        /// </summary>
        private static void selectAtCursor(TreeView View)
        {
            // Over empty space GetNodeAt returns null, which clears the selection.
            View.SelectedNode = View.GetNodeAt(View.PointToClient(Cursor.Position));
        }

        private INFO_Task selectedTask()
        {
            return m_TaskView.SelectedNode == null ? null : (INFO_Task)m_TaskView.SelectedNode.Tag;
        }

        private static string getStateName(int State)
        {
            // The index is the State code; codes outside 0 to 3 give an empty name.
            string[] Names = { "已取消", "进行中", "已完成", "已逾期" };
            return State >= 0 && State < Names.Length ? Names[State] : "";
        }

        private void showTask()
        {
            INFO_Task Task = selectedTask();
            if (Task == null)
            {
                m_Detail.Text = "";
                return;
            }
            string Detail = Task.ToString() + Environment.NewLine + "状态:" + getStateName(Task.State)
                + (Task.SealState == 1 ? " (已封存)" : "") + Environment.NewLine + Environment.NewLine + Task.Des;
            // Completion time and result appear only for finished tasks.
            if (Task.State == 2)
            {
                Detail += Environment.NewLine + Environment.NewLine + "完成时间:" + Task.getFormatedCompleteTime()
                    + Environment.NewLine + "任务结果:" + Task.Result;
            }
            m_Detail.Text = Detail;
        }

        /// <summary>
        /// 重新读取任务和统计信息
        /// </summary>
        public void RefreshView()
        {
            // Remembers the selected Id so the same task is selected again after the tree is
            // rebuilt from the new objects.
            INFO_Task Selected = selectedTask();
            int SelectedId = Selected == null ? Const.NullIntId : Selected.Id;
            INFO_TaskList TaskList = EventGetTaskList();
            // The map is filled completely before any node is built, because root placement checks
            // parents against it.
            m_Tasks.Clear();
            for (int i = 0; i < TaskList.size(); i++)
            {
                INFO_Task Task = (INFO_Task)TaskList.getInfo(i);
                m_Tasks[Task.Id] = Task;
            }
            m_TaskView.BeginUpdate();
            // addTaskNode restores the selection if the remembered Id is still present; otherwise
            // it stays empty.
            m_TaskView.SelectedNode = null;
            m_TaskView.Nodes.Clear();
            // In list mode every task becomes a flat top-level node; in tree mode, with task 1
            // (parent 0, not loaded) and task 2 (parent 1), only 1 is a root and 2 nests under it.
            for (int i = 0; i < TaskList.size(); i++)
            {
                INFO_Task Task = (INFO_Task)TaskList.getInfo(i);
                // 树形视图中父任务不在列表中的任务也放在顶层，不隐藏任何任务
                if (m_ViewMode == VIEWMODETYPE.LIST || !m_Tasks.ContainsKey(Task.ParentId))
                {
                    addTaskNode(m_TaskView.Nodes, Task, TaskList, SelectedId);
                }
            }
            m_TaskView.ExpandAll();
            m_TaskView.EndUpdate();
            // Refreshes the detail pane for the restored selection, or clears it.
            showTask();

            INFO_Statistic Statistic = EventGetStatistic();
            m_Statistic.Text = "任务总数:" + Statistic.TotalTasks + "   进行中:" + Statistic.ActiveTasks
                + "   已完成:" + Statistic.FinishedTasks + "   已取消:" + Statistic.CanceledTasks
                + "   已逾期:" + Statistic.OverDueTasks;
        }

        private void addTaskNode(TreeNodeCollection Nodes, INFO_Task Task, INFO_TaskList TaskList, int SelectedId)
        {
            // In-progress tasks get no state tag; others show the state name in brackets after the
            // priority name.
            string State = Task.State == 1 ? "" : "[" + getStateName(Task.State) + "]";
            TreeNode Node = Nodes.Add(Task.PRIName + State + Task.Title + (Task.SealState == 1 ? " [已封存]" : ""));
            Node.Tag = Task;
            // Overdue tasks are red, other tasks not in progress are gray.
            if (Task.State == 3)
            {
                Node.ForeColor = Color.Red;
            }
            else if (Task.State != 1)
            {
                Node.ForeColor = Color.Gray;
            }
            if (Task.Id == SelectedId)
            {
                m_TaskView.SelectedNode = Node;
            }
            if (m_ViewMode == VIEWMODETYPE.TREE)
            {
                // Children come from the full list by ParentId, recursing to any depth; in list
                // mode none are nested.
                INFO_TaskList SubList = TaskList.getSubListByParentId(Task.Id);
                for (int i = 0; i < SubList.size(); i++)
                {
                    addTaskNode(Node.Nodes, (INFO_Task)SubList.getInfo(i), TaskList, SelectedId);
                }
            }
        }

        /// <summary>
        /// 拖放的目标任务；不能放到自身或自身的子任务上
        /// </summary>
        private INFO_Task dropTarget(DragEventArgs e)
        {
            TreeNode Dragged = (TreeNode)e.Data.GetData(typeof(TreeNode));
            TreeNode Target = m_TaskView.GetNodeAt(m_TaskView.PointToClient(new Point(e.X, e.Y)));
            if (Dragged == null || Target == null)
            {
                return null;
            }
            int DraggedId = ((INFO_Task)Dragged.Tag).Id;
            INFO_Task Task = (INFO_Task)Target.Tag;
            // Walks from the target up through parents found in m_Tasks; meeting the dragged task
            // means the target is that task or lies below it, e.g. dragging task 1 onto its
            // grandchild 4 (4 to 2 to 1) is refused. The walk ends at a parent that is not loaded.
            for (INFO_Task Parent = Task; Parent != null; Parent = m_Tasks.ContainsKey(Parent.ParentId) ? m_Tasks[Parent.ParentId] : null)
            {
                if (Parent.Id == DraggedId)
                {
                    return null;
                }
            }
            return Task;
        }

        private void TaskView_DragDrop(object sender, DragEventArgs e)
        {
            INFO_Task Target = dropTarget(e);
            if (Target != null && EventDragTask != null)
            {
                EventDragTask(Target, (INFO_Task)((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag);
                // Rebuilds the tree at once so it shows whatever the handler changed.
                RefreshView();
            }
        }

        #endregion

        #region 知识视图

        private void initKnowledgeView()
        {
            addItem(m_KnowledgeMenu.Items, "添加知识目录", delegate { if (EventAddTopKnowledge != null) EventAddTopKnowledge(); });
            // Catalog and article items are grouped so the Opening handler can show only the group
            // matching the clicked node; the top-level catalog item stays visible.
            ToolStripItem[] CatalogItems =
            {
                addItem(m_KnowledgeMenu.Items, "添加子目录", delegate { if (EventAddSubKnowledge != null) EventAddSubKnowledge(selectedCatalog()); }),
                addItem(m_KnowledgeMenu.Items, "添加知识文章", delegate { if (EventAddKnowledge != null) EventAddKnowledge(selectedCatalog()); }),
                addItem(m_KnowledgeMenu.Items, "编辑目录", delegate { if (EventEditKCatalog != null) EventEditKCatalog(selectedCatalog()); }),
                addItem(m_KnowledgeMenu.Items, "删除目录", delegate
                {
                    INFO_KnowledgeCatalog Catalog = selectedCatalog();
                    // Asks for confirmation, then passes only the catalog Id.
                    if (confirm("是否删除知识目录:" + Catalog.CatalogName + "?") && EventDelKnowledgeCatalog != null) EventDelKnowledgeCatalog(Catalog.Id);
                })
            };
            ToolStripItem[] ArticleItems =
            {
                addItem(m_KnowledgeMenu.Items, "浏览文章", delegate { viewArticle(); }),
                addItem(m_KnowledgeMenu.Items, "编辑文章", delegate { if (EventEditKArticle != null) EventEditKArticle(selectedArticle()); }),
                addItem(m_KnowledgeMenu.Items, "删除文章", delegate
                {
                    INFO_KnowledgeArticle Article = selectedArticle();
                    if (confirm("是否删除知识文章:" + Article.Title + "?") && EventDelKArticle != null) EventDelKArticle(Article);
                })
            };
            m_KnowledgeMenu.Opening += delegate
            {
                selectAtCursor(m_KnowledgeView);
                // Both lookups use as-casts, so at most one group shows; over empty space only the
                // top-level catalog item remains.
                foreach (ToolStripItem Item in CatalogItems) Item.Visible = selectedCatalog() != null;
                foreach (ToolStripItem Item in ArticleItems) Item.Visible = selectedArticle() != null;
            };
            m_KnowledgeView.ContextMenuStrip = m_KnowledgeMenu;
            m_KnowledgeView.NodeMouseDoubleClick += delegate { viewArticle(); };
            m_KnowledgeView.AfterSelect += delegate
            {
                INFO_KnowledgeArticle Article = selectedArticle();
                INFO_KnowledgeCatalog Catalog = selectedCatalog();
                // Articles show title and content, catalogs name and description, and anything
                // else blanks the pane.
                m_Article.Text = Article != null ? Article.Title + Environment.NewLine + Environment.NewLine + Article.Content
                    : Catalog != null ? Catalog.CatalogName + Environment.NewLine + Environment.NewLine + Catalog.Des : "";
            };
        }

        private bool confirm(string Text)
        {
            // Uses the window caption as the message box title.
            return MessageBox.Show(Text, this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes;
        }

        private INFO_KnowledgeCatalog selectedCatalog()
        {
            // as yields null when the node holds an article, which lets one tree mix both kinds.
            return m_KnowledgeView.SelectedNode == null ? null : m_KnowledgeView.SelectedNode.Tag as INFO_KnowledgeCatalog;
        }

        private INFO_KnowledgeArticle selectedArticle()
        {
            return m_KnowledgeView.SelectedNode == null ? null : m_KnowledgeView.SelectedNode.Tag as INFO_KnowledgeArticle;
        }

        private void viewArticle()
        {
            INFO_KnowledgeArticle Article = selectedArticle();
            if (Article != null && EventViewKArticle != null)
            {
                EventViewKArticle(Article);
            }
        }

        /// <summary>
        /// 重新读取知识目录和知识文章
        /// </summary>
        public void RefreashKnowledgeView()
        {
            INFO_KnowledgeCatalogList Catalogs = EventGetKnowledgeList();
            INFO_KnowledgeArticleList Articles = EventGetKArticleList();
            // Catalog Ids are collected first so roots can be found: a catalog whose parent Id
            // matches no loaded catalog goes on the top level.
            HashSet<int> CatalogIds = new HashSet<int>();
            for (int i = 0; i < Catalogs.size(); i++)
            {
                CatalogIds.Add(((INFO_KnowledgeCatalog)Catalogs.getInfo(i)).Id);
            }
            m_KnowledgeView.BeginUpdate();
            m_KnowledgeView.Nodes.Clear();
            for (int i = 0; i < Catalogs.size(); i++)
            {
                INFO_KnowledgeCatalog Catalog = (INFO_KnowledgeCatalog)Catalogs.getInfo(i);
                if (!CatalogIds.Contains(Catalog.ParentCatalogId))
                {
                    addCatalogNode(m_KnowledgeView.Nodes, Catalog, Catalogs, Articles);
                }
            }
            m_KnowledgeView.ExpandAll();
            m_KnowledgeView.EndUpdate();
            // Clearing the nodes drops the selection, so the pane is emptied too.
            m_Article.Text = "";
        }

        private void addCatalogNode(TreeNodeCollection Nodes, INFO_KnowledgeCatalog Catalog, INFO_KnowledgeCatalogList Catalogs, INFO_KnowledgeArticleList Articles)
        {
            TreeNode Node = Nodes.Add(Catalog.CatalogName);
            Node.Tag = Catalog;
            // Subcatalogs are added before articles, so under each catalog its child catalogs come
            // first and its articles, in blue, follow.
            INFO_KnowledgeCatalogList SubList = Catalogs.getSubListByParentId(Catalog.Id);
            for (int i = 0; i < SubList.size(); i++)
            {
                addCatalogNode(Node.Nodes, (INFO_KnowledgeCatalog)SubList.getInfo(i), Catalogs, Articles);
            }
            INFO_KnowledgeArticleList ArticleList = Articles.getSubListByCatalogId(Catalog.Id);
            for (int i = 0; i < ArticleList.size(); i++)
            {
                INFO_KnowledgeArticle Article = (INFO_KnowledgeArticle)ArticleList.getInfo(i);
                TreeNode ArticleNode = Node.Nodes.Add(Article.Title);
                ArticleNode.Tag = Article;
                ArticleNode.ForeColor = Color.Blue;
            }
        }

        #endregion

        /// <summary>
        /// 显示任务视图和知识视图
        /// </summary>
        public void Init()
        {
            // Task view first, then knowledge view, so all the getter events fire here.
            RefreshView();
            RefreashKnowledgeView();
        }
    }
}
