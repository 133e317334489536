/*
 * Test base that rebuilds Tasks.tsk from the Tasks.sql schema before every test and offers helpers
 * to read and add tasks. Tests share that file, so the assembly-wide setting above keeps them from
 * running in parallel.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.INFO;
using PersonalTasks.LOGIC;

// Every test uses Tasks.tsk in the working folder, where DBFace opens it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PersonalTasks.Tests
{
    /// <summary>
    /// Gives each test a fresh Tasks.tsk made from the program's schema.
    /// </summary>
    public abstract class FreshDatabase
    {
        /// <summary>
        /// xUnit creates a new test class instance for each test, so this constructor gives every
        /// test an empty database. File.Delete does not throw when the file is missing.
        /// </summary>
        protected FreshDatabase()
        {
            File.Delete("Tasks.tsk");
            string Schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Tasks.sql"));
            using (SqliteConnection Connection = new SqliteConnection("Data Source=Tasks.tsk"))
            {
                Connection.Open();
                // The whole schema file is executed as one command.
                new SqliteCommand(Schema, Connection).ExecuteNonQuery();
            }
        }

        protected static INFO_Task task(int Id)
        {
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.Id = Id;
            INFO_TaskList List = new LG_Task().getTaskListBySeeker(Seeker);
            // Returns null when no task has that Id.
            return List.size() == 0 ? null : (INFO_Task)List.getInfo(0);
        }

        protected static int lastTaskId()
        {
            TaskSeeker Seeker = new TaskSeeker();
            Seeker.orderBy("Id", false);
            // Takes the first row of the list ordered on Id with the false flag. addTask relies on
            // that row being the task it has just inserted.
            return ((INFO_Task)new LG_Task().getTaskListBySeeker(Seeker).getInfo(0)).Id;
        }

        protected static int addTask(int ParentId, string Title)
        {
            // Adds a task with empty content, DateTime.MinValue for both dates and 2 as the last
            // argument, then looks its Id up afterwards.
            new LG_Task().addNewTask(ParentId, Title, "", DateTime.MinValue, DateTime.MinValue, 2);
            return lastTaskId();
        }
    }
}
