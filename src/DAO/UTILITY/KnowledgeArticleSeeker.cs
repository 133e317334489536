/*
 * Produces the where clause for knowledge-article queries from three optional filters: article Id,
 * catalog Id, and a set of accepted states. Const.NullIntId marks an Id filter as unset, so it is
 * left out of the clause. The first condition added opens the clause with where, and later ones
 * are joined with and; all states are grouped into one parenthesized or-list.
 */
using System;
using System.Text;
using System.Collections;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO.UTILITY
{
    /// <summary>
    /// 知识文章搜索器
    /// </summary>
    public class KnowledgeArticleSeeker : BSeeker
    {
        private int m_Id;
        private int m_CatalogId;
        private ArrayList m_State;

        /// <summary>
        /// 构造函数
        /// </summary>
        public KnowledgeArticleSeeker()
        {
            // Both Id filters start unset, and the state list starts empty, so a fresh seeker
            // produces an empty where string.
            m_Id = Const.NullIntId;
            m_CatalogId = Const.NullIntId;
            m_State = new ArrayList();
        }
        /// <summary>
        /// 知识文章Ｉｄ
        /// </summary>
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        /// <summary>
        /// 知识文章的所属目录ID
        /// </summary>
        public int CatalogId
        {
            get { return m_CatalogId; }
            set { m_CatalogId = value; }
        }
        /// <summary>
        /// 增加搜索的文章状态
        /// </summary>
        /// <param name="Value"></param>
        public void addState(int Value)
        {
            // Values are stored boxed in the ArrayList and are converted back with Convert.ToInt32
            // when the clause is built.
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
                // The Id is written as a bare number, with no quoting.
                strWhere.Append(" where Id=");
                strWhere.Append(m_Id);
                first = false;
            }
            //CatalogId
            if (m_CatalogId != Const.NullIntId)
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
                strWhere.Append("CatalogId=");
                strWhere.Append(m_CatalogId);
            }
            //State
            int size = m_State.Count;
            // Example: CatalogId=3 with states 1 and 2 gives " where CatalogId=3 and (State=1 or
            // State=2)".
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
                // Writes all states but the last, each followed by " or ", then writes the last
                // and closes the parenthesis; a single state gives "(State=1)".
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
