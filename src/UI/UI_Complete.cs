/*
 * Dialog for finishing a task: shows the task title in the caption and, on OK, raises EventOk with
 * the result text, which may be empty because no field is checked as required.
 */
using System.Windows.Forms;
using PersonalTasks.INFO;

namespace PersonalTasks.UI
{
    /// <summary>
    /// 完成任务对话框：填写任务结果
    /// </summary>
    public class UI_Complete : UI_Dialog
    {
        public delegate void OnOk(string Result);
        public event OnOk EventOk;

        TextBox m_Result = new TextBox();

        public UI_Complete(INFO_Task Task) : base("完成任务:" + Task.Title, 380)
        {
            addField("任务结果:", m_Result, 100);
            addButtons("完成", "取消");
        }

        protected override bool accept()
        {
            if (EventOk != null)
            {
                EventOk(m_Result.Text);
            }
            return true;
        }
    }
}
