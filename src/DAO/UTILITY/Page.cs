/*
 * Holds paging state for a query: the caller sets PageSize and CurrentPage, then calls computPage
 * with the total row count, after which TotalPage, IsFirstPage, IsLastPage and getStartIndex
 * reflect that count. Until computPage runs, these read the constructor's defaults.
 */
using System;

namespace PersonalTasks.DAO.UTILITY
{
    public class Page
    {
        private int iTotalRecords;	//总记录数
        private int iTotalPages;    //总页数
        private int iCurrentPage;   //当前页
        private int iPageSize;      //每页大小

        private Boolean bIsFirstPage;
        private Boolean bIsLastPage;

        /// <summary>
        /// Zero-based offset of the first row on the current page; only computPage recomputes it.
        /// </summary>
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
            bIsFirstPage = true;
            bIsLastPage = true;
            iPageSize = 0;
            iTotalRecords = 0;
            iCurrentPage = 1;
            iStartIndex = 0;
        }

        //计算分页信息
        public void computPage(int TotalRecords)
        {
            iTotalRecords = TotalRecords;

            // A page size of zero means no paging, so everything counts as one page.
            if (iPageSize == 0)
            {
                iTotalPages = 1;
            }
            else
            {
                // Ceiling division: 25 records with page size 10 gives (25 + 9) / 10 = 3 pages.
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
            if (iCurrentPage == iTotalPages)
            {
                bIsLastPage = true;
            }
            else
            {
                bIsLastPage = false;
            }

            // With page size 10, page 3 starts at row (3 - 1) * 10 = 20; a zero page size always
            // gives 0.
            iStartIndex = (iCurrentPage - 1) * iPageSize;
        }

        //获取开始行号
        public int getStartIndex()
        {
            return iStartIndex;
        }
    }
}
