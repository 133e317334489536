/*
 * Turns note records into SQL text for the pt_note table, and turns query results back into note
 * objects. The insert and update builders include only the fields whose values differ from the
 * sentinel constants in Const, with a flag deciding where commas go. Text content is wrapped in
 * single quotes, with any quote inside it doubled. Select and count statements are put together
 * from pieces the seeker supplies: the column list or count expression, the where clause and the
 * order by. When reading results back, only the fields the seeker reports as selected are filled,
 * so the seeker passed in should be the one that built the select.
 */
using System;
using System.Text;
using PersonalTasks.INFO;
using PersonalTasks.DAO.UTILITY;
using System.Data;
using PersonalTasks.DBFACE;
using PersonalTasks.COMMON;

namespace PersonalTasks.DAO
{
    public class DAO_Note:BDAO
    {
        private const string TABLENAME = "pt_note";

        /// <summary>
        /// Builds the column list and the values list side by side so that entry n of each matches.
        /// For example, a note with Id unset, TaskId 5, Content "it's" and the other fields at
        /// their sentinels gives: insert into pt_note(TaskId,Content) values(5,'it''s').
        /// </summary>
        public override string createInsertSql(INFO.IINFO Info)
        {
            StringBuilder sbSql = new StringBuilder("insert into pt_note(");
            StringBuilder sbValue = new StringBuilder(" values(");

            INFO_Note rNote=(INFO_Note)Info;

            // bNeedSpt stays true until the first field is written. After that, each field puts a
            // comma before itself in both lists, so no list starts with a comma.
            bool bNeedSpt = true;

            // Id is written only when it is not Const.NullIntId, so a note with no Id set leaves
            // that column out of the statement.
            if(rNote.Id!=Const.NullIntId)
            {
                sbSql.Append("Id");
                sbValue.Append(rNote.Id);
                bNeedSpt=false;
            }
            if(rNote.TaskId!=Const.NullIntId)
            {
                if(!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt=false;

                sbSql.Append("TaskId");
                sbValue.Append(rNote.TaskId);
            }
            // The create time uses the long sentinel Const.NullLongId, not the int one used by the
            // other numeric fields.
            if (rNote.lCreateTime != Const.NullLongId)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("CreateTime");
                sbValue.Append(rNote.lCreateTime);
            }
            // Content counts as unset only when it is null; an empty string is still written, as
            // ''.
            if (rNote.Content != null)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("Content");
                sbValue.Append("'");
                // Doubling each single quote keeps the text inside one SQL string literal.
                sbValue.Append(rNote.Content.Replace("'", "''"));
                sbValue.Append("'");
            }
            if (rNote.State != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                    sbSql.Append(",");
                    sbValue.Append(",");
                }
                bNeedSpt = false;

                sbSql.Append("State");
                sbValue.Append(rNote.State);
            }

            sbSql.Append(")");
            sbValue.Append(")");

            // The two builders are joined as they are; the values builder already starts with a
            // space.
            return sbSql.ToString() + sbValue.ToString();
        }

        /// <summary>
        /// Pieces are added in the order select list, from, where, order by. The spaces around the
        /// table name are needed because the seeker strings are joined exactly as returned.
        /// </summary>
        public override string createSelectSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Seeker.createSelectString());
            sb.Append(" from pt_note ");
            sb.Append(Seeker.createWhereString());
            sb.Append(Seeker.createOrderByString());
            return sb.ToString();
        }

        /// <summary>
        /// Uses the same sentinel rule as the insert builder: each set field appears as
        /// Field=value, with commas between them. The seeker's where clause decides which rows
        /// change.
        /// </summary>
        public override string createUpDateSql(INFO.IINFO Info, UTILITY.BSeeker Seeker)
        {
            StringBuilder sb = new StringBuilder("update pt_note set ");

            INFO_Note rNote = (INFO_Note)Info;

            Boolean bNeedSpt = true;

            if (rNote.Id != Const.NullIntId)
            {
                sb.Append("Id=");
                sb.Append(rNote.Id);
                bNeedSpt = false;
            }
            if (rNote.TaskId != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                    sb.Append(",");
                }
                sb.Append("TaskId=");
                sb.Append(rNote.TaskId);
                bNeedSpt = false;
            }
            if (rNote.lCreateTime != Const.NullLongId)
            {
                if (!bNeedSpt)
                {
                    sb.Append(",");
                }
                sb.Append("CreateTime=");
                sb.Append(rNote.lCreateTime);
                bNeedSpt = false;
            }
            if (rNote.Content != null)
            {
                if (!bNeedSpt)
                {
                    sb.Append(",");
                }
                sb.Append("Content=");
                sb.Append("'");
                sb.Append(rNote.Content.Replace("'", "''"));
                sb.Append("'");
                bNeedSpt = false;
            }
            if (rNote.State != Const.NullIntId)
            {
                if (!bNeedSpt)
                {
                    sb.Append(",");
                }
                sb.Append("State=");
                sb.Append(rNote.State);
                bNeedSpt = false;
            }

            // This space keeps the last assignment apart from the where text.
            sb.Append(" ");
            sb.Append(Seeker.createWhereString());

            return sb.ToString();
        }

        /// <summary>
        /// Has the same shape as the select builder, with the seeker's count expression in place of
        /// the column list.
        /// </summary>
        public override string createCountSql(UTILITY.BSeeker Seeker)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Seeker.createCountString());
            sb.Append(" from pt_note ");
            sb.Append(Seeker.createWhereString());
            sb.Append(Seeker.createOrderByString());

            return sb.ToString();
        }

        /// <summary>
        /// Makes one INFO_Note per row, in row order. Any field whose column the seeker does not
        /// report keeps the value a new INFO_Note starts with.
        /// </summary>
        public override INFO.INFO_List convertDataTableToList(DataTable dtBuffer, BSeeker Seeker)
        {
            INFO_NoteList InfoLst = new INFO_NoteList();

            int iCount = dtBuffer.Rows.Count;

            INFO_Note rNote;
            for (int i = 0; i < iCount; i++)
            {
                rNote = new INFO_Note();

                if (Seeker.hasColumn("Id"))
                {
                    rNote.Id = Convert.ToInt32(dtBuffer.Rows[i]["Id"]);
                }
                if (Seeker.hasColumn("TaskId"))
                {
                    rNote.TaskId = Convert.ToInt32(dtBuffer.Rows[i]["TaskId"]);
                }
                if (Seeker.hasColumn("CreateTime"))
                {
                    rNote.lCreateTime = Convert.ToInt64(dtBuffer.Rows[i]["CreateTime"]);
                }
                if (Seeker.hasColumn("Content"))
                {
                    // Content is read with ToString, while the numeric columns go through Convert
                    // to the field's type.
                    rNote.Content = dtBuffer.Rows[i]["Content"].ToString();
                }
                if (Seeker.hasColumn("State"))
                {
                    rNote.State = Convert.ToInt32(dtBuffer.Rows[i]["State"]);
                }

                InfoLst.add(rNote);
            }

            return InfoLst;
        }

        public override INFO.IINFO convertDataRowToINFO(DataRow drBuffer, BSeeker Seeker)
        {
            return null;
        }
    }
}
