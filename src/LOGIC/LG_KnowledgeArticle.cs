/*
 * Carries out article actions for callers. Each method builds an INFO_KnowledgeArticle holding
 * only the fields it means to write, gets a new DAO from DAOFactory and hands it the info, with a
 * KnowledgeArticleSeeker where rows must be matched. Deleting is a state change: delArticle marks
 * the row UnEffective and listArticle returns only Effective rows, so deleted articles drop out of
 * the list while their rows remain. Title and content pass through Utility.cleanString before they
 * are stored.
 */
using PersonalTasks.INFO;
using PersonalTasks.DAO;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.COMMON;

namespace PersonalTasks.LOGIC
{
	/// <summary>
    /// LG_KnowledgeArticle is a logic-class to deal with the knowledge-article information.
	///	</summary>
	public class LG_KnowledgeArticle
	{
        /// <summary>
        ///  constructor.
        /// </summary>
        public LG_KnowledgeArticle()
        {
        }

        /// <summary>
        /// add knowledge-article. 
        /// </summary>
        /// <param name="CatalogId"></param>
        /// <param name="Title"></param>
        /// <param name="Content"></param>
        public void addArticle(int CatalogId,string Title,string Content)
        {
            INFO_KnowledgeArticle myKnowledgeArticleInfo=new INFO_KnowledgeArticle();
            myKnowledgeArticleInfo.CatalogId=CatalogId;
            myKnowledgeArticleInfo.Title=Utility.cleanString(Title);
            myKnowledgeArticleInfo.Content=Utility.cleanString(Content);
            // Setting CreateTime also fills lCreateTime through the article's setter, so both
            // forms hold the current time.
            myKnowledgeArticleInfo.CreateTime=Utility.now();
            myKnowledgeArticleInfo.State=Const.Effective;
            
            BDAO myKnowledgeArticleDao=DAOFactory.createKnowledgeArticleDao();
            myKnowledgeArticleDao.add(myKnowledgeArticleInfo);
        }
        /// <summary>
        /// add knowledge-article from a note.
        /// </summary>
        /// <param name="NoteId"></param>
        /// <param name="CatalogId"></param>
        /// <param name="Title"></param>
        /// <param name="Content"></param>
        public void addArticleFromNote(int NoteId,int CatalogId,string Title,string Content)
        {
            INFO_KnowledgeArticle myKnowledgeArticleInfo=new INFO_KnowledgeArticle();
            // Same as addArticle except that NoteId records the note the article came from;
            // addArticle leaves NoteId at its unset marker.
            myKnowledgeArticleInfo.NoteId=NoteId;
            myKnowledgeArticleInfo.CatalogId=CatalogId;
            myKnowledgeArticleInfo.Title=Utility.cleanString(Title);
            myKnowledgeArticleInfo.Content=Utility.cleanString(Content);
            myKnowledgeArticleInfo.CreateTime=Utility.now();
            myKnowledgeArticleInfo.State=Const.Effective;
            
            BDAO myKnowledgeArticleDao=DAOFactory.createKnowledgeArticleDao();
            myKnowledgeArticleDao.add(myKnowledgeArticleInfo);
        }

        /// <summary>
        /// list all articles.
        /// </summary>
        /// <returns></returns>
        public INFO_KnowledgeArticleList listArticle()
        {
            KnowledgeArticleSeeker Seeker=new KnowledgeArticleSeeker();
            Seeker.addState(Const.Effective);

            BDAO myKnowledgeArticleDao=DAOFactory.createKnowledgeArticleDao();
            // The cast requires the article DAO's list to return an INFO_KnowledgeArticleList.
            return (INFO_KnowledgeArticleList)myKnowledgeArticleDao.list(Seeker);
        }

        /// <summary>
        /// del a article.
        /// </summary>
        /// <param name="ArticleId"></param>
        public void delArticle(int ArticleId)
        {
            // The info carries only State, while every other field keeps its unset marker; the
            // seeker's Id picks the one article to mark.
            INFO_KnowledgeArticle myKnowledgeArticleInfo=new INFO_KnowledgeArticle();
            myKnowledgeArticleInfo.State=Const.UnEffective;

            KnowledgeArticleSeeker mySeeker=new KnowledgeArticleSeeker();
            mySeeker.Id=ArticleId;
            
            BDAO myKnowledgeArticleDao=DAOFactory.createKnowledgeArticleDao();
            myKnowledgeArticleDao.update(myKnowledgeArticleInfo,mySeeker);      
        }

        /// <summary>
        /// edit a article.
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Title"></param>
        /// <param name="Content"></param>
        public void editArticle(int Id,string Title,string Content)
        {
            // Only Title and Content are set, so catalog, state and times keep their unset markers
            // in this info.
            INFO_KnowledgeArticle myKnowledgeArticleInfo=new INFO_KnowledgeArticle();
            myKnowledgeArticleInfo.Title=Utility.cleanString(Title);
            myKnowledgeArticleInfo.Content=Utility.cleanString(Content);

            KnowledgeArticleSeeker mySeeker=new KnowledgeArticleSeeker();
            mySeeker.Id=Id;
            
            BDAO myKnowledgeArticleDao=DAOFactory.createKnowledgeArticleDao();
            myKnowledgeArticleDao.update(myKnowledgeArticleInfo,mySeeker);  
        }
	}
}
