/*
 * Marks one task finished through a dialog: the constructor builds a UI_Complete around the task
 * and hooks its OK event, Run shows it modally and disposes it, and on OK the result text the user
 * entered is recorded for the task's Id through LG_Task.FinishTask, after which EventCompleteOk is
 * raised for subscribers.
 */
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 完成任务核心模块
    /// </summary>
    public class Core_Complete
    {
        // 完成任务成功后触发事件
        public delegate void OnCompleteOk();
        public event OnCompleteOk EventCompleteOk;

        INFO_Task m_Task;               // 待完成的任务
        UI_Complete CompleteFrm;        // 完成任务窗口

        public Core_Complete(INFO_Task Task)
        {
            m_Task = Task;
            CompleteFrm = new UI_Complete(Task);
            CompleteFrm.EventOk += new UI_Complete.OnOk(CompleteFrm_EventOk);
        }

        /// <summary>
        /// 运行完成任务窗口
        /// </summary>
        public void Run()
        {
            CompleteFrm.ShowDialog();
            CompleteFrm.Dispose();
        }

        private void CompleteFrm_EventOk(string Result)
        {
            LG_Task TaskLogic = new LG_Task();
            TaskLogic.FinishTask(m_Task.Id, Result);
            if (EventCompleteOk != null)
            {
                EventCompleteOk();
            }
        }
    }
}
