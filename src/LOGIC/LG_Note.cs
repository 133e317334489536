/*
 * Adds, lists and edits notes tied to a task id by filling an INFO_Note or a NoteSeeker and
 * passing it to the note DAO from DAOFactory. Each method gets a fresh DAO, so no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using PersonalTasks.INFO;
using PersonalTasks.DAO;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.COMMON;

namespace PersonalTasks.LOGIC
{
    public class LG_Note
    {
        public LG_Note() { }
        /// <summary>
        /// Add a Note
        /// </summary>
        /// <param Name="TaskId"></param> 
        /// <param Name="Content"></param>
        public void AddNote(int TaskId, String Content)
        {
            INFO_Note info = new INFO_Note();
            info.TaskId = TaskId;
            info.Content = Utility.cleanString(Content);
            info.CreateTime = Utility.now();
            // New notes always start with State 1, and ListNoteByTaskId sets no state filter, so
            // it returns a task's notes whatever their state.
            info.State = 1;
            BDAO dao = DAOFactory.createNoteDao();
            dao.add(info);
        }
        /// <summary>
        /// List Notes By TaskId
        /// </summary>
        /// <param Name="TaskId"></param>
        public INFO_NoteList ListNoteByTaskId(int TaskId)
        {
            NoteSeeker Seeker = new NoteSeeker();
            Seeker.TaskId = TaskId;
            BDAO dao = DAOFactory.createNoteDao();
            return (INFO_NoteList)dao.list(Seeker);
        }
        /// <summary>
        /// Edit Note
        /// </summary>
        /// <param name="NoteId"></param>
        public void EditNote(int NoteId,String Content)
        {
            NoteSeeker Seeker = new NoteSeeker();
            Seeker.Id = NoteId;
            // Only Content is set on this INFO_Note, and the seeker matches by note id alone.
            INFO_Note info = new INFO_Note();
            info.Content = Utility.cleanString(Content);
            BDAO dao = DAOFactory.createNoteDao();
            dao.update(info,Seeker);
        }
    }
}
