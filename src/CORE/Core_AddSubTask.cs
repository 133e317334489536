/*
 * Specialises Core_Add for child tasks by passing the parent's Id and a caption holding its title
 * to the base constructor; run just calls Run.
 */
using PersonalTasks.INFO;

namespace PersonalTasks.CORE
{
    /// <summary>
    /// 添加子任务核心模块
    /// </summary>
    public class Core_AddSubTask : Core_Add
    {
        public Core_AddSubTask(INFO_Task Parent) : base(Parent.Id, "添加子任务:" + Parent.Title)
        {
        }

        /// <summary>
        /// 运行添加子任务窗口
        /// </summary>
        public void run()
        {
            Run();
        }
    }
}
