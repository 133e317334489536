/*
 * Carries five task counts: total, active, finished, canceled and overdue. They are set only
 * through the constructor and exposed through read-only properties, so an instance cannot change
 * once it is built.
 */
namespace PersonalTasks.INFO
{
	/// <summary>
    /// count the number of the tasks.
	///	</summary>
	public class INFO_Statistic:IINFO
	{
        private int m_totalTasks;
        private int m_activeTasks;
        private int m_finishedTasks;
        private int m_canceledTasks;
        private int m_overDueTasks;


        /////////////////////////////////////

        public int TotalTasks
        {
            get 
            {
                return m_totalTasks;
            }
        }

        public int ActiveTasks
        {
            get 
            {
                return m_activeTasks;
            }
        }

        public int FinishedTasks
        {
            get 
            {
                return m_finishedTasks;
            }
        }

        public int CanceledTasks
        {
            get 
            {
                return m_canceledTasks;
            }
        }

        public int OverDueTasks
        {
            get 
            {
                return m_overDueTasks;
            }
        }

        /////////////////////////////////////
        
        public INFO_Statistic(int totalTasks,int activeTasks,int finishedTasks,int canceledTasks,int overDueTasks)
        {
            m_totalTasks=totalTasks;
            m_activeTasks=activeTasks;
            m_finishedTasks=finishedTasks;
            m_canceledTasks=canceledTasks;
            m_overDueTasks=overDueTasks;
        }

        /// <summary>
        /// Returns null rather than a summary, so the counts must be read through the properties.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
}
}
