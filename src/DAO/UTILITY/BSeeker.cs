/*
 * Builds the parts of a SQL select statement from filter settings. BSeeker supplies the select
 * list from Columns, a fixed count prefix, and an optional order by clause, and leaves the where
 * clause to each subclass. Paging is delegated to a Page object: computePage passes it the total
 * record count, and Page and getPage return that same object. Columns stores the requested column
 * names in the order they were added and decides whether a column is selected.
 */
using System;
using System.Text;
using System.Collections;

namespace PersonalTasks.DAO.UTILITY
{
    /// <summary>
    /// 数据库数据搜索器
    /// </summary>
    public abstract class BSeeker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BSeeker()
        {
            // No ordering by default, so createOrderByString returns an empty string until orderBy
            // is called.
            m_OrderBy = null;
            m_Column = new Columns();
            // Ascending by default; this flag matters only once an order column is set.
            m_IsAsc = true;
            m_Page = new Page();
        }
        /// <summary>
        /// 告诉查询器两次后页进行排序
        /// </summary>
        /// <param name="OrderBy"></param>
        /// <param name="IsAsc"></param>
        public void orderBy(string OrderBy, bool IsAsc)
        {
            // The column text is put into the SQL as given; a later call replaces the earlier one.
            m_OrderBy = OrderBy;
            m_IsAsc = IsAsc;
        }

        /// <summary>
        /// 增加需要查询的字段
        /// </summary>
        /// <param name="ColumnName"></param>
        public void addColumn(String ColumnName)
        {
            m_Column.addColumn(ColumnName);
        }
        // 计算分页
        public void computePage(int TotalRecords)
        {
            // Only forwards the count; the paging arithmetic happens inside Page.
            m_Page.computPage(TotalRecords);
        }

        private string m_OrderBy;
        private bool m_IsAsc;
        private Columns m_Column;
        private Page m_Page;

        /// <summary>
        /// 获取页数信息
        /// </summary>
        public Page Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        /// <summary>
        /// 提取页数信息
        /// </summary>
        /// <returns></returns>
        public Page getPage()
        {
            return m_Page;
        }
        /// <summary>
        /// 是否拥有指定的字段
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public Boolean hasColumn(String ColumnName)
        {
            return m_Column.hasColumn(ColumnName);
        }
        /// <summary>
        /// 产生查询前部的select字段
        /// </summary>
        /// <returns></returns>
        public string createSelectString()
        {
            return m_Column.createSelectString();
        }
        /// <summary>
        /// 总数查询
        /// </summary>
        /// <returns></returns>
        public string createCountString()
        {
            // Only the prefix is built here; the caller appends the table and the where clause.
            return "select count(*)  "; 
        }

        /// <summary>
        /// 创建查询尾部的where语句
        /// </summary>
        /// <returns></returns>
        public abstract string createWhereString();
        /// <summary>
        /// 创建排序语句
        /// </summary>
        /// <returns></returns>
        public String createOrderByString()
        {
            // Example: orderBy("Id", false) gives " order by Id desc"; orderBy("Id", true) gives "
            // order by Id"; with no orderBy call the result is "".
            StringBuilder str = new StringBuilder("");
            if (m_OrderBy != null)
            {
                str.Append(" order by ");
                str.Append(m_OrderBy);
                if (!m_IsAsc)
                {
                    str.Append(" desc");
                }
            }
            return str.ToString();
        }
    }

    /// <summary>
    /// 查询字段
    /// </summary>
    public class Columns
    {
        /// <summary>
        /// Names are kept in the order they were added, and duplicates are allowed; that order
        /// becomes the order of the select list.
        /// </summary>
        private ArrayList m_Columns;

        public Columns()
        {
            m_Columns = new ArrayList();
        }
        /// <summary>
        /// 增加查询字段
        /// </summary>
        /// <param name="ColumnName"></param>
        public void addColumn(String ColumnName)
        {
            m_Columns.Add(ColumnName);
        }
        /// <summary>
        /// 是否拥有指定字段
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public Boolean hasColumn(String ColumnName)
        {
            // An empty list means the query selects every column, so any name counts as present.
            if (m_Columns.Count == 0)
            {
                return true;
            }
            // IndexOf compares with string equality, so the match is exact and case-sensitive.
            int index = m_Columns.IndexOf(ColumnName);
            if (index < 0)
            {
                return false;

            }
            return true;
        }

        /// <summary>
        /// 查询字段数量
        /// </summary>
        /// <returns></returns>
        public int count()
        {
            return m_Columns.Count;
        }

        /// <summary>
        /// 产生查询前部的select字段
        /// </summary>
        /// <returns></returns>
        public string createSelectString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("select ");
            int count = this.count();
            // Example: no columns gives "select  * "; columns Id and Title give "select Id,Title
            // ".
            if (count == 0)
            {
                str.Append(" * ");
            }
            else
            {
                // Appends every column but the last with a trailing comma, then appends the last
                // one without a comma so the list has no dangling separator.
                for (int i = 0; i < count - 1; i++)
                {
                    str.Append(m_Columns[i].ToString());
                    str.Append(",");
                }
                str.Append(m_Columns[count - 1].ToString());
                str.Append(" ");
            }
            return str.ToString();

        }

    }
}
