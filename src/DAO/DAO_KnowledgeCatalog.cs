/*
 * Maps knowledge catalogs to the pt_knowledgecatalog table in the same way as the article mapper:
 * INSERT and UPDATE text comes from the fields of an INFO_KnowledgeCatalog that differ from -1 or
 * null, SELECT and COUNT text is assembled from a BSeeker's fragments around the table name, and
 * result rows become an INFO_KnowledgeCatalogList. A catalog's link to its parent is
 * ParentCatalogId, which the add modules pass as the parent's Id or as 0.
 */
using System;
using System.Text;
using System.Data;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO
{
    public class DAO_KnowledgeCatalog : BDAO
    {
        private const string TABLENAME = "pt_knowledgecatalog";

        /// <summary>
        /// Column names and values go into separate builders that are joined at the end. A
        /// ParentCatalogId of 0 is not -1 and so is written: with Id -1, ParentCatalogId 0,
        /// CatalogName N, Des D, lCreateTime 5000 and State 1 the result is insert into
        /// pt_knowledgecatalog(ParentCatalogId,CatalogName,Des,CreateTime,State)
        /// values(0,'N','D',5000,1).
        /// </summary>
        public override string createInsertSql(INFO.IINFO Info)
        {
            StringBuilder sbSql = new StringBuilder("insert into pt_knowledgecatalog(");
            StringBuilder sbValue = new StringBuilder(" values(");

            INFO.INFO_KnowledgeCatalog rKnowledgeCatalog = (INFO.INFO_KnowledgeCatalog)Info;

            // True until the first column is written; from then on each column gets a comma before
            // it in both lists.
            bool bNeedSpt = true;

            if(rKnowledgeCatalog.Id!=Const.NullIntId)
            {
                sbSql.Append("Id");
                sbValue.Append(rKnowledgeCatalog.Id);
                bNeedSpt =false;
            }
            if(rKnowledgeCatalog.ParentCatalogId!=Const.NullIntId)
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
            // A null name leaves the column out, while an empty string is written as ''.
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
                // Doubling each quote keeps it literal inside the SQL string, so it's is written
                // as 'it''s'.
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
            if (rKnowledgeCatalog.lCreateTime != Const.NullLongId)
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
            if (rKnowledgeCatalog.State != Const.NullIntId)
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

        /// <summary>
        /// Columns, filter and ordering all come from the seeker; only the table name is fixed
        /// here, so any where or order-by keyword has to be part of the seeker's fragments.
        /// </summary>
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
        /// Emits column=value pairs for every field that is set, then a space and the seeker's
        /// where fragment, which alone chooses the rows. With only CatalogName N and Des D set the
        /// text is update pt_knowledgecatalog set CatalogName='N',Des='D' followed by the filter.
        /// </summary>
        public override string createUpDateSql(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            StringBuilder sbSql = new StringBuilder("update pt_knowledgecatalog set ");

            INFO.INFO_KnowledgeCatalog rKnowledgeCatalog = (INFO.INFO_KnowledgeCatalog)Info;

            Boolean bNeedSpt = true;

            if (rKnowledgeCatalog.Id != Const.NullIntId)
            {
                sbSql.Append("Id=");
                sbSql.Append(rKnowledgeCatalog.Id);
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.ParentCatalogId != Const.NullIntId)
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
            // lCreateTime is checked against the long sentinel because it holds ticks.
            if (rKnowledgeCatalog.lCreateTime != Const.NullLongId)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                }
                sbSql.Append("CreateTime=");
                sbSql.Append(rKnowledgeCatalog.lCreateTime);
                bNeedSpt = false;
            }
            if (rKnowledgeCatalog.State != Const.NullIntId)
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
        /// <summary>
        /// Like the select but with the seeker's count expression as the column part; the ordering
        /// fragment is still appended.
        /// </summary>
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
        /// Builds one INFO_KnowledgeCatalog per result row, reading only the columns the seeker
        /// says it selected through hasColumn; unread fields keep the INFO constructor's values. A
        /// NULL ParentCatalogId or other numeric column makes Convert throw, while a NULL
        /// CatalogName or Des turns into an empty string.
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
                    // CreateTime arrives as ticks; Utility.convertLongToDate turns it into a
                    // DateTime.
                    rKnowledgeCatalog.lCreateTime = Convert.ToInt64(dtBuffer.Rows[i]["CreateTime"]);
                }
                if (Seeker.hasColumn("State"))
                {
                    rKnowledgeCatalog.State = Convert.ToInt32(dtBuffer.Rows[i]["State"]);
                }

                // Rows are added in result order, so the seeker's ordering carries through to the
                // list.
                InfoLst.add(rKnowledgeCatalog);
            }
            

            return InfoLst;
        }
        public override INFO.IINFO convertDataRowToINFO(DataRow drBuffer, UTILITY.BSeeker Seeker)
        {
            return null;
        }
    }
}
