/*
 * Base for the table-specific data access classes: subclasses build SQL text for insert, select,
 * count and update and map result tables back to INFO objects, while the shared methods here run
 * that SQL. Each public method takes a fresh connection from DBFACE.DBFactory, connects, runs one
 * statement and closes in a finally block, so a failed statement still closes the connection. list
 * calls count first, which opens its own connection, so one list uses two connections.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace PersonalTasks.DAO
{
    public abstract class BDAO
    {
        //插入
        public abstract string createInsertSql(INFO.IINFO Info);
        /// <summary>
        /// Any failure while building or running the insert, the connection included, is caught and
        /// shown in a message box, so callers get no exception from add; the other methods let
        /// exceptions propagate.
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

        /// <summary>
        /// Requests at most one row starting at index 0 and returns null when the query matches
        /// nothing; otherwise the first row goes through the subclass's convertDataRowToINFO.
        /// </summary>
        public INFO.IINFO getInfo(UTILITY.BSeeker Seeker)
        {
            string sql = createSelectSql(Seeker);

            DBFACE.IDBFace DB = DBFACE.DBFactory.createDBFace();
            DB.connect();
            DataTable dtBuffer;
            try
            {
                dtBuffer = DB.select(sql, 0, 1);
            }
            finally
            {
                DB.close();
            }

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

        public INFO.INFO_List list(UTILITY.BSeeker Seeker)
        {
            string sql = createSelectSql(Seeker);

            // The total must be known before the page window is read, so the count query runs with
            // the same seeker and computePage receives the total first.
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
            // The seeker is attached to the result so callers can read back the page settings used
            // for this query.
            InfoLst.Seeker = Seeker;

            return InfoLst;
        }

        //更新
        public abstract string createUpDateSql(PersonalTasks.INFO.IINFO Info, DAO.UTILITY.BSeeker Seeker);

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
