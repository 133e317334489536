/*
 * Turns task objects into SQL text for the pt_task table and turns query results back into task
 * objects. createInsertSql and createUpDateSql walk the same fixed field order and include a field
 * only when it differs from its unset marker (Const.NullIntId, Const.NullLongId or null), so the
 * markers set by the INFO_Task constructor decide what gets written. Select and count statements
 * are built from the clauses a BSeeker produces. convertDataTableToList passes each row to
 * convertDataRowToINFO with that same seeker, so only the columns it reports are read back. The
 * class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;

using PersonalTasks.INFO;
using PersonalTasks.COMMON;
using PersonalTasks.DAO.UTILITY;


namespace PersonalTasks.DAO
{
	/// <summary>
    /// DAO_Task means the task-DAO.
    /// All the Task is managed by DAO_Task.
	///	</summary>
	public class DAO_Task : BDAO
	{
        /// <summary>
        /// Database-TableName.
        /// </summary>
        private const string TABLENAME="pt_task";


        /// <summary>
        /// Constructor.
        /// </summary>
        public DAO_Task()
        {
        }


        /// <summary>
		/// Create Insert-Sql-String
		/// </summary>
		/// <param name="Info"></param>
		/// <returns></returns>
        public override string createInsertSql(IINFO Info)
        {
            // Column names and values are built in two parallel buffers and joined at the end, so
            // each included field must append to both buffers in the same order.
            StringBuilder sbSql=new StringBuilder("insert into pt_task(");
            StringBuilder sbValue=new StringBuilder(" values(");

            // The cast throws InvalidCastException for any other IINFO type. Id is not among the
            // columns written here.
            INFO_Task myTaskInfo=(INFO_Task)Info;
            
            // Add the neccessary segments.
            bool bNeedSpt=true;
            // bNeedSpt stays true until the first field is written, and each later field checks it
            // to put a comma before itself in both buffers. Example: with only Title 'A' and State
            // 1 set, the result is insert into pt_task(Title,State) values('A',1).
            if(myTaskInfo.ParentId!=Const.NullIntId)
            {
                sbSql.Append("ParentId");
                sbValue.Append(myTaskInfo.ParentId);
                bNeedSpt=false;
            }  
            // Text values are wrapped in single quotes as they stand. An empty string is not null,
            // so it is still written, as ''.
            if(myTaskInfo.Title!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("Title");
                sbValue.Append("'"); sbValue.Append(myTaskInfo.Title); sbValue.Append("'");
            }  
            if(myTaskInfo.Des!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("Des");
                sbValue.Append("'"); sbValue.Append(myTaskInfo.Des); sbValue.Append("'");
            }            
            // Times go in as the long form kept by INFO_Task, not as DateTime, so they appear in
            // the statement as plain numbers.
            if(myTaskInfo.lStartTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("StartTime");
                sbValue.Append(myTaskInfo.lStartTime);
            }            
            if(myTaskInfo.lDueTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("DueTime");
                sbValue.Append(myTaskInfo.lDueTime);
            }        
            if(myTaskInfo.lCreateTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("CreateTime");
                sbValue.Append(myTaskInfo.lCreateTime);
            }       
            if(myTaskInfo.State!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("State");
                sbValue.Append(myTaskInfo.State);
            }  
            if(myTaskInfo.PRI!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("PRI");
                sbValue.Append(myTaskInfo.PRI);
            }     
            if(myTaskInfo.SealState!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("SealState");
                sbValue.Append(myTaskInfo.SealState);
            }     
            if(myTaskInfo.lCompleteTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("CompleteTime");
                sbValue.Append(myTaskInfo.lCompleteTime);
            }  
            if(myTaskInfo.Result!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");sbValue.Append(",");}
                bNeedSpt=false;

                sbSql.Append("Result");
                sbValue.Append("'"); sbValue.Append(myTaskInfo.Result); sbValue.Append("'");
            }  
            
            // If no field is set, both lists stay empty and the result is insert into pt_task()
            // values().
            sbSql.Append(")");
            sbValue.Append(")");

            return sbSql.ToString()+sbValue.ToString();
        }


        /// <summary>
        ///  Create Select-Sql-String.
        /// </summary>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public override string createSelectSql(BSeeker Seeker)
        {
            // The result is the seeker's select clause, then ' from pt_task ', then its where
            // clause and order-by clause. The order-by text follows the where text directly, so
            // any separating space must come from the seeker's strings.
            StringBuilder sbSql=new StringBuilder();

            sbSql.Append(Seeker.createSelectString());
            sbSql.Append(" from "+TABLENAME+" ");

            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());
                       
            return sbSql.ToString();
        }
        

        /// <summary>
		/// Create UpDate Sql-String
		/// </summary>
		/// <param name="Info"></param>
		/// <param name="Seeker"></param>
		/// <returns></returns>
        public override string createUpDateSql(IINFO Info,BSeeker Seeker)
        {
            // Uses the same field order and skip rules as createInsertSql but writes Column=value
            // pairs. Only fields set on the info change, so an info holding just State updates
            // only State. Example: Title 'A' and State 1 give update pt_task set Title='A',State=1
            // followed by the where clause.
            StringBuilder sbSql=new StringBuilder("update pt_task set ");
            
            INFO_Task myTaskInfo=(INFO_Task)Info;
            
            // Add the neccessary segments.
            bool bNeedSpt=true;
            // ParentId is the first optional field, so it sets bNeedSpt without writing a comma.
            if(myTaskInfo.ParentId!=Const.NullIntId)
            {
                sbSql.Append("ParentId=");
                sbSql.Append(myTaskInfo.ParentId);
                bNeedSpt=false;
            }        
            if(myTaskInfo.Title!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("Title="); sbSql.Append("'"); sbSql.Append(myTaskInfo.Title); sbSql.Append("'");
                bNeedSpt=false;
            }       
            if(myTaskInfo.Des!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("Des="); sbSql.Append("'"); sbSql.Append(myTaskInfo.Des); sbSql.Append("'");
                bNeedSpt=false;
            }                        
            if(myTaskInfo.lStartTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("StartTime=");
                sbSql.Append(myTaskInfo.lStartTime);
                bNeedSpt=false;
            }            
            if(myTaskInfo.lDueTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("DueTime=");
                sbSql.Append(myTaskInfo.lDueTime);
                bNeedSpt=false;
            }            
            if(myTaskInfo.lCreateTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("CreateTime=");
                sbSql.Append(myTaskInfo.lCreateTime);
                bNeedSpt=false;
            }            
            if(myTaskInfo.State!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("State=");
                sbSql.Append(myTaskInfo.State);
                bNeedSpt=false;
            }            
            if(myTaskInfo.PRI!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("PRI=");
                sbSql.Append(myTaskInfo.PRI);
                bNeedSpt=false;
            }            
            if(myTaskInfo.SealState!=Const.NullIntId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("SealState=");
                sbSql.Append(myTaskInfo.SealState);
                bNeedSpt=false;
            }  
            if(myTaskInfo.lCompleteTime!=Const.NullLongId)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("CompleteTime=");
                sbSql.Append(myTaskInfo.lCompleteTime);
                bNeedSpt=false;
            }  
            if(myTaskInfo.Result!=null)
            {
                if(!bNeedSpt) {sbSql.Append(",");}
                sbSql.Append("Result="); sbSql.Append("'"); sbSql.Append(myTaskInfo.Result); sbSql.Append("'");
                bNeedSpt=false;
            }  
            
            // The space keeps the last assigned value apart from the seeker's where clause.
            sbSql.Append(" ");
            sbSql.Append(Seeker.createWhereString());
            
            return sbSql.ToString();
        }
        
        
        /// <summary>
        /// Create Sql-String To Get The Number Of The matched INFO.
        /// </summary>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public override string createCountSql(BSeeker Seeker)
        {
            // Same shape as createSelectSql, with the seeker's count clause in place of the select
            // list. The table name is written literally here and does not come from TABLENAME.
            StringBuilder sbSql=new StringBuilder();

            sbSql.Append(Seeker.createCountString());
            sbSql.Append(" from pt_task ");

            sbSql.Append(Seeker.createWhereString());
            sbSql.Append(Seeker.createOrderByString());
                       
            return sbSql.ToString();
        }

        
        /// <summary>
        /// Convert The DataTable To INFO_List.
        /// </summary>
        /// <param name="dtBuffer"></param>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public override INFO_List convertDataTableToList(DataTable dtBuffer,BSeeker Seeker)
        {
            // Rows are converted in table order, each with the same seeker, and added to a task
            // list. An empty table gives an empty list.
            INFO_TaskList TaskList=new INFO_TaskList();
            for (int i=0;i<dtBuffer.Rows.Count;i++)
            {
                INFO_Task myTaskInfo=(INFO_Task)convertDataRowToINFO(dtBuffer.Rows[i],Seeker);
                TaskList.add(myTaskInfo);
            }
            return TaskList;
        }


        /// <summary>
        /// Convert The DataRow To INFO_Task Info.
        /// </summary>
        /// <param name="drBuffer"></param>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public override IINFO convertDataRowToINFO(DataRow drBuffer,BSeeker Seeker)
        {
            // Starts from a task whose fields all hold unset markers, so any column the seeker did
            // not select keeps its marker.
            INFO_Task myTaskInfo=new INFO_Task();

            // Id.
            if(Seeker.hasColumn("Id")) { myTaskInfo.Id=Convert.ToInt32(drBuffer["Id"]);}
            // Each read is guarded by hasColumn because indexing a DataRow by a column it lacks
            // throws. The checks rely on hasColumn matching the columns the select actually
            // returned.
            if(Seeker.hasColumn("ParentId")) { myTaskInfo.ParentId=Convert.ToInt32(drBuffer["ParentId"]);}
            // A database null in a text column becomes an empty string here, not null.
            if(Seeker.hasColumn("Title")) { myTaskInfo.Title=drBuffer["Title"].ToString();}
            if(Seeker.hasColumn("Des")) { myTaskInfo.Des=drBuffer["Des"].ToString();}

            // Assigning a long-form time also fills the paired DateTime through INFO_Task's
            // setter. Convert.ToInt64 throws on a database null, so these columns must hold a
            // value whenever they are selected.
            if(Seeker.hasColumn("StartTime")) { myTaskInfo.lStartTime=Convert.ToInt64(drBuffer["StartTime"]);}
            if(Seeker.hasColumn("DueTime")) { myTaskInfo.lDueTime=Convert.ToInt64(drBuffer["DueTime"]);}
            if(Seeker.hasColumn("CreateTime")) { myTaskInfo.lCreateTime=Convert.ToInt64(drBuffer["CreateTime"]);}

            if(Seeker.hasColumn("State")) { myTaskInfo.State=Convert.ToInt32(drBuffer["State"]);}
            if(Seeker.hasColumn("PRI")) { myTaskInfo.PRI=Convert.ToInt32(drBuffer["PRI"]);}
            if(Seeker.hasColumn("SealState")) { myTaskInfo.SealState=Convert.ToInt32(drBuffer["SealState"]);}

            if(Seeker.hasColumn("CompleteTime")) { myTaskInfo.lCompleteTime=Convert.ToInt64(drBuffer["CompleteTime"]);}

            if(Seeker.hasColumn("Result")) { myTaskInfo.Result=drBuffer["Result"].ToString();}

            return myTaskInfo;
        }
	}
}
