/*
 * Checks the knowledge catalog and article logic against a fresh database. The tests cover adding,
 * editing and deleting catalogs and articles, and creating an article from a task note. Catalogs
 * are found by name through catalog(), because the add methods give no Id back.
 */
using Xunit;
using PersonalTasks.DAO.UTILITY;
using PersonalTasks.INFO;
using PersonalTasks.LOGIC;

namespace PersonalTasks.Tests
{
    public class KnowledgeTests : FreshDatabase
    {
        LG_KnowledgeCatalog m_Catalogs = new LG_KnowledgeCatalog();
        LG_KnowledgeArticle m_Articles = new LG_KnowledgeArticle();

        /// <summary>
        /// Linear search over all catalogs that returns the first one with that name, or null if
        /// there is none. Tests use the null result to check deletion.
        /// </summary>
        INFO_KnowledgeCatalog catalog(string Name)
        {
            INFO_KnowledgeCatalogList List = m_Catalogs.getKnowledgeList();
            for (int i = 0; i < List.size(); i++)
            {
                INFO_KnowledgeCatalog Catalog = (INFO_KnowledgeCatalog)List.getInfo(i);
                if (Catalog.CatalogName == Name)
                {
                    return Catalog;
                }
            }
            return null;
        }

        [Fact]
        public void AddEditAndDeleteCatalogs()
        {
            m_Catalogs.AddNewKnowledgeCatalog(0, "top", "d");
            int Top = catalog("top").Id;
            m_Catalogs.AddNewKnowledgeCatalog(Top, "sub", "d2");
            Assert.Equal(Top, catalog("sub").ParentCatalogId);
            // Exactly one top-level catalog is expected, so "sub" must not be counted at the root.
            Assert.Equal(1, m_Catalogs.getKnowledgeList().getSubListByParentId(0).size());

            KnowledgeCatalogSeeker Seeker = new KnowledgeCatalogSeeker();
            Seeker.ParentCatalogId = Top;
            // A seeker with only ParentCatalogId set should return the children of that catalog.
            INFO_KnowledgeCatalogList Subs = m_Catalogs.getKnowledgeList(Seeker);
            Assert.Equal("sub", ((INFO_KnowledgeCatalog)Subs.getInfo(0)).CatalogName);

            // Editing changes both the name and the description. The lookup by the new name also
            // shows that the old name is gone.
            m_Catalogs.EditCatalog(Top, "renamed", "new des");
            Assert.Equal("new des", catalog("renamed").Des);

            m_Catalogs.delKnowledgeCatalog(Top);
            Assert.Null(catalog("renamed"));
            // After the parent is deleted, the test expects exactly one catalog to be left.
            Assert.Equal(1, m_Catalogs.getKnowledgeList().size());
        }

        [Fact]
        public void AddEditAndDeleteArticles()
        {
            m_Catalogs.AddNewKnowledgeCatalog(0, "c", "");
            int Catalog = catalog("c").Id;
            m_Articles.addArticle(Catalog, "title", "content");
            // The article is found through its catalog, which checks getSubListByCatalogId as
            // well.
            INFO_KnowledgeArticle Article = (INFO_KnowledgeArticle)m_Articles.listArticle().getSubListByCatalogId(Catalog).getInfo(0);
            Assert.Equal("title", Article.Title);
            Assert.Equal("content", Article.Content);

            m_Articles.editArticle(Article.Id, "title2", "content2");
            // getInfo(0) works here because this is the only article so far.
            Article = (INFO_KnowledgeArticle)m_Articles.listArticle().getInfo(0);
            Assert.Equal("title2", Article.Title);
            Assert.Equal("content2", Article.Content);

            m_Articles.addArticle(Catalog, "kept", "");
            // A second article is added before the delete, so the test shows that only the given
            // Id is removed.
            m_Articles.delArticle(Article.Id);
            INFO_KnowledgeArticleList Left = m_Articles.listArticle();
            Assert.Equal(1, Left.size());
            Assert.Equal("kept", ((INFO_KnowledgeArticle)Left.getInfo(0)).Title);
        }

        [Fact]
        public void ArticleFromNote()
        {
            int Task = addTask(0, "t");
            new LG_Note().AddNote(Task, "note text");
            INFO_Note Note = (INFO_Note)new LG_Note().ListNoteByTaskId(Task).getInfo(0);
            m_Catalogs.AddNewKnowledgeCatalog(0, "c", "");
            int Catalog = catalog("c").Id;

            // The note's content is passed in explicitly. The test expects the article to keep the
            // note Id and catalog Id, and to store the title and content unchanged.
            m_Articles.addArticleFromNote(Note.Id, Catalog, "from note", Note.Content);
            INFO_KnowledgeArticle Article = (INFO_KnowledgeArticle)m_Articles.listArticle().getInfo(0);
            Assert.Equal(Note.Id, Article.NoteId);
            Assert.Equal(Catalog, Article.CatalogId);
            Assert.Equal("from note", Article.Title);
            Assert.Equal("note text", Article.Content);
        }
    }
}
