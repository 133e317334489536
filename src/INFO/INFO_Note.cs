/*
 * Holds one note tied to a task through TaskId, with content, state and a creation time stored
 * both as a long and as a DateTime. Each time setter converts through Utility to keep the other
 * form matching. The constructor sets the ids, the state and the long time to the Const unset
 * markers and the content to null.
 */
using System;
using System.Text;
using PersonalTasks.COMMON;

namespace PersonalTasks.INFO
{
	public class INFO_Note:IINFO
	{
		// Private 
		private int m_Id;
		private int m_TaskId;
		private DateTime m_CreateTime;
		private long m_lCreateTime;
		private string m_Content;
		private int m_State;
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
		public int TaskId
		{
			set 
			{
				m_TaskId=value;
			}
			get 
			{
				return m_TaskId;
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

		public string Content
		{
			set 
			{
				m_Content=value;
			}
			get 
			{
				return m_Content;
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
        
        /// <summary>
        ///  Constructor.
        /// </summary>
        public INFO_Note()
        {
            m_Id=Const.NullIntId;
            m_TaskId=Const.NullIntId;
            m_lCreateTime=Const.NullLongId;
            m_Content=null;
            m_State=Const.NullIntId;
        }

        /// <summary>
        /// Builds the note's display text: a leading newline, the label 时间: (time) with the
        /// creation time in the current culture's default DateTime format, a blank line, then the
        /// content. The time shown is the DateTime field, which holds its default until a time
        /// setter has run.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sbNote=new StringBuilder();
            
            sbNote.Append(Environment.NewLine);
            sbNote.Append("时间:"); sbNote.Append(m_CreateTime.ToString());
            sbNote.Append(Environment.NewLine);
            sbNote.Append(Environment.NewLine);
            sbNote.Append(m_Content);

            return sbNote.ToString();
        }

    }
}
