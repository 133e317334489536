/*
 * Produces the where clause for note queries from an optional note Id, an optional owning task Id,
 * and a set of accepted states. An Id equal to Const.NullIntId counts as unset and adds no
 * condition. The first condition written opens the clause with where, each later one is joined
 * with and, and the states are grouped into one or-list in parentheses.
 */
using System;
using System.Text;
using System.Collections;
using PersonalTasks.COMMON;
namespace PersonalTasks.DAO.UTILITY
{
    /// <summary>
    /// 查询器
    /// </summary>
    public  class NoteSeeker:BSeeker
    {
        private int m_Id;
        private int m_TaskId;
        private ArrayList m_State;

        public NoteSeeker()
		{
			// Both Id filters start unset, and no states are set, so a new seeker returns an empty
			// where string.
			m_Id=Const.NullIntId;
            m_TaskId = Const.NullIntId;
            m_State = new ArrayList();
		}
        /// <summary>
        /// 笔记ＩＤ
        /// </summary>
        public int Id
        {
            set
            {
                m_Id = value; 
            }
            get
            {
                return m_Id;
            }

        }
        /// <summary>
        /// 笔记的所属任务ＩＤ
        /// </summary>
        public int TaskId
        {
            set
            {
                m_TaskId = value;
            }
            get
            {
                return m_TaskId;
            }
        }

       /// <summary>
       /// 增加需要查询的笔记状态
       /// </summary>
       /// <param name="Value"></param>
        public void addState(int Value)
        { 
            // Stored boxed in the ArrayList and converted back to int when the clause is built.
            m_State.Add(Value);
        }
        /// <summary>
        /// 产生查询尾部where语句
        /// </summary>
        /// <returns></returns>
        public override string createWhereString()
        {
            StringBuilder strWhere = new StringBuilder();
            // Tracks whether a condition has already been written, so the next one is opened with
            // where or joined with and.
            bool first = true;
            //Id
            if (m_Id != Const.NullIntId)
            {
                strWhere.Append(" where Id=");
                strWhere.Append(m_Id);
                first = false;
            }
            //TaskId
            if (m_TaskId != Const.NullIntId)
            {
                // Example: Id=4 and TaskId=9 give " where Id=4 and TaskId=9"; TaskId=9 alone gives
                // " where TaskId=9".
                if (first)
                {
                    strWhere.Append(" where ");
                    first = false;
                }
                else
                {
                    strWhere.Append(" and ");
                }
                strWhere.Append("TaskId=");
                strWhere.Append(m_TaskId);
            }
            //State
            int size = m_State.Count;
            // Example: with TaskId unset and states 0 and 1, the result is "where (State=0 or
            // State=1)".
            if (size != 0)
            {
                if (first)
                {
                    strWhere.Append("where ");
                    first = false;
                }
                else
                {
                    strWhere.Append(" and ");
                }
                strWhere.Append("(");
                // All states but the last are followed by " or "; the last one closes the
                // parenthesis, so a single state gives "(State=n)".
                for (int i = 0; i < size - 1; i++)
                {
                    int value = Convert.ToInt32(m_State[i]);
                    strWhere.Append("State=");
                    strWhere.Append(value);
                    strWhere.Append(" or ");

                }
                int endValue = Convert.ToInt32(m_State[size-1]);
                strWhere.Append("State=");
                strWhere.Append(endValue);
                strWhere.Append(")");
            }

            return strWhere.ToString();
        }
    }
}
