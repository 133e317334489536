/*
 * Manages a tree of tasks linked through ParentId, covering creation, editing, finishing, moving,
 * cancelling, sealing, reopening and keeping state 3 in step with the due date. Each method builds
 * a TaskSeeker as the filter and, for writes, a partly filled INFO_Task, then hands both to a task
 * DAO from DAOFactory. The live states 1, 2 and 3 appear in most filters, and cancelTask sets
 * state 0. cancelTask, seal and UnSealTask walk down the tree recursively.
 */
using System; 
using System.Collections.Generic;
using PersonalTasks.COMMON;
using PersonalTasks.DAO;
using PersonalTasks.INFO;
using PersonalTasks.DAO.UTILITY;

namespace PersonalTasks.LOGIC {
    public class LG_Task {
        public LG_Task() { }

        /// <summary>
        /// Get TaskList By $Seeker
        /// </summary>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public INFO_TaskList getTaskListBySeeker(TaskSeeker Seeker)
        {
            // The seeker is used as given, and the cast throws if the DAO returns another list
            // type.
            BDAO dao = DAOFactory.createTaskDao();
            return (INFO_TaskList)dao.list(Seeker);
        }

        /// <summary>
        /// Get Top Tasks' Id
        /// </summary>
        /// <returns></returns>
        public INFO_List getTopTasks()
        {
            BDAO dao = DAOFactory.createTaskDao();
            // Selects unsealed tasks in state 1, 2 or 3 whose ParentId is 0, leaving out state 0
            // tasks and all deeper levels.
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.addState(1);
            Seeker.addState(2);
            Seeker.addState(3);
            Seeker.addSealState(0);
            Seeker.ParentId = 0;
            return dao.list(Seeker);
        }
        public void cancelTask(int TaskId)
        {
            // The task is set to state 0 first and then its live children are cancelled. A
            // cancelled task drops out of the 1 to 3 filter, so the recursion does not visit it
            // again.
            INFO_Task Info = new INFO_Task();
            Info.State = 0;
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = TaskId;
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info, Seeker);
            cancelTaskByParentId(TaskId);
        }
        public void cancelTaskByParentId(int ParentId)
        {
            TaskSeeker Seeker = new TaskSeeker();
            // Only Id is read from each child, so the seeker asks for that column alone. Each
            // child goes back through cancelTask, which recurses further down.
            Seeker.addColumn("Id");
            Seeker.addState(1);
            Seeker.addState(2);
            Seeker.addState(3);
            Seeker.ParentId = ParentId;
            BDAO dao = DAOFactory.createTaskDao();
            INFO_List List=dao.list(Seeker);
            for (int i = 0, Length = List.size(); i < Length; i++)
            {
                INFO_Task Info = (INFO_Task)List.getInfo(i);
                cancelTask(Info.Id);
            }
        }
        public void addNewTask(int ParentId, String Title, String Des, DateTime StartTime, DateTime DueTime, int PRI)
        {
            INFO_Task Info = new INFO_Task();
            Info.ParentId = ParentId;
            Info.Title = Utility.cleanString(Title);
            Info.Des = Utility.cleanString(Des);
            Info.StartTime = StartTime;
            Info.DueTime = DueTime;
            Info.PRI = PRI;
            // New tasks start in state 1 and unsealed, so getTaskList and getSubTasks include them
            // at once.
            Info.State = 1;
            Info.SealState = 0;
            Info.CreateTime = DateTime.Now;
            BDAO dao = DAOFactory.createTaskDao();
            dao.add(Info);
        }
        private bool isOverTime(System.DateTime TimeBuffer)
        {
            // Compares calendar dates only. A task due on the 5th at 23:59 is not overtime on the
            // 5th, and it becomes overtime from the 6th.
            System.DateTime TimeNow = Utility.now();
            return TimeBuffer.Date.CompareTo(TimeNow.Date) < 0;
        }
        public INFO_List getSubTasks(int Id)
        {
            // Returns the direct children in state 1, 2 or 3, whether sealed or not. seal and
            // UnSealTask use it to walk the tree.
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.addState(1);
            Seeker.addState(2);
            Seeker.addState(3);
            Seeker.ParentId = Id;
            BDAO dao = DAOFactory.createTaskDao();
            return dao.list(Seeker);
        }
        /// <summary>
        /// Get Task List (Sealed Tasks won't show)
        /// </summary>
        /// <Date>2005-10-26 23:02</Date>
        /// <returns></returns>
        public INFO_TaskList getTaskList()
        {
            // Unlike getTopTasks there is no ParentId filter, so unsealed live tasks at every
            // level are returned.
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.addState(1);
            Seeker.addState(2);
            Seeker.addState(3);
            Seeker.addSealState(0);
            BDAO dao = DAOFactory.createTaskDao();
            return (INFO_TaskList)dao.list(Seeker);
        }
        /// <summary>
        /// to Finish a Task
        /// Date: 2006-4-5 22:25
        /// </summary>
        /// <param name="Id"></param>
        public void FinishTask(int Id, String Result)
        {
            // The seeker matches by id with no state filter, so a task in any state, including 0,
            // becomes state 2 and is stamped with the current time.
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = Id;
            INFO_Task Info = new INFO_Task();
            Info.State = 2;
            Info.CompleteTime = Utility.now();
            Info.Result = Utility.cleanString(Result);
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info, Seeker);
        }
        public void checkTaskById(int Id)
        {
            BDAO dao = DAOFactory.createTaskDao();
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = Id;
            Seeker.addState(1); Seeker.addState(3);
            // getInfo finds the task only while it is in state 1 or 3. Finished or cancelled tasks
            // give null and are left alone.
            INFO_Task Info = (INFO_Task)dao.getInfo(Seeker);
            if (Info != null)
            {
                //如果任务状态为搁置或者逾期,切遇到了不存在限定时间的任务
                if ((Info.State == 1 || Info.State == 3) && Info.lDueTime == 0)
                {
                    // A task whose lDueTime is 0 is handled first and returns early, so the date
                    // checks below never run for it. It is put back to state 1 even if it was in
                    // state 3.
                    TaskSeeker UpdateSeeker = new TaskSeeker();
                    UpdateSeeker.Id = Info.Id;
                    INFO_Task UpdateInfo = new INFO_Task();
                    UpdateInfo.State = 1;
                    dao.update(UpdateInfo, UpdateSeeker);
                    return;
                }
                //如果任务状态为搁置,并且由于某种原因已经达到了逾期时间
                if (Info.State == 1 && isOverTime(Info.DueTime))
                {
                    // Example: a task in state 1 that was due yesterday makes isOverTime return
                    // true, so it moves to state 3.
                    TaskSeeker UpdateSeeker = new TaskSeeker();
                    UpdateSeeker.Id = Info.Id;
                    INFO_Task UpdateInfo = new INFO_Task();
                    UpdateInfo.State = 3;
                    dao.update(UpdateInfo, UpdateSeeker);
                    return;
                }
                //如果任务状态设为逾期,但是逾期时间却还没有到
                if (Info.State == 3 && !isOverTime(Info.DueTime))
                {
                    // Example: a task in state 3 that is now due today or later makes isOverTime
                    // return false, so it goes back to state 1.
                    TaskSeeker UpdateSeeker = new TaskSeeker();
                    UpdateSeeker.Id = Info.Id;
                    INFO_Task UpdateInfo = new INFO_Task();
                    UpdateInfo.State = 1;
                    dao.update(UpdateInfo, UpdateSeeker);
                }
            }
        }
        public void checkAllTask()
        {
            BDAO dao = DAOFactory.createTaskDao();
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.addState(1); Seeker.addState(2); Seeker.addState(3);
            INFO_List List = dao.list(Seeker);
            // Only state 1 tasks with a due time move into state 3. Unlike checkTaskById, this
            // never returns a state 3 task to 1, and state 2 rows are listed but skipped.
            for (int i = 0; i < List.size(); i++)
            {
                INFO_Task Info = (INFO_Task)List.getInfo(i);
                if (Info.State == 1 && Info.lDueTime != 0 && isOverTime(Info.DueTime))//如果任务状态为搁置,并且由于某种原因已经达到了逾期时间
                {
                    TaskSeeker UpdateSeeker = new TaskSeeker();
                    UpdateSeeker.Id = Info.Id;
                    INFO_Task UpdateInfo = new INFO_Task();
                    UpdateInfo.State = 3;
                    dao.update(UpdateInfo, UpdateSeeker);
                }
            }
        }
        public void EditTask(int Id, DateTime StartTime, DateTime DueTime, String Title, String Des, int PRI)
        {
            // The dates, the cleaned title and description, and the priority are written by id.
            // State is not set, so changing DueTime leaves a task in state 1 or 3 as it was until
            // checkTaskById corrects it.
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = Id;
            INFO_Task Info = new INFO_Task();
            Info.StartTime = StartTime;
            Info.DueTime = DueTime;
            Info.Title = Utility.cleanString(Title);
            Info.Des = Utility.cleanString(Des);
            Info.PRI = PRI; 
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info, Seeker);
        }
        public void seal(int Id)
        {
            // The task is marked sealed, and then each live child is sealed through getSubTasks,
            // so the whole subtree drops out of getTaskList and getTopTasks.
            BDAO dao = DAOFactory.createTaskDao();
            TaskSeeker Seeker=new TaskSeeker();
            Seeker.Id = Id;
            INFO_Task Info=new INFO_Task();
            Info.SealState=1;
            dao.update(Info, Seeker);
            INFO_List List=getSubTasks(Id);
            for (int i = 0; i < List.size(); i++)
            {
                Info=(INFO_Task)List.getInfo(i); 
                seal(Info.Id);
            }
        }
        public void MoveTask(int draggedTaskId, int ParentId)
        {
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = draggedTaskId;
            INFO_Task Info = new INFO_Task();
            // Only ParentId changes. The moved task's children keep their link to it and move with
            // it.
            Info.ParentId = ParentId;
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info,Seeker);
        }
        public void ActiveTask(int TaskId)
        {
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = TaskId;
            // The state 2 filter means only finished tasks are reopened to state 1. Ids in other
            // states match nothing and stay unchanged.
            Seeker.addState(2);
            INFO_Task Info = new INFO_Task();
            Info.State = 1;
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info, Seeker);
        }
        public void UnSealTask(int TaskId)
        {
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = TaskId;
            // The update matches only sealed tasks, but the children are walked whatever it
            // matched, so a sealed child under an unsealed parent is still unsealed.
            Seeker.addSealState(1);
            INFO_Task Info = new INFO_Task();
            Info.SealState = 0;
            BDAO dao = DAOFactory.createTaskDao();
            dao.update(Info, Seeker);
            INFO_List List=getSubTasks(TaskId);
            for (int i = 0; i < List.size(); i++)
            {
                Info = (INFO_Task)List.getInfo(i);
                UnSealTask(Info.Id);
            }
        }
    }
}
