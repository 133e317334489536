/*
 * Wraps the task-filter dialog: it shows the dialog modally with the current seeker and view-mode
 * code, then relays the dialog's reset request unchanged through EventResetSeeker to Core_Main.
 */
using PersonalTasks.INFO;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.UI;

namespace PersonalTasks.CORE
{
    public class Core_TaskAdapter
    {
        public delegate void OnResetSeeker(TaskSeeker Seeker,int ViewModeType);
        public event OnResetSeeker EventResetSeeker;

        UI_TaskAdapter TaskAdapterFrm;

        public Core_TaskAdapter(TaskSeeker Seeker,int ViewModeType)
        {
            TaskAdapterFrm = new UI_TaskAdapter(Seeker,ViewModeType);
            TaskAdapterFrm.EventResetSeeker += new UI_TaskAdapter.OnResetSeeker(TaskAdapterFrm_EventResetSeeker);
        }

        public  void Run()
        {
            TaskAdapterFrm.ShowDialog();
            TaskAdapterFrm.Dispose();
        }

        /// <summary>
        /// Passes the seeker and view-mode code through untouched; if there is no subscriber, the
        /// request is dropped.
        /// </summary>
        private void TaskAdapterFrm_EventResetSeeker(TaskSeeker Seeker, int ViewModeType)
        {
            if (EventResetSeeker!=null)
            {
                EventResetSeeker(Seeker,ViewModeType);
            }
        }
    }
}
