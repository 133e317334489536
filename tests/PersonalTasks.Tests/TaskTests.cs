/*
 * Drives LG_Task, LG_Note and LG_Statistic through the helpers inherited from FreshDatabase and
 * reads tasks back to check the stored fields. The assertions fix the state codes: 1 active, 2
 * finished, 0 cancelled and 3 overdue, with SealState 1 for sealed. Parent id 0 marks a top-level
 * task. Cancel, seal and unseal reach descendants two levels down.
 */
using System;
using Xunit;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.INFO;
using PersonalTasks.LOGIC;

namespace PersonalTasks.Tests
{
    public class TaskTests : FreshDatabase
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own LG_Task.
        /// </summary>
        LG_Task m_Logic = new LG_Task();

        [Fact]
        public void AddTopTaskAndSubTask()
        {
            DateTime Due = new DateTime(2030, 5, 6);
            // The arguments run parent id, title, description, start, due and priority; the new id
            // is read back through lastTaskId.
            m_Logic.addNewTask(0, "top", "des", new DateTime(2030, 5, 1), Due, 1);
            int Top = lastTaskId();
            int Sub = addTask(Top, "sub");

            INFO_Task Saved = task(Top);
            Assert.Equal("top", Saved.Title);
            Assert.Equal("des", Saved.Des);
            Assert.Equal(Due, Saved.DueTime);
            // Priority 1 maps to this name, and a new task starts active and unsealed.
            Assert.Equal("(急)", Saved.PRIName);
            Assert.Equal(1, Saved.State);
            Assert.Equal(0, Saved.SealState);
            // Only tasks with parent 0 count as top tasks, so the sub-task is left out.
            Assert.Equal(1, m_Logic.getTopTasks().size());
            INFO_List Subs = m_Logic.getSubTasks(Top);
            Assert.Equal(Sub, ((INFO_Task)Subs.getInfo(0)).Id);
            Assert.Equal(1, m_Logic.getTaskList().getSubListByParentId(Top).size());
        }

        [Fact]
        public void EditTask()
        {
            int Id = addTask(0, "old");
            // EditTask takes start and due before title and description, unlike addNewTask.
            m_Logic.EditTask(Id, new DateTime(2031, 1, 2), new DateTime(2031, 2, 3), "new", "more", 3);

            INFO_Task Saved = task(Id);
            Assert.Equal("new", Saved.Title);
            Assert.Equal("more", Saved.Des);
            Assert.Equal("2031年1月2日", Saved.getFormatedStartTime());
            Assert.Equal("2031年2月3日", Saved.getFormatedDueTime());
            Assert.Equal(3, Saved.PRI);
        }

        [Fact]
        public void FinishThenReactivate()
        {
            int Id = addTask(0, "t");
            m_Logic.FinishTask(Id, "done well");
            INFO_Task Saved = task(Id);
            Assert.Equal(2, Saved.State);
            Assert.Equal("done well", Saved.Result);
            // Finishing stamps the completion time with the current day and stores the result
            // text.
            Assert.Equal(DateTime.Today, Saved.CompleteTime.Date);

            m_Logic.ActiveTask(Id);
            Assert.Equal(1, task(Id).State);
        }

        [Fact]
        public void ActiveTaskLeavesOverdueTaskAlone()
        {
            int Id = addTask(0, "t");
            INFO_Task Overdue = new INFO_Task();
            Overdue.State = 3;
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = Id;
            // State 3 is written straight through the DAO, filtered by Id, so the test can show
            // that ActiveTask leaves an overdue task unchanged.
            DAO.DAOFactory.createTaskDao().update(Overdue, Seeker);

            m_Logic.ActiveTask(Id);
            Assert.Equal(3, task(Id).State);
        }

        [Fact]
        public void CancelTaskWithItsSubTasks()
        {
            int Top = addTask(0, "top");
            int Sub = addTask(Top, "sub");
            int SubSub = addTask(Sub, "subsub");
            int Other = addTask(0, "other");

            // Cancelling reaches the child and grandchild but not an unrelated top-level task.
            m_Logic.cancelTask(Top);
            Assert.Equal(0, task(Top).State);
            Assert.Equal(0, task(Sub).State);
            Assert.Equal(0, task(SubSub).State);
            Assert.Equal(1, task(Other).State);
        }

        [Fact]
        public void SealAndUnsealWithSubTasks()
        {
            int Top = addTask(0, "top");
            int Sub = addTask(Top, "sub");
            int SubSub = addTask(Sub, "subsub");

            m_Logic.seal(Top);
            Assert.Equal(1, task(Sub).SealState);
            Assert.Equal(1, task(SubSub).SealState);
            // Sealed tasks drop out of getTaskList entirely, so none of the three is listed.
            Assert.Equal(0, m_Logic.getTaskList().size());

            m_Logic.UnSealTask(Top);
            Assert.Equal(0, task(Top).SealState);
            Assert.Equal(0, task(SubSub).SealState);
            // Unsealing the top task restores the whole chain, so all three are listed again.
            Assert.Equal(3, m_Logic.getTaskList().size());
        }

        [Fact]
        public void MoveTaskUnderAnother()
        {
            int Target = addTask(0, "target");
            int Dragged = addTask(0, "dragged");
            int Child = addTask(Dragged, "child");

            // Only the dragged task gets a new parent; its child keeps pointing at it and so moves
            // along.
            m_Logic.MoveTask(Dragged, Target);
            Assert.Equal(Target, task(Dragged).ParentId);
            Assert.Equal(Dragged, task(Child).ParentId);
        }

        [Fact]
        public void CheckAllTaskMarksOnlyPastDueActiveTasks()
        {
            // A task due yesterday that is still active becomes overdue. The task due today, the
            // one titled no due, and the finished task all keep their states.
            m_Logic.addNewTask(0, "late", "", DateTime.MinValue, DateTime.Today.AddDays(-1), 2);
            int Late = lastTaskId();
            m_Logic.addNewTask(0, "today", "", DateTime.MinValue, DateTime.Today, 2);
            int Today = lastTaskId();
            int NoDue = addTask(0, "no due");
            m_Logic.addNewTask(0, "finished", "", DateTime.MinValue, DateTime.Today.AddDays(-1), 2);
            int Finished = lastTaskId();
            m_Logic.FinishTask(Finished, "");

            m_Logic.checkAllTask();
            Assert.Equal(3, task(Late).State);
            Assert.Equal(1, task(Today).State);
            Assert.Equal(1, task(NoDue).State);
            Assert.Equal(2, task(Finished).State);
        }

        [Fact]
        public void CheckTaskByIdFollowsTheDueDate()
        {
            m_Logic.addNewTask(0, "t", "", DateTime.MinValue, DateTime.Today.AddDays(-1), 2);
            int Id = lastTaskId();
            m_Logic.checkTaskById(Id);
            Assert.Equal(3, task(Id).State);

            // Moving the due time to tomorrow makes the check return the task to active, so the
            // check works in both directions.
            m_Logic.EditTask(Id, DateTime.MinValue, DateTime.Today.AddDays(1), "t", "", 2);
            m_Logic.checkTaskById(Id);
            Assert.Equal(1, task(Id).State);

            m_Logic.EditTask(Id, DateTime.MinValue, DateTime.Today.AddDays(-1), "t", "", 2);
            m_Logic.checkTaskById(Id);
            // A MinValue due time counts as unset, which also clears the overdue state.
            m_Logic.EditTask(Id, DateTime.MinValue, DateTime.MinValue, "t", "", 2);
            m_Logic.checkTaskById(Id);
            Assert.Equal(1, task(Id).State);
        }

        [Fact]
        public void Statistic()
        {
            addTask(0, "active");
            int Finished = addTask(0, "finished");
            m_Logic.FinishTask(Finished, "");
            int Cancelled = addTask(0, "cancelled");
            addTask(Cancelled, "cancelled with its parent");
            m_Logic.cancelTask(Cancelled);
            m_Logic.addNewTask(0, "late", "", DateTime.MinValue, DateTime.Today.AddDays(-3), 2);
            m_Logic.checkAllTask();

            // Five tasks in all: the cancelled parent takes its child along, giving 2 cancelled,
            // and the late task becomes overdue after checkAllTask.
            INFO_Statistic Counts = new LG_Statistic().getStatistic();
            Assert.Equal(5, Counts.TotalTasks);
            Assert.Equal(1, Counts.ActiveTasks);
            Assert.Equal(1, Counts.FinishedTasks);
            Assert.Equal(2, Counts.CanceledTasks);
            Assert.Equal(1, Counts.OverDueTasks);
        }

        [Fact]
        public void ApostropheInTaskAndNoteReadsBackAlike()
        {
            int Id = addTask(0, "Bob's plan");
            new LG_Note().AddNote(Id, "Bob's plan");

            // Only the text around the apostrophe is pinned, so the task title and the note
            // content need only agree on how that character comes back.
            string Note = ((INFO_Note)new LG_Note().ListNoteByTaskId(Id).getInfo(0)).Content;
            Assert.Equal(Note, task(Id).Title);
            Assert.StartsWith("Bob", Note);
            Assert.EndsWith("s plan", Note);
        }
    }
}
