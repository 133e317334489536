using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Data;

namespace PersonalTasks.DAO.UTILITY
{
    /// <summary>
    /// Holds paging state for one result list. PageSize 0 means no paging, so everything is treated
    /// as a single page.
    /// </summary>
    public class Page
    {
        private int iTotalRecords;	//总记录数
        private int iTotalPages;    //总页数
        private int iCurrentPage;   //当前页
        private int iPageSize;      //每页大小

        private Boolean bIsFirstPage;
        private Boolean bIsLastPage;

        private int iStartIndex;

        /*属性*/
        public int TotalRecords
        {
            get { return iTotalRecords; }
        }
        public int TotalPage
        {
            get { return iTotalPages; }
        }
        public int CurrentPage
        {
            set { iCurrentPage = value; }
            get { return iCurrentPage; }
        }
        public int PageSize
        {
            get { return iPageSize; }
            set { iPageSize = value; }
        }
        public Boolean IsFirstPage
        {
            get { return bIsFirstPage; }
        }
        public Boolean IsLastPage
        {
            get { return bIsLastPage; }
        }

        /*方法*/
        //构造方法
        public Page()
        {
            // A fresh page with no computed totals counts as both first and last page, so a caller
            // that checks before computPage sees no neighbours.
            bIsFirstPage = true;
            bIsLastPage = true;
            iPageSize = 0;
            iTotalRecords = 0;
            // Pages are numbered from 1, not 0, and getStartIndex relies on that.
            iCurrentPage = 1;
            iStartIndex = 0;
        }

        //计算分页信息
        public void computPage(int TotalRecords)
        {
            iTotalRecords = TotalRecords;

            // A PageSize of 0 would make the division below throw, so it is read as one page
            // holding every record.
            if (iPageSize == 0)
            {
                iTotalPages = 1;
            }
            else
            {
                // Rounds up so a partial last page still counts. For example, 25 records at 10 per
                // page gives (25+9)/10 = 3 pages, and 0 records gives 0 pages.
                iTotalPages = (iTotalRecords + iPageSize - 1) / iPageSize;
            }

            if (iCurrentPage == 1)
            {
                bIsFirstPage = true;
            }
            else
            {
                bIsFirstPage = false;
            }
            // With 0 records there are 0 total pages, so page 1 does not count as last here. A
            // CurrentPage beyond TotalPage is not clamped and also does not count as last.
            if (iCurrentPage == iTotalPages)
            {
                bIsLastPage = true;
            }
            else
            {
                bIsLastPage = false;
            }

            // This is a zero-based row offset. For example, page 3 at 10 per page starts at row
            // 20. When PageSize is 0 the offset is always 0.
            iStartIndex = (iCurrentPage - 1) * iPageSize;
        }

        //获取开始行号
        public int getStartIndex()
        {
            return iStartIndex;
        }
    }
    /// <summary>
    /// Builds the WHERE clause for task queries. Each field is left out of the filter while it
    /// holds its sentinel: -1 for numbers and null for strings. The State and SealState lists are
    /// left out while they are empty.
    /// </summary>
    public class TaskSeeker : BSeeker
    {
        private int m_Id;
        private int m_ParentId;
        private string m_Title;
        private string m_Des;
        private long m_lDueTime;
        private DateTime m_DueTime;
        private long m_lCreateTime;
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
                // The long and DateTime forms of the due time are kept in step. Setting either one
                // recomputes the other, and the filter always uses the long form.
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
                // This is the reverse of the lDueTime setter. Setting DueTime also turns on the
                // DueTime filter unless the conversion produces -1.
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

        /// <summary>
        /// Each value is ORed with the others in one parenthesised group. An ArrayList accepts any
        /// object, but createWhereString converts each entry with Convert.ToInt32.
        /// </summary>
        public void addState(int Value)
        {
            m_State.Add(Value);
        }
        public ArrayList getState()
        {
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

        /// <summary>
        /// Every filter starts unset. An empty seeker therefore yields an empty string and matches
        /// all rows.
        /// </summary>
        public TaskSeeker()
        {
            m_Id = -1;
            m_ParentId = -1;
            m_Title = null;
            m_Des = null;
            m_lDueTime = -1;
            m_lCreateTime = -1;
            m_State = new ArrayList();
            m_SealState = new ArrayList();
        }

        /// <summary>
        /// bHas is true until the first condition is written. After that, each later condition
        /// joins with " and ". The output either is empty or starts with a space, so callers can
        /// append it directly after a table name.
        /// </summary>
        public override string createWhereString()
        {
            StringBuilder sb = new StringBuilder();

            Boolean bHas = true;

            if (m_Id != -1)
            {
                sb.Append(" where Id=");
                sb.Append(m_Id);
                bHas = false;
            }
            if (m_ParentId != -1)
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
                // Single quotes are doubled so the value stays inside its SQL string literal.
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
            if (m_lDueTime != -1)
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
                // The stored long form of the time is compared here, not the DateTime form.
                sb.Append(m_lDueTime);
            }
            if (m_lCreateTime != -1)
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
            int iValue=-1;
            // The State values are grouped as (State=a or State=b ...) so the ORs cannot bind with
            // the surrounding ANDs. For example, [1,2] gives "(State=1 or State=2)".
            if (iCount != 0)
            {
                if (bHas)
                {
                    // This keyword has no leading space, unlike the other " where " appends. When
                    // no earlier filter is set, the output begins with "where" directly.
                    sb.Append("where ");
                    bHas = false;
                }
                else
                {
                    sb.Append(" and ");
                }
                sb.Append("(");
                for (int i = 0; i < iCount - 1; i++)
                {
                    iValue = Convert.ToInt32(m_State[i]);
                    sb.Append("State=");
                    sb.Append(iValue);
                    sb.Append(" or ");
                }

                // The last element is written outside the loop so the group does not end with a
                // trailing " or ".
                iValue = Convert.ToInt32(m_State[iCount -1]);
                sb.Append("State=");
                sb.Append(iValue);
                sb.Append(")");
            }

            int iCount2 = m_SealState.Count;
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

            return sb.ToString();
        }
    }
}
namespace PersonalTasks.DAO
{
    /// <summary>
    /// This is the shared base for table access. Subclasses build the SQL text, and this class
    /// opens a connection, runs the SQL once and closes the connection for each call.
    /// </summary>
    public abstract class BDAO
    {
        //插入
        public abstract string createInsertSql(INFO.IINFO Info);
        /// <summary>
        /// Any exception from building or running the insert is shown in a message box and not
        /// rethrown, so callers cannot tell whether the insert happened.
        /// </summary>
        public void add(INFO.IINFO Info)
        {
            try
            {
                string sql = createInsertSql(Info);

                DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
                DB.connect();
                try
                {
                    DB.update(sql);
                }
                finally
                {
                    DB.close();
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.ToString());
            }

        }

        //查找
        public abstract string createSelectSql(DAO.UTILITY.BSeeker Seeker);
        public abstract string createCountSql(DAO.UTILITY.BSeeker Seeker);

        public abstract INFO.INFO_List convertDataTableToList(System.Data.DataTable dtBuffer, DAO.UTILITY.BSeeker Seeker);
        public abstract INFO.IINFO convertDataRowToINFO(DataRow drBuffer, DAO.UTILITY.BSeeker Seeker);

        public INFO.IINFO getInfo(UTILITY.BSeeker Seeker)
        {
            string sql = createSelectSql(Seeker);

            DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
            DB.connect();
            DataTable dtBuffer;
            try
            {
                // The arguments 0, 1 ask for a single row starting at offset 0, because only the first
                // match is used.
                dtBuffer = DB.select(sql, 0, 1);
            }
            finally
            {
                DB.close();
            }

            // Returns null when nothing matches. Callers must check for null.
            if (dtBuffer.Rows.Count == 0)
            {
                return null;
            }

            return convertDataRowToINFO(dtBuffer.Rows[0], Seeker);
        }

        public int count(UTILITY.BSeeker Seeker)
        {
            string sql = createCountSql(Seeker);

            DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
            DB.connect();
            int iCount;
            try
            {
                iCount = DB.count(sql);
            }
            finally
            {
                DB.close();
            }

            return iCount;
        }

        /// <summary>
        /// Fills one page of results. The seeker's page info is recomputed from a fresh count
        /// before the select, so the start index and size match the current total.
        /// </summary>
        public INFO.INFO_List list(UTILITY.BSeeker Seeker)
        {
            string sql = createSelectSql(Seeker);

            // The count and the select use separate connections. Rows that change between the two
            // can leave the page flags out of step with the rows returned.
            int iCount = count(Seeker);
            Seeker.computePage(iCount);

            DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
            DB.connect();
            DataTable dtBuffer;
            try
            {
                dtBuffer = DB.select(sql, Seeker.Page.getStartIndex(), Seeker.Page.PageSize);
            }
            finally
            {
                DB.close();
            }

            INFO.INFO_List InfoLst = convertDataTableToList(dtBuffer, Seeker);
            // The seeker is attached to the list so callers can read its paging state for the
            // results shown.
            InfoLst.Seeker = Seeker;

            return InfoLst;
        }

        //更新
        public abstract string createUpDateSql(PersonalTasks.INFO.IINFO Info, DAO.UTILITY.BSeeker Seeker);

        /// <summary>
        /// Returns the value from DB.update for this statement.
        /// </summary>
        public int update(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            string sql = createUpDateSql(Info, Seeker);

            int iRes;

            DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
            DB.connect();
            try
            {
                iRes = DB.update(sql);
            }
            finally
            {
                DB.close();
            }

            return iRes;
        }
    }
}
namespace PersonalTasks.DAO
{
    /// <summary>
    /// Maps INFO_KnowledgeArticle to the pt_knowledgearticle table.
    /// </summary>
    public class DAO_KnowledgeArticle : BDAO
    {
        public const string TABLENAME = "pt_knowledgearticle";

        /// <summary>
        /// Only fields that are not at their sentinel (-1 or null) become columns, so the database
        /// supplies defaults for the rest. The column list and value list are built in the same
        /// order so they line up.
        /// </summary>
        public override string createInsertSql(INFO.IINFO Info)
        {
            StringBuilder sbSql = new StringBuilder("insert into pt_knowledgearticle(");
            StringBuilder sbValue = new StringBuilder(" values(");

            INFO.INFO_KnowledgeArticle rKnowledgeArticle = (INFO.INFO_KnowledgeArticle)Info;

            // This starts true and becomes false after the first column is written. Each later
            // column is then preceded by a comma in both lists.
            bool bNeedSpt = true;

            if (rKnowledgeArticle.Id != -1)
            {
                sbSql.Append("Id");
                sbValue.Append(rKnowledgeArticle.Id);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.CatalogId != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("CatalogId");
                sbValue.Append(rKnowledgeArticle.CatalogId);
            }
            if (rKnowledgeArticle.NoteId != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("NoteId");
                sbValue.Append(rKnowledgeArticle.NoteId);
            }
            if (rKnowledgeArticle.lCreateTime != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("CreateTime");
                sbValue.Append(rKnowledgeArticle.lCreateTime);
            }
            if (rKnowledgeArticle.Title != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("Title");
                sbValue.Append("'");
                sbValue.Append(rKnowledgeArticle.Title.Replace("'", "''"));
                sbValue.Append("'");
            }
            if (rKnowledgeArticle.Content != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("Content");
                sbValue.Append("'");
                sbValue.Append(rKnowledgeArticle.Content.Replace("'", "''"));
                sbValue.Append("'");
            }
            if (rKnowledgeArticle.State != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("State");
                sbValue.Append(rKnowledgeArticle.State);
            }

            sbSql.Append(")");
            sbValue.Append(")");

            return sbSql.ToString() + sbValue.ToString();
        }
        public override string createSelectSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(Seeker.createSelectString());
            sbSql.Append(" from pt_knowledgearticle ");
            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());

            return sbSql.ToString();
        }
        public override string createCountSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(Seeker.createCountString());
            sbSql.Append(" from pt_knowledgearticle ");
            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());

            return sbSql.ToString();
        }
        /// <summary>
        /// Only fields that are not at their sentinel are SET. The statement applies to whatever
        /// rows the seeker's WHERE clause selects, and to every row when that clause is empty.
        /// </summary>
        public override string createUpDateSql(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder("update pt_knowledgearticle set ");

            INFO.INFO_KnowledgeArticle rKnowledgeArticle = (INFO.INFO_KnowledgeArticle)Info;

            Boolean bNeedSpt = true;

            if (rKnowledgeArticle.Id != -1)
            {
                sbSql.Append("Id=");
                sbSql.Append(rKnowledgeArticle.Id);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.CatalogId != -1)
            {
                if (!bNeedSpt)
                {
                     sbSql.Append(",");
                }
                sbSql.Append("CatalogId=");
                sbSql.Append(rKnowledgeArticle.CatalogId);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.NoteId != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("NoteId=");
                sbSql.Append(rKnowledgeArticle.NoteId);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.lCreateTime != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("CreateTime="); 
                sbSql.Append(rKnowledgeArticle.lCreateTime);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.Title != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("Title=");
                sbSql.Append("'");
                sbSql.Append(rKnowledgeArticle.Title.Replace("'", "''"));
                sbSql.Append("'");
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.Content != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("Content=");
                sbSql.Append("'");
                sbSql.Append(rKnowledgeArticle.Content.Replace("'", "''"));
                sbSql.Append("'");
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.State != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("State=");
                sbSql.Append(rKnowledgeArticle.State);
                bNeedSpt = false;
            }

            // The space separates the last assignment from the seeker's clause.
            sbSql.Append(" ");
            sbSql.Append(Seeker.createWhereString());

            return sbSql.ToString();
        }

        /// <summary>
        /// Only columns the seeker reports through hasColumn are read. Fields it does not report
        /// keep INFO_KnowledgeArticle's defaults.
        /// </summary>
        public override INFO.INFO_List convertDataTableToList(System.Data.DataTable dtBuffer, UTILITY.BSeeker Seeker)
        {
            INFO.INFO_KnowledgeArticleList InfoLst = new INFO.INFO_KnowledgeArticleList();

            int iCount = dtBuffer.Rows.Count;
            INFO.INFO_KnowledgeArticle rKnowledgeArticle;
            for(int i=0;i<iCount;i++)
            {
                rKnowledgeArticle = new INFO.INFO_KnowledgeArticle();

                if (Seeker.hasColumn("Id"))
                {
                    rKnowledgeArticle.Id = Convert.ToInt32(dtBuffer.Rows[i]["Id"]);
                }
                if (Seeker.hasColumn("CatalogId"))
                {
                    rKnowledgeArticle.CatalogId = Convert.ToInt32(dtBuffer.Rows[i]["CatalogId"]);
                }
                if (Seeker.hasColumn("NoteId"))
                {
                    rKnowledgeArticle.NoteId = Convert.ToInt32(dtBuffer.Rows[i]["NoteId"]);
                }
                if (Seeker.hasColumn("CreateTime"))
                {
                    rKnowledgeArticle.lCreateTime = Convert.ToInt64(dtBuffer.Rows[i]["CreateTime"]);
                }
                if (Seeker.hasColumn("Title"))
                {
                    // Text columns are read with ToString rather than a cast.
                    rKnowledgeArticle.Title = dtBuffer.Rows[i]["Title"].ToString();
                }
                if (Seeker.hasColumn("Content"))
                {
                    rKnowledgeArticle.Content = dtBuffer.Rows[i]["Content"].ToString();
                }
                if (Seeker.hasColumn("State"))
                {
                    rKnowledgeArticle.State = Convert.ToInt32(dtBuffer.Rows[i]["State"]);
                }

                InfoLst.add(rKnowledgeArticle);
            }
            

            return InfoLst;
        }
        /// <summary>
        /// Returns null for every row. Through BDAO.getInfo, a match on this table also comes back
        /// as null.
        /// </summary>
        public override INFO.IINFO convertDataRowToINFO(DataRow DrBuffer, UTILITY.BSeeker Seeker)
        {
            return null;
        }
    }
}
namespace PersonalTasks.DAO
{
    /// <summary>
    /// Maps INFO_KnowledgeCatalog to the pt_knowledgecatalog table. It uses the same sentinel rules
    /// as the knowledge article mapping.
    /// </summary>
    public class DAO_KnowledgeCatalog : BDAO
    {
        private const string TABLENAME = "pt_knowledgecatalog";

        /// <summary>
        /// Only fields that are not at their sentinel (-1 or null) are inserted. The comma is
        /// written to both lists together so columns and values stay paired.
        /// </summary>
        public override string createInsertSql(INFO.IINFO Info)
        {
            StringBuilder sbSql = new StringBuilder("insert into pt_knowledgecatalog(");
            StringBuilder sbValue = new StringBuilder(" values(");

            INFO.INFO_KnowledgeCatalog rKnowledgeCatalog = (INFO.INFO_KnowledgeCatalog)Info;

            bool bNeedSpt = true;

            if(rKnowledgeCatalog.Id!=-1)
            {
                sbSql.Append("Id");
                sbValue.Append(rKnowledgeCatalog.Id);
                bNeedSpt =false;
            }
            if(rKnowledgeCatalog.ParentCatalogId!=-1)
            {
                if(!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt=false;

                sbSql.Append("ParentCatalogId");
                sbValue.Append(rKnowledgeCatalog.ParentCatalogId);
            }
            if (rKnowledgeCatalog.CatalogName != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("CatalogName");
                sbValue.Append("'");
                sbValue.Append(rKnowledgeCatalog.CatalogName.Replace("'", "''"));
                sbValue.Append("'");
            }
            if (rKnowledgeCatalog.Des != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("Des");
                sbValue.Append("'");
                sbValue.Append(rKnowledgeCatalog.Des.Replace("'", "''"));
                sbValue.Append("'");
            }
            if (rKnowledgeCatalog.lCreateTime != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("CreateTime");
                sbValue.Append(rKnowledgeCatalog.lCreateTime);
            }
            if (rKnowledgeCatalog.State != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("State");
                sbValue.Append(rKnowledgeCatalog.State);
            }

            sbSql.Append(")");
            sbValue.Append(")");

            return sbSql.ToString() + sbValue.ToString();
        }

        public override string createSelectSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(Seeker.createSelectString());
            sbSql.Append(" from pt_knowledgecatalog ");
            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());

            return sbSql.ToString();
        }
        /// <summary>
        /// Only fields that are not at their sentinel are SET. The statement applies to the rows
        /// matched by the seeker's WHERE clause, and to every row when that clause is empty.
        /// </summary>
        public override string createUpDateSql(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder("update pt_knowledgecatalog set ");

            INFO.INFO_KnowledgeCatalog rKnowledgeCatalog = (INFO.INFO_KnowledgeCatalog)Info;

            Boolean bNeedSpt = true;

            if (rKnowledgeCatalog.Id != -1)
            {
                sbSql.Append("Id=");
                sbSql.Append(rKnowledgeCatalog.Id);
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.ParentCatalogId != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("ParentCatalogId=");
                sbSql.Append(rKnowledgeCatalog.ParentCatalogId);
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.CatalogName != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("CatalogName=");
                sbSql.Append("'");
                sbSql.Append(rKnowledgeCatalog.CatalogName.Replace("'", "''"));
                sbSql.Append("'");
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.Des != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("Des=");
                sbSql.Append("'");
                sbSql.Append(rKnowledgeCatalog.Des.Replace("'", "''"));
                sbSql.Append("'");
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.lCreateTime != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("CreateTime=");
                sbSql.Append(rKnowledgeCatalog.lCreateTime);
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.State != -1)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("State=");
                sbSql.Append(rKnowledgeCatalog.State);
                bNeedSpt = false;
            }

            sbSql.Append(" ");
            sbSql.Append(Seeker.createWhereString());

            return sbSql.ToString();
        }
        public override string createCountSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(Seeker.createCountString());
            sbSql.Append(" from pt_knowledgecatalog ");
            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());

            return sbSql.ToString();
        }

        /// <summary>
        /// Only columns the seeker reports through hasColumn are read. Other fields keep
        /// INFO_KnowledgeCatalog's defaults.
        /// </summary>
        public override INFO.INFO_List convertDataTableToList(System.Data.DataTable dtBuffer, UTILITY.BSeeker Seeker)
        {
            INFO.INFO_KnowledgeCatalogList InfoLst = new INFO.INFO_KnowledgeCatalogList();

            int iCount = dtBuffer.Rows.Count;
            INFO.INFO_KnowledgeCatalog rKnowledgeCatalog;
            for(int i=0;i<iCount;i++)
            {
                rKnowledgeCatalog = new INFO.INFO_KnowledgeCatalog();

                if (Seeker.hasColumn("Id"))
                {
                    rKnowledgeCatalog.Id = Convert.ToInt32(dtBuffer.Rows[i]["Id"]);
                }
                if (Seeker.hasColumn("ParentCatalogId"))
                {
                    rKnowledgeCatalog.ParentCatalogId = Convert.ToInt32(dtBuffer.Rows[i]["ParentCatalogId"]);
                }
                if (Seeker.hasColumn("CatalogName"))
                {
                    rKnowledgeCatalog.CatalogName = dtBuffer.Rows[i]["CatalogName"].ToString();
                }
                if (Seeker.hasColumn("Des"))
                {
                    rKnowledgeCatalog.Des = dtBuffer.Rows[i]["Des"].ToString();
                }
                if (Seeker.hasColumn("CreateTime"))
                {
                    rKnowledgeCatalog.lCreateTime = Convert.ToInt64(dtBuffer.Rows[i]["CreateTime"]);
                }
                if (Seeker.hasColumn("State"))
                {
                    rKnowledgeCatalog.State = Convert.ToInt32(dtBuffer.Rows[i]["State"]);
                }

                InfoLst.add(rKnowledgeCatalog);
            }
            

            return InfoLst;
        }
        /// <summary>
        /// Returns null for every row, so getInfo returns null for this table even when a row
        /// matches.
        /// </summary>
        public override INFO.IINFO convertDataRowToINFO(DataRow drBuffer, UTILITY.BSeeker Seeker)
        {
            return null;
        }
    }
}
