/*
 * Checks note handling through LG_Note, using the task helpers inherited from FreshDatabase: notes
 * go onto two tasks, one task's notes are listed, then one note is edited and the list is read
 * again.
 */
using Xunit;
using PersonalTasks.INFO;
using PersonalTasks.LOGIC;

namespace PersonalTasks.Tests
{
    public class NoteTests : FreshDatabase
    {
        [Fact]
        public void AddListAndEditNotes()
        {
            int Id = addTask(0, "t");
            int Other = addTask(0, "other");
            LG_Note Logic = new LG_Note();
            Logic.AddNote(Id, "first");
            Logic.AddNote(Id, "second");
            Logic.AddNote(Other, "elsewhere");

            // The note on the other task must not appear, so the list holds exactly two, in the
            // order added, each starting at State 1.
            INFO_NoteList Notes = Logic.ListNoteByTaskId(Id);
            Assert.Equal(2, Notes.size());
            INFO_Note First = (INFO_Note)Notes.getInfo(0);
            Assert.Equal("first", First.Content);
            Assert.Equal(1, First.State);

            Logic.EditNote(First.Id, "changed");
            Notes = Logic.ListNoteByTaskId(Id);
            Assert.Equal("changed", ((INFO_Note)Notes.getInfo(0)).Content);
            Assert.Equal("second", ((INFO_Note)Notes.getInfo(1)).Content);
            Assert.Equal(Id, ((INFO_Note)Notes.getInfo(0)).TaskId);
        }
    }
}
