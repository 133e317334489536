/*
 * Maps knowledge articles to the pt_knowledgearticle table: it writes INSERT and UPDATE text from
 * an INFO_KnowledgeArticle, builds SELECT and COUNT text from a BSeeker's column, filter and
 * ordering fragments, and turns result tables back into an INFO_KnowledgeArticleList. The insert
 * and update builders treat -1 (Const.NullIntId or NullLongId) or a null string as not set and
 * leave that column out, so a partly filled object touches only the columns it carries. BDAO
 * supplies the connection handling that runs this text.
 */
using System;
using System.Text;
using System.Data;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO
{
    public class DAO_KnowledgeArticle : BDAO
    {
        public const string TABLENAME = "pt_knowledgearticle";

        /// <summary>
        /// Builds the column list and the values list side by side in two builders and joins them
        /// at the end. For example Id -1, CatalogId 3, NoteId -1, lCreateTime 5000, Title A,
        /// Content null and State 1 give insert into
        /// pt_knowledgearticle(CatalogId,CreateTime,Title,State) values(3,5000,'A',1).
        /// </summary>
        public override string createInsertSql(INFO.IINFO Info)
        {
            StringBuilder sbSql = new StringBuilder("insert into pt_knowledgearticle(");
            StringBuilder sbValue = new StringBuilder(" values(");

            INFO.INFO_KnowledgeArticle rKnowledgeArticle = (INFO.INFO_KnowledgeArticle)Info;

            // bNeedSpt stays true until the first column is written; after that each further
            // column is preceded by a comma in both lists, so neither list begins with a comma.
            bool bNeedSpt = true;

            // Id is the first candidate column, so it never needs a leading comma.
            if (rKnowledgeArticle.Id != Const.NullIntId)
            {
                sbSql.Append("Id");
                sbValue.Append(rKnowledgeArticle.Id);
                bNeedSpt = false;
            }
            // Only -1 counts as unset; 0 is a real value and is written, as is any negative other
            // than -1.
            if (rKnowledgeArticle.CatalogId != Const.NullIntId)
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
            if (rKnowledgeArticle.NoteId != Const.NullIntId)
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
            // Creation time is held as ticks, so it is compared against the long sentinel -1
            // rather than the int one.
            if (rKnowledgeArticle.lCreateTime != Const.NullLongId)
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
                // Each single quote is doubled so it stays inside the SQL literal, so O'Neil
                // becomes 'O''Neil'; this is a different scheme from Utility.cleanString, which
                // swaps the quote for ’.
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
            if (rKnowledgeArticle.State != Const.NullIntId)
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

            // Both halves already carry their parentheses, so concatenation yields the complete
            // statement.
            return sbSql.ToString() + sbValue.ToString();
        }
        /// <summary>
        /// The seeker supplies the selected columns, the filter and the ordering; this method only
        /// places the table name between them, so the where and order-by text must bring their own
        /// keywords and spacing.
        /// </summary>
        public override string createSelectSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append(Seeker.createSelectString());
            sbSql.Append(" from pt_knowledgearticle ");
            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());

            return sbSql.ToString();
        }
        /// <summary>
        /// Same shape as the select, with the seeker's count expression in place of the column
        /// list; the order-by fragment is appended here as well.
        /// </summary>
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
        /// Writes column=value pairs separated by commas, then a space and the seeker's filter,
        /// which alone decides the rows that change. With only Title X and State 0 set it yields
        /// update pt_knowledgearticle set Title='X',State=0 followed by the where text.
        /// </summary>
        public override string createUpDateSql(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder("update pt_knowledgearticle set ");

            INFO.INFO_KnowledgeArticle rKnowledgeArticle = (INFO.INFO_KnowledgeArticle)Info;

            Boolean bNeedSpt = true;

            if (rKnowledgeArticle.Id != Const.NullIntId)
            {
                sbSql.Append("Id=");
                sbSql.Append(rKnowledgeArticle.Id);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.CatalogId != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                     sbSql.Append(",");
                }
                sbSql.Append("CatalogId=");
                sbSql.Append(rKnowledgeArticle.CatalogId);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.NoteId != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("NoteId=");
                sbSql.Append(rKnowledgeArticle.NoteId);
                bNeedSpt = false;
            }
            if (rKnowledgeArticle.lCreateTime != Const.NullLongId)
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
            if (rKnowledgeArticle.State != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("State=");
                sbSql.Append(rKnowledgeArticle.State);
                bNeedSpt = false;
            }

            // The space keeps the last value apart from the where fragment.
            sbSql.Append(" ");
            sbSql.Append(Seeker.createWhereString());

            return sbSql.ToString();
        }

        /// <summary>
        /// Creates one INFO_KnowledgeArticle per row and fills only the columns the seeker reports
        /// through hasColumn, since the select fetched only those; the rest keep whatever the INFO
        /// constructor set. A database NULL in a numeric column makes Convert throw, while in Title
        /// or Content it becomes an empty string.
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
        public override INFO.IINFO convertDataRowToINFO(DataRow DrBuffer, UTILITY.BSeeker Seeker)
        {
            return null;
        }
    }
}
