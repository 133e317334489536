namespace PersonalTasks.INFO
{
	/// <summary>
    /// INFO_KnowledgeArticleList
	///	</summary>
	public class INFO_KnowledgeArticleList:INFO_List
	{
        /// <summary>
        /// constructor.
        /// </summary>
        public INFO_KnowledgeArticleList()
        {
        }

        /// <summary>
        /// get the sublist according to the CatalogId.
        /// </summary>
        /// <param name="CatalogId"></param>
        /// <returns></returns>
        public INFO_KnowledgeArticleList getSubListByCatalogId(int CatalogId)
        {
            // Returns a new list holding the same article objects as this one, not copies; an
            // empty list comes back when no article matches.
            INFO_KnowledgeArticleList KnowledgeArticleList=new INFO_KnowledgeArticleList();

            // get information.
            for(int i=0;i<size();i++)
            {
                INFO_KnowledgeArticle myKnowledgeArticleInfo=(INFO_KnowledgeArticle)getInfo(i);
                // Comparison is by exact CatalogId, so asking for Const.NullIntId returns the
                // articles whose catalog was never set.
                if(myKnowledgeArticleInfo.CatalogId==CatalogId)
                {
                    KnowledgeArticleList.add(myKnowledgeArticleInfo);
                }
            }

            return KnowledgeArticleList;
        }
	}
}
