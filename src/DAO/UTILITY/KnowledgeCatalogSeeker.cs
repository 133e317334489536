/*
 * Produces the where clause for knowledge-catalog queries, and is used by Core_Main with a single
 * effective-state filter. The optional filters are the catalog Id, the parent catalog Id, and a
 * set of accepted states; an Id equal to Const.NullIntId is left out. Conditions are joined with
 * and, in the fixed order Id, parent, states, and all states are grouped into one or-list in
 * parentheses.
 */
using System;
using System.Text;
using System.Collections;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO.UTILITY
{
    /// <summary>
    /// 知识目录搜索器
    /// </summary>
    public class KnowledgeCatalogSeeker : BSeeker
    {
        private int m_Id;
        private int m_ParentCatalogId;
        private ArrayList m_State;

        /// <summary>
        /// 构造函数
        /// </summary>
        public KnowledgeCatalogSeeker()
        {
            // Both Id filters start unset, and the state list starts empty, so a new seeker adds
            // no where clause.
            m_Id = Const.NullIntId;
            m_ParentCatalogId = Const.NullIntId;
            m_State = new ArrayList();
        }
        /// <summary>
        /// 知识目录ＩＤ
        /// </summary>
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
        /// <summary>
        /// 知识文章的父目录ＩＤ
        /// </summary>
        public int ParentCatalogId
        {
            get 
            {
                return m_ParentCatalogId;
            }
            set 
            { 
                m_ParentCatalogId = value;
            }
        }
        /// <summary>
        /// 增加搜索的知识状态
        /// </summary>
        /// <param name="Value"></param>
        public void addState(int Value)
        {
            // Each call adds one more accepted state, and the states are combined with or; adding
            // the same value twice repeats it in the clause.
            m_State.Add(Value);
        }

        /// <summary>
        /// 产生查询尾部where语句
        /// </summary>
        /// <returns></returns>
        public override string createWhereString()
        {

            StringBuilder strWhere = new StringBuilder();
            // Tracks whether a condition has been written yet, so each later one is joined with
            // and.
            bool first = true;
            //Id
            if (m_Id != Const.NullIntId)
            {
                strWhere.Append(" where Id=");
                strWhere.Append(m_Id);
                first = false;
            }
            //ParentId
            if (m_ParentCatalogId != Const.NullIntId)
            {
                if (first)
                {
                    strWhere.Append(" where ");
                    first = false;
                }
                else
                {
                    strWhere.Append(" and ");
                }
                strWhere.Append("ParentCatalogId=");
                strWhere.Append(m_ParentCatalogId);
            }
            //State
            int size = m_State.Count;
            // Example: with only Const.Effective added, as Core_Main does, the result is the word
            // where followed by a single State condition in parentheses.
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
                // The loop stops one short of the end so the last state is written without a
                // trailing " or ".
                for (int i = 0; i < size - 1; i++)
                {
                    int value = Convert.ToInt32(m_State[i]);
                    strWhere.Append("State=");
                    strWhere.Append(value);
                    strWhere.Append(" or ");

                }
                int endValue = Convert.ToInt32(m_State[size - 1]);
                strWhere.Append("State=");
                strWhere.Append(endValue);
                strWhere.Append(")");
            }
            return strWhere.ToString();
        }
    }
}
