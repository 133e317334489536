/*
 * Edits an existing task: the window is prefilled from the task via Init, Run shows and then
 * disposes it, and on OK the handler saves the values before re-checking the overdue state,
 * invalidating Core_Main's statistics and raising EventEditTaskOk, in that order so each later
 * step sees the saved dates.
 */
using System;
using PersonalTasks.INFO;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 编辑任务核心模块
    /// </summary>
    public class Core_Edit
    {
        // 编辑任务成功后触发事件
        public delegate void OnEditTaskOk();
        public event OnEditTaskOk EventEditTaskOk;

        INFO_Task m_Task;               // 待编辑的任务
        UI_EditTask EditTaskFrm;        // 任务窗口

        public Core_Edit(INFO_Task Task)
        {
            m_Task = Task;
            EditTaskFrm = new UI_EditTask("编辑任务");
            EditTaskFrm.Init(Task);
            EditTaskFrm.EventOk += new UI_EditTask.OnOk(EditTaskFrm_EventOk);
        }

        /// <summary>
        /// 运行编辑任务窗口
        /// </summary>
        public void Run()
        {
            EditTaskFrm.ShowDialog();
            EditTaskFrm.Dispose();
        }

        private void EditTaskFrm_EventOk(string Title, string Des, DateTime StartTime, DateTime DueTime, int PRI)
        {
            LG_Task TaskLogic = new LG_Task();
            // The window reports title and description first, but EditTask wants the Id and both
            // times before them, so keep the argument order in step if either signature changes.
            TaskLogic.EditTask(m_Task.Id, StartTime, DueTime, Title, Des, PRI);
            // 结束时间改变后重新检查是否逾期
            TaskLogic.checkTaskById(m_Task.Id);
            // 逾期状态可能改变，统计信息失效
            Core_Main.invalidStatistic();
            if (EventEditTaskOk != null)
            {
                EventEditTaskOk();
            }
        }
    }
}
