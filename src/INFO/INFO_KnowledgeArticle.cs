/*
 * Holds one knowledge article: its id, catalog, source note, title, content, state and creation
 * time. The creation time is kept twice, as a long and as a DateTime, and each setter recomputes
 * the other form through Utility so the pair stays in step. The constructor marks the ids, the
 * state and the long time with the Const unset markers and leaves the strings null, so callers can
 * tell which fields were given.
 */
using System;

using PersonalTasks.COMMON;

namespace PersonalTasks.INFO
{
	/// <summary>
    /// Knowledge-Article INFO.
	///	</summary>
	public class INFO_KnowledgeArticle:IINFO
	{
		// Private 
		private int m_Id;
        private int m_CatalogId;
        private int m_NoteId;
        private long m_lCreateTime;
        private DateTime m_CreateTime;

		private string m_Title;
        private string m_Content;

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
		public int CatalogId
		{
			set 
			{
				m_CatalogId=value;
			}
			get 
			{
				return m_CatalogId;
			}
		}
		public int NoteId
		{
			set 
			{
				m_NoteId=value;
			}
			get 
			{
				return m_NoteId;
			}
		}
		public long lCreateTime
		{
			set 
			{
                m_lCreateTime=value;
                
                // Reads back through the property, which returns the value just stored, so the
                // DateTime follows the new long.
                m_CreateTime=Utility.convertLongToDate(lCreateTime);
			}
			get 
			{
				return m_lCreateTime;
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
        public string Title
        {
            set
            {
                m_Title=value;
            }
            get
            {
                return m_Title;
            }
        }
        public string Content
        {
            set
            {
                m_Content=value;
            }
            get
            {
                return m_Content;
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
        ///  Constructor.
        /// </summary>
        public INFO_KnowledgeArticle()
        {
            // The DateTime field is not set here and keeps its default until one of the time
            // setters runs.
            m_Id=Const.NullIntId;
            m_CatalogId=Const.NullIntId;
            m_NoteId=Const.NullIntId;
            m_lCreateTime=Const.NullLongId;
            
            m_Title=null;
            m_Content=null;

            m_State=Const.NullIntId;
        }

        /// <summary>
        /// Returns null, so an article converted to text through ToString yields no text.
        /// </summary>
        public override string ToString()
        {
            return null;
        }
	}
}
