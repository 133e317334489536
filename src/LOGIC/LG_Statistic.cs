using PersonalTasks.COMMON;
using PersonalTasks.INFO;
using PersonalTasks.DAO.UTILITY;
namespace PersonalTasks.LOGIC
{
    public class LG_Statistic
    {
        public LG_Statistic() { }
        /// <summary>
        /// Get the statistic information of the tasks
        /// </summary>
        /// <returns></returns>
        public INFO_Statistic getStatistic()
        {
            int TotalTask, ActiveTask, CompleteTask, OverTimeTask, DeletedTask;

            //Get the total number of records
            DAO.BDAO Dao = DAO.DAOFactory.createTaskDao();
            TaskSeeker Seeker = new TaskSeeker();
            // An empty seeker has no state filter, so the total also includes cancelled tasks and
            // tasks in any other state.
            TotalTask = Dao.count(Seeker);

            //Get the number of active task
            Seeker = new TaskSeeker();
            // Each count uses a fresh seeker, because states added to one seeker accumulate and
            // would widen the next count.
            Seeker.addState(1);
            ActiveTask = Dao.count(Seeker);

            //Get the number of complete task
            Seeker = new TaskSeeker();
            Seeker.addState(2);
            CompleteTask = Dao.count(Seeker);

            //Get the number of overtime task
            Seeker = new TaskSeeker();
            Seeker.addState(3);
            OverTimeTask = Dao.count(Seeker);

            //Get the number of deleted task
            Seeker = new TaskSeeker();
            // State 0 is what cancelTask writes, so this counts cancelled tasks as deleted.
            Seeker.addState(0);
            DeletedTask = Dao.count(Seeker);

            //Create and return the information
            return new INFO_Statistic(TotalTask, ActiveTask,CompleteTask,DeletedTask,OverTimeTask);
        }
    }
}
