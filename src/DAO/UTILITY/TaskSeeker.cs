/*
 * Collects optional filter values for task queries and turns them into an SQL where clause in
 * createWhereString, which overrides BSeeker. Each scalar field starts at a sentinel
 * (Const.NullIntId, Const.NullLongId or null) that means no filter, and only fields moved off
 * their sentinel add a condition. Conditions are joined with and, while the State and SealState
 * lists each add one parenthesised group of equalities joined with or. The due time is kept both
 * as a long and as a DateTime, and setting either property updates the other.
 */
using System;
using System.Text;
using System.Collections;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO.UTILITY
{
    public class TaskSeeker : BSeeker
    {
        private int m_Id;
        private int m_ParentId;
        private string m_Title;
        private string m_Des;
        /// <summary>
        /// Long form of the due time, the form written into the where clause; both due-time setters
        /// keep it in step with m_DueTime.
        /// </summary>
        private long m_lDueTime;
        private DateTime m_DueTime;
        private long m_lCreateTime;
        /// <summary>
        /// Accepted State values; each added value widens the match through or, and an empty list
        /// adds no State condition.
        /// </summary>
        private ArrayList m_State;
        private ArrayList m_SealState;

        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }
        public int ParentId
        {
            get
            {
                return m_ParentId;
            }
            set
            {
                m_ParentId = value;
            }
        }
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        public string Des
        {
            get
            {
                return m_Des;
            }
            set
            {
                m_Des = value;
            }
        }
        public long lDueTime
        {
            get
            {
                return m_lDueTime;
            }
            set
            {
                m_lDueTime = value;
                // Keeps the DateTime form in step; the constructor sets only the long, so
                // m_DueTime holds the default DateTime until one of the setters runs.
                m_DueTime = COMMON.Utility.convertLongToDate(m_lDueTime);
            }
        }
        public DateTime DueTime
        {
            get
            {
                return m_DueTime;
            }
            set
            {
                m_DueTime = value;
                m_lDueTime = COMMON.Utility.convertDateToLong(m_DueTime);
            }
        }
        public long lCreateTime
        {
            get
            {
                return m_lCreateTime;
            }
            set
            {
                m_lCreateTime = value;
            }
        }

        public void addState(int Value)
        {
            m_State.Add(Value);
        }
        public ArrayList getState()
        {
            // Returns the list itself, so values added through it also reach the next
            // createWhereString call.
            return m_State;
        }

        public void addSealState(int Value)
        {
            m_SealState.Add(Value);
        }
        public ArrayList getSealState()
        {
            return m_SealState;
        }

        public TaskSeeker()
        {
            m_Id = Const.NullIntId;
            m_ParentId = Const.NullIntId;
            m_Title = null;
            m_Des = null;
            m_lDueTime = Const.NullLongId;
            m_lCreateTime = Const.NullLongId;
            m_State = new ArrayList();
            m_SealState = new ArrayList();
        }

        public override string createWhereString()
        {
            StringBuilder sb = new StringBuilder();

            // True until the first condition is written; it decides whether the next condition
            // opens with where or joins with and.
            Boolean bHas = true;

            if (m_Id != Const.NullIntId)
            {
                // Id is the first possible condition, so it opens the clause without checking
                // bHas.
                sb.Append(" where Id=");
                sb.Append(m_Id);
                bHas = false;
            }
            if (m_ParentId != Const.NullIntId)
            {
                if (bHas)
                {
                    sb.Append(" where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("ParentId=");
                sb.Append(m_ParentId);
            }
            if (m_Title != null)
            {
                if (bHas)
                {
                    sb.Append(" where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("Title=");
                sb.Append("'");
                // Single quotes are doubled so the value stays inside the SQL string literal, e.g.
                // it's becomes 'it''s'.
                sb.Append(m_Title.Replace("'", "''"));
                sb.Append("'");
            }
            if (m_Des != null)
            {
                if (bHas)
                {
                    sb.Append(" where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("Des=");
                sb.Append("'");
                sb.Append(m_Des.Replace("'", "''"));
                sb.Append("'");
            }
            if (m_lDueTime != Const.NullLongId)
            {
                if (bHas)
                {
                    sb.Append(" where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("DueTime=");
                // Compares the long form, whichever of lDueTime or DueTime was set.
                sb.Append(m_lDueTime);
            }
            if (m_lCreateTime != Const.NullLongId)
            {
                if (bHas)
                {
                    sb.Append(" where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("CreateTime=");
                sb.Append(m_lCreateTime);
            }

            int iCount = m_State.Count;
            // Scratch variable shared by both list loops.
            int iValue=Const.NullIntId;
            if (iCount != 0)
            {
                if (bHas)
                {
                    sb.Append("where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("(");
                // Writes every value but the last followed by or, then the last one closes the
                // group; states 1 and 3 give (State=1 or State=3).
                for (int i = 0; i < iCount - 1; i++)
                {
                    iValue = Convert.ToInt32(m_State[i]);
                    sb.Append("State=");
                    sb.Append(iValue);
                    sb.Append(" or ");
                }

                iValue = Convert.ToInt32(m_State[iCount -1]);
                sb.Append("State=");
                sb.Append(iValue);
                sb.Append(")");
            }

            int iCount2 = m_SealState.Count;
            // SealState values form their own or group, joined to the rest with and; a single seal
            // state 0 gives (SealState=0).
            if (iCount2 != 0)
            {
                if (bHas)
                {
                    sb.Append("where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("(");
                for (int i = 0; i < iCount2 - 1; i++)
                {
                    iValue = Convert.ToInt32(m_SealState[i]);
                    sb.Append("SealState=");
                    sb.Append(iValue);
                    sb.Append(" or ");
                }

                iValue = Convert.ToInt32(m_SealState[iCount2 - 1]);
                sb.Append("SealState=");
                sb.Append(iValue);
                sb.Append(")");
            }

            // With only ParentId 5 and states 1 and 3 set, the result is " where ParentId=5 and
            // (State=1 or State=3)"; with no filter set nothing is appended.
            return sb.ToString();
        }
    }
}
