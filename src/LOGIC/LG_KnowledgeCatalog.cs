/*
 * Carries out catalog actions for callers by building INFO_KnowledgeCatalog objects and
 * KnowledgeCatalogSeeker filters and passing them to a new DAO from DAOFactory on each call.
 * Catalogs are never removed here: delKnowledgeCatalog sets State to UnEffective, and the
 * parameterless getKnowledgeList returns only Effective rows. Names and descriptions pass through
 * Utility.cleanString before they are stored.
 */
using PersonalTasks.INFO;
using PersonalTasks.DAO;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.COMMON;


namespace PersonalTasks.LOGIC
{
	/// <summary>
    /// LG_KnowledgeCatalog is a logic-class to deal with the knowledge-catalog information.
	///	</summary>
	public class LG_KnowledgeCatalog
	{
		/// <summary>
        /// constructor.
        /// </summary>
        public LG_KnowledgeCatalog()
        {
        }

        /// <summary>
        /// Lists every Effective catalog. The overload that takes a seeker applies no state filter
        /// of its own.
        /// </summary>
        public INFO_KnowledgeCatalogList getKnowledgeList()
        {
            KnowledgeCatalogSeeker Seeker=new KnowledgeCatalogSeeker();
            Seeker.addState(Const.Effective);
            BDAO myKnowledgeCatalogDao=DAOFactory.createKnowledgeCatalogDao();

            return (INFO_KnowledgeCatalogList)myKnowledgeCatalogDao.list(Seeker);
        }

        /// <summary>
        /// add an new knowledge-catalog.
        /// </summary>
        /// <param name="ParentCatalogId"></param>
        /// <param name="Catalog"></param>
        /// <param name="Des"></param>
        public void AddNewKnowledgeCatalog(int ParentCatalogId,string Catalog,string Des)
        {
            INFO_KnowledgeCatalog myKnowledgeCatalogInfo=new INFO_KnowledgeCatalog();
            myKnowledgeCatalogInfo.ParentCatalogId=ParentCatalogId;
            myKnowledgeCatalogInfo.CatalogName=Utility.cleanString(Catalog);
            myKnowledgeCatalogInfo.Des=Utility.cleanString(Des);
            // Setting CreateTime also sets lCreateTime through the catalog's setter.
            myKnowledgeCatalogInfo.CreateTime=Utility.now();
            myKnowledgeCatalogInfo.State=Const.Effective;

            BDAO myKnowledgeCatalogDao=DAOFactory.createKnowledgeCatalogDao();
            myKnowledgeCatalogDao.add(myKnowledgeCatalogInfo);
        }
     
        /// <summary>
        /// get the knowledge-list according to the params.
        /// </summary>
        /// <param name="Seeker"></param>
        /// <returns></returns>
        public INFO_KnowledgeCatalogList getKnowledgeList(KnowledgeCatalogSeeker Seeker)
        {
            // The caller's seeker is used as given, so deleted catalogs are included unless the
            // seeker asks for a state. The cast requires the catalog DAO's list to return an
            // INFO_KnowledgeCatalogList.
            BDAO myKnowledgeCatalogDao=DAOFactory.createKnowledgeCatalogDao();
            return (INFO_KnowledgeCatalogList)myKnowledgeCatalogDao.list(Seeker);
        }

        /// <summary>
        /// del a knowledge-catalog.
        /// </summary>
        /// <param name="CatalogId"></param>
        public void delKnowledgeCatalog(int CatalogId)
        {
            KnowledgeCatalogSeeker Seeker=new KnowledgeCatalogSeeker();
            Seeker.Id=CatalogId;

            BDAO myKnowledgeCatalogDao=DAOFactory.createKnowledgeCatalogDao();
            // Only State is set on this info, and only the row whose Id matches is updated.
            // Sub-catalogs and their articles are not touched by this call.
            INFO_KnowledgeCatalog myCatalogInfo=new INFO_KnowledgeCatalog();
            myCatalogInfo.State=Const.UnEffective;
            myKnowledgeCatalogDao.update(myCatalogInfo,Seeker);      
        }

        /// <summary>
        /// edit the catalog.
        /// </summary>
        /// <param name="CatalogId"></param>
        /// <param name="CatalogName"></param>
        /// <param name="Des"></param>
        public void EditCatalog(int CatalogId,string CatalogName,string Des)
        {
            KnowledgeCatalogSeeker Seeker=new KnowledgeCatalogSeeker();
            Seeker.Id=CatalogId;

            // Name and description are the only fields set, so parent, state and times keep their
            // unset markers in this info.
            INFO_KnowledgeCatalog myCatalogInfo=new INFO_KnowledgeCatalog();
            myCatalogInfo.CatalogName=Utility.cleanString(CatalogName);
            myCatalogInfo.Des=Utility.cleanString(Des);

            BDAO myKnowledgeCatalogDao=DAOFactory.createKnowledgeCatalogDao();
            myKnowledgeCatalogDao.update(myCatalogInfo,Seeker);
        }
	}
}
