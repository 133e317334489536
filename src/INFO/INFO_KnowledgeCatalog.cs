/*
 * Holds one knowledge catalog with its id, parent catalog id, name, description, state and
 * creation time. Setting either CreateTime or lCreateTime converts and stores the other form
 * through Utility. The constructor fills the ids, the state and the long time with the Const unset
 * markers and leaves the strings null.
 */
using System;
using PersonalTasks.COMMON;

namespace PersonalTasks.INFO
{
	public class INFO_KnowledgeCatalog:IINFO
	{
		// Private 
		private int m_Id;
		/// <summary>
		/// ParentCatalogId links catalogs into a tree;
		/// INFO_KnowledgeCatalogList.getSubListByParentId selects the children of a catalog by this
		/// value.
		/// </summary>
		private int m_ParentCatalogId;
		private string m_CatalogName;
		private string m_Des;
		private DateTime m_CreateTime;
		private long m_lCreateTime;
		private int m_State;

		/////////////////////////////////////
		//get/set method.

		public int Id
		{
			set 
			{
				m_Id=value;
			}
			get 
			{
				return m_Id;
			}
		}
		public int ParentCatalogId
		{
			set 
			{
				m_ParentCatalogId=value;
			}
			get 
			{
				return m_ParentCatalogId;
			}
		}
		public string CatalogName
		{
			set 
			{
				m_CatalogName=value;
			}
			get 
			{
				return m_CatalogName;
			}
		}
		public string Des
		{
			set 
			{
				m_Des=value;
			}
			get 
			{
				return m_Des;
			}
		}

		public DateTime CreateTime
		{
			set 
			{
				m_CreateTime=value;
                m_lCreateTime=Utility.convertDateToLong(m_CreateTime);
			}
			get 
			{
				return m_CreateTime;
			}
		}
        public long lCreateTime
        {
            set
            {
                m_lCreateTime=value;
                m_CreateTime=Utility.convertLongToDate(m_lCreateTime);
            }
            get
            {
                return m_lCreateTime;
            }
        }
        public int State
        {
            set
            {
                m_State=value;
            }
            get
            {
                return m_State;
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public INFO_KnowledgeCatalog()
        {
            m_Id=Const.NullIntId;
            m_ParentCatalogId=Const.NullIntId;
            m_CatalogName=null;
            m_Des=null;
            // Only the long time gets the unset marker here. The DateTime keeps its default until
            // a time setter runs.
            m_lCreateTime=Const.NullLongId;
            m_State=Const.NullIntId;
        }
	}
}
