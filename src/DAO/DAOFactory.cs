namespace PersonalTasks.DAO
{
	/// <summary>
    /// DAOFactory is used to produce special dao.
	///	</summary>
	public class DAOFactory
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        public DAOFactory()
        {
        }

        /// <summary>
        /// create task Dao.
        /// </summary>
        /// <returns></returns>
        public static BDAO createTaskDao()
        {
            // Each call returns a new DAO; callers keep no shared instance.
            return new DAO_Task();
        }

        /// <summary>
        /// create note dao.
        /// </summary>
        /// <returns></returns>
        public static BDAO createNoteDao()
        {
            // The caller picks the DAO by method; every DAO is handed back as the BDAO base type.
            return new DAO_Note();
        }

        /// <summary>
        /// create knowledgecatalog dao.
        /// </summary>
        /// <returns></returns>
        public static BDAO createKnowledgeCatalogDao()
        {
            return new DAO_KnowledgeCatalog();
        }
        
        /// <summary>
        /// create knowledgearticle dao.
        /// </summary>
        /// <returns></returns>
        public static BDAO createKnowledgeArticleDao()
        {
            return new DAO_KnowledgeArticle();
        }
	}
}
