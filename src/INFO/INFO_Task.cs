/*
 * Holds one task: id and parent link, title and description, start, due, create and complete
 * times, state, priority, seal state and result. Every time is kept as both a DateTime and a long,
 * and each setter converts through Utility to refresh the other form, so either one can be
 * assigned. The constructor marks all ids, numbers and long times with the Const unset markers and
 * the strings with null; DAO_Task writes only fields that differ from these markers. The
 * formatting methods and ToString turn the title and times into Chinese display text.
 */
using System;
using System.Text;

using PersonalTasks.COMMON;

namespace PersonalTasks.INFO
{
	/// <summary>
    /// <p>INFO_Task means the task information.</p>
	///	</summary>
	public class INFO_Task:IINFO
	{
        /// <summary>
        /// 1. An INFO_TASK is identified by taskId.
        /// 2. parentId means when user considers the task is too large ,
        ///    it could be divided into few segments.
        /// 3. State is given by client program. '0' means the task is deleted.
        /// 4. SealState is the locked state of the task.
        /// 5. lStartTime,lDueTime,lCreateTime,lCompleteTime are long les-form time.
        /// </summary>
        // Private 
		private int m_Id;
        private int m_ParentId;
		private string m_Title;
		private string m_Des;

		/// <summary>
		/// Each DateTime field is paired with the long field after it. The constructor sets only
		/// the long side, so a DateTime keeps its default until a setter of its pair runs.
		/// </summary>
		private DateTime m_StartTime;
		private long m_lStartTime;
		private DateTime m_DueTime;
		private long m_lDueTime;
		private DateTime m_CreateTime;
		private long m_lCreateTime;

		private int m_State;
		private int m_PRI;
		private int m_SealState;

		private DateTime m_CompleteTime;
		private long m_lCompleteTime;
		private string m_Result;

		/////////////////////////////////////
		//get/set method.

		public int Id
		{
			set 
			{
				m_Id=value;
			}
			get 
			{
				return m_Id;
			}
		}
        public int ParentId
        {
            set
            {
                m_ParentId=value;
            }
            get
            {
                return m_ParentId;
            }
        }
		public string Title
		{
			set 
			{
				m_Title=value;
			}
			get 
			{
				return m_Title;
			}
		}
		public string Des
		{
			set 
			{
				m_Des=value;
			}
			get 
			{
				return m_Des;
			}
		}

        public DateTime StartTime
        {
            set
            {
                m_StartTime=value;
                m_lStartTime=Utility.convertDateToLong(m_StartTime);
            }
            get
            {
                return m_StartTime;
            }
        }
        public long lStartTime
        {
            set
            {
                m_lStartTime=value;
                m_StartTime=Utility.convertLongToDate(m_lStartTime);
            }
            get
            {
                return m_lStartTime;
            }
        }

		public DateTime DueTime
		{
			set 
			{
				m_DueTime=value;
				m_lDueTime=Utility.convertDateToLong(m_DueTime);
			}
			get 
			{
				return m_DueTime;
			}
		}
        public long lDueTime
        {
            set 
            {
                m_lDueTime=value;
                m_DueTime=Utility.convertLongToDate(m_lDueTime);
            }
            get 
            {
                return m_lDueTime;
            }
        }

        public DateTime CreateTime
		{
			set 
			{
				m_CreateTime=value;
				m_lCreateTime=Utility.convertDateToLong(m_CreateTime);
			}
			get 
			{
				return m_CreateTime;
			}
		}
        public long lCreateTime
        {
            set 
            {
                m_lCreateTime=value;
                m_CreateTime=Utility.convertLongToDate(m_lCreateTime);
            }
            get 
            {
                return m_lCreateTime;
            }
        }

		public int State
		{
			set 
			{
				m_State=value;
			}
			get 
			{
				return m_State;
			}
		}
        public int PRI
        {
            set
            {
                m_PRI=value;
            }
            get
            {
                return m_PRI;
            }
        }
        /// <summary>
        /// Maps priority 1, 2 and 3 to the labels (急) urgent, (普) normal and (微) minor. Any other
        /// value gives an empty string.
        /// </summary>
        public string PRIName
        {
            get
            {
                if(m_PRI==1) {return "(急)";}
                if(m_PRI==2) {return "(普)";}
                if(m_PRI==3) {return "(微)";}
                return "";
            }
        }
        public int SealState
		{
			set 
			{
				m_SealState=value;
			}
			get 
			{
				return m_SealState;
			}
		}

        public DateTime CompleteTime
        {
            set
            {
                m_CompleteTime=value;
                m_lCompleteTime=Utility.convertDateToLong(m_CompleteTime);
            }
            get
            {
                return m_CompleteTime;
            }
        }
        public long lCompleteTime
        {
            set
            {
                m_lCompleteTime=value;
                m_CompleteTime=Utility.convertLongToDate(m_lCompleteTime);
            }
            get
            {
                return m_lCompleteTime;
            }
        }

        public string Result
        {
            set
            {
                m_Result=value;
            }
            get
            {
                return m_Result;
            }
        }


        /////////////////////////////////////

        public string getFormatedStartTime()
        {
            string strTime;

            // Only a stored long of 0 gets the text 未指定开始时间 (start time not specified). Any other
            // value is formatted from the paired DateTime as year 年 month 月 day 日, with no zero
            // padding.
            if(m_lStartTime==0)
            {
                strTime="未指定开始时间";
            }else
            {
                StringBuilder sbTime=new StringBuilder();
                sbTime.Append(m_StartTime.Year); sbTime.Append("年");
                sbTime.Append(m_StartTime.Month); sbTime.Append("月");
                sbTime.Append(m_StartTime.Day); sbTime.Append("日");
                strTime=sbTime.ToString();
            }
            
            return strTime;
        }
        
        public string getFormatedDueTime()
        {
            string strTime;

            // Same rule as getFormatedStartTime for the due time, reading the long through its
            // property; 0 gives 未指定结束时间 (end time not specified).
            if(lDueTime==0)
            {
                strTime="未指定结束时间";
            }else
            {
                StringBuilder sbTime=new StringBuilder();
                sbTime.Append(m_DueTime.Year); sbTime.Append("年");
                sbTime.Append(m_DueTime.Month); sbTime.Append("月");
                sbTime.Append(m_DueTime.Day); sbTime.Append("日");
                strTime=sbTime.ToString();
            }
            
            return strTime;
        }
        
        public string getFormatedCompleteTime()
        {
            string strTime;

            // Same rule for the completion time; 0 gives 未指定完成时间 (completion time not specified).
            if(lCompleteTime==0)
            {
                strTime="未指定完成时间";
            }else
            {
                StringBuilder sbTime=new StringBuilder();
                sbTime.Append(m_CompleteTime.Year); sbTime.Append("年");
                sbTime.Append(m_CompleteTime.Month); sbTime.Append("月");
                sbTime.Append(m_CompleteTime.Day); sbTime.Append("日");
                strTime=sbTime.ToString();
            }
            
            return strTime;
        }
        /// <summary>
        ///  Constructor.
        /// </summary>
        public INFO_Task()
        {
            // These markers are what DAO_Task.createInsertSql and createUpDateSql test, so a field
            // left at its marker is left out of the statement.
            m_Id=Const.NullIntId;
            m_ParentId=Const.NullIntId;
            m_Title=null;
            m_Des=null;
            
            m_lStartTime=Const.NullLongId;
            m_lDueTime=Const.NullLongId;
            m_lCreateTime=Const.NullLongId;

            m_State=Const.NullIntId;
            m_PRI=Const.NullIntId;
            m_SealState=Const.NullIntId;

            m_lCompleteTime=Const.NullLongId;
            m_Result=null;
        }

        /// <summary>
        /// Produces two lines: 任务: (task) followed by the title, then a newline and the start and
        /// due dates in brackets, each taken from the formatting methods above. A null title leaves
        /// nothing after the label.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sbTaskTime=new StringBuilder();
            sbTaskTime.Append("任务:"); sbTaskTime.Append(Title);
            sbTaskTime.Append(Environment.NewLine);
            sbTaskTime.Append("[开始时间:"); sbTaskTime.Append(getFormatedStartTime()); 
            sbTaskTime.Append("]-[");
            sbTaskTime.Append("结束时间:"); sbTaskTime.Append(getFormatedDueTime());
            sbTaskTime.Append("]");

            return sbTaskTime.ToString();
        }
}
}
