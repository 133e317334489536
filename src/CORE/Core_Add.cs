/*
 * Drives the add-task dialog: the constructor creates a UI_EditTask with the given caption and
 * subscribes to its OK event, Run shows it modally and then disposes it, and the OK handler saves
 * the entered fields through LG_Task.addNewTask under m_ParentId before raising EventAddTaskOk.
 * The public constructor uses parent 0 for a root task; the protected one lets Core_AddSubTask
 * supply a parent task's Id and caption.
 */
using System;
using PersonalTasks.UI;
using PersonalTasks.LOGIC;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加根任务核心模块
    /// </summary>
    public class Core_Add
    {
        // 添加任务成功后触发事件
        public delegate void OnAddTaskOk();
        public event OnAddTaskOk EventAddTaskOk;

        int m_ParentId;                 // 新任务的父任务ID，根任务为0
        UI_EditTask AddTaskFrm;         // 任务窗口

        public Core_Add() : this(0, "添加任务")
        {
        }

        protected Core_Add(int ParentId, string Caption)
        {
            m_ParentId = ParentId;
            AddTaskFrm = new UI_EditTask(Caption);
            AddTaskFrm.EventOk += new UI_EditTask.OnOk(AddTaskFrm_EventOk);
        }

        /// <summary>
        /// 运行添加任务窗口
        /// </summary>
        public void Run()
        {
            AddTaskFrm.ShowDialog();
            AddTaskFrm.Dispose();
        }

        private void AddTaskFrm_EventOk(string Title, string Des, DateTime StartTime, DateTime DueTime, int PRI)
        {
            LG_Task TaskLogic = new LG_Task();
            TaskLogic.addNewTask(m_ParentId, Title, Des, StartTime, DueTime, PRI);
            if (EventAddTaskOk != null)
            {
                EventAddTaskOk();
            }
        }
    }
}
