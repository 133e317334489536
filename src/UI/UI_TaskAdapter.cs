/*
 * Filter dialog for the task view. It lets the user choose which task states and seal states to
 * show, and whether to show a tree or a list. The constructor ticks check boxes from an existing
 * TaskSeeker. On accept, the ticked boxes become a new seeker through createSeeker, and the view
 * mode is sent through EventResetSeeker. In both check box arrays the array index is the state
 * value, so the label order in the constructor must match the state numbering.
 */
using System.Collections;
using System.Windows.Forms;
using PersonalTasks.DAO.UTILITY;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 任务筛选对话框：选择要显示的任务状态、封存状态和视图模式
    /// </summary>
    public class UI_TaskAdapter : UI_Dialog
    {
        public delegate void OnResetSeeker(TaskSeeker Seeker, int ViewModeType);
        public event OnResetSeeker EventResetSeeker;

        CheckBox[] m_States;        // 下标即任务状态：0已取消 1进行中 2已完成 3已逾期
        CheckBox[] m_SealStates;    // 下标即封存状态：0未封存 1已封存
        RadioButton m_Tree = new RadioButton();
        RadioButton m_List = new RadioButton();

        public UI_TaskAdapter(TaskSeeker Seeker, int ViewModeType) : base("任务筛选", 400)
        {
            m_States = addChecks("任务状态:", new string[] { "已取消", "进行中", "已完成", "已逾期" }, Seeker.getState());
            m_SealStates = addChecks("封存状态:", new string[] { "未封存", "已封存" }, Seeker.getSealState());
            Panel Mode = new Panel();
            m_Tree.Text = "树形";
            m_Tree.SetBounds(0, 0, 70, 22);
            m_List.Text = "列表";
            m_List.SetBounds(70, 0, 70, 22);
            Mode.Controls.Add(m_Tree);
            Mode.Controls.Add(m_List);
            // Mode 0 selects the tree and any other value selects the list. accept() sends back
            // only 0 or 1, so an input of 5 comes back as 1.
            m_Tree.Checked = ViewModeType == 0;
            m_List.Checked = ViewModeType != 0;
            addField("视图:", Mode, 22);
            addButtons("确定", "取消");
        }

        /// <summary>
        /// Builds one row of boxes, each 70 pixels wide at i*70, so four boxes span 280 pixels. Box
        /// i is ticked when Values contains i. For example, Values {1, 3} ticks "进行中" and "已逾期".
        /// </summary>
        private CheckBox[] addChecks(string Label, string[] Names, ArrayList Values)
        {
            Panel Row = new Panel();
            CheckBox[] Boxes = new CheckBox[Names.Length];
            for (int i = 0; i < Names.Length; i++)
            {
                Boxes[i] = new CheckBox();
                Boxes[i].Text = Names[i];
                Boxes[i].Checked = Values.Contains(i);
                Boxes[i].SetBounds(i * 70, 0, 70, 22);
                Row.Controls.Add(Boxes[i]);
            }
            addField(Label, Row, 22);
            return Boxes;
        }

        /// <summary>
        /// Turns the boxes into a bool array with the same indexes, so createSeeker can read box i
        /// as state i.
        /// </summary>
        private static bool[] getChecked(CheckBox[] Boxes)
        {
            bool[] Values = new bool[Boxes.Length];
            for (int i = 0; i < Boxes.Length; i++)
            {
                Values[i] = Boxes[i].Checked;
            }
            return Values;
        }

        /// <summary>
        /// 以选中的任务状态和封存状态（下标即状态值）产生新的任务搜索器
        /// </summary>
        public static TaskSeeker createSeeker(bool[] States, bool[] SealStates)
        {
            TaskSeeker Seeker = new TaskSeeker();
            for (int i = 0; i < States.Length; i++)
            {
                if (States[i])
                {
                    Seeker.addState(i);
                }
            }
            for (int i = 0; i < SealStates.Length; i++)
            {
                if (SealStates[i])
                {
                    Seeker.addSealState(i);
                }
            }
            return Seeker;
        }

        protected override bool accept()
        {
            if (EventResetSeeker != null)
            {
                // The seeker is always built from scratch, so states that have no check box are
                // dropped. Mode is 0 for tree and 1 for list.
                EventResetSeeker(createSeeker(getChecked(m_States), getChecked(m_SealStates)), m_Tree.Checked ? 0 : 1);
            }
            return true;
        }
    }
}
