/*
 * Entry point: runs LG_Task.checkAllTask, then Core_Main.Run.
 */
using System;
using PersonalTasks.CORE;
using PersonalTasks.LOGIC;

namespace PersonalTasks
{
    /// <summary>
    /// 程序入口
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Windows Forms drag and drop needs a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // 启动时标记逾期任务
            new LG_Task().checkAllTask();
            new Core_Main().Run();
        }
    }
}
