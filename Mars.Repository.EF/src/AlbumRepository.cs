/*
 * Reads Album rows from the context shared for the current request or thread. FindBy returns null
 * for an unknown id.
 */
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class AlbumRepository : Repository<Album, int>, IAlbumRepository
    {
        public AlbumRepository(EFUnitOfWork uow) : base(uow) { }

        public override Album FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Album_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "Album";
        }

        public override IQueryable<Album> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<Album>();
        }

        /// <summary>
        /// Keeps only albums whose Enable flag is true, in whatever order the database returns
        /// them, since no ordering is applied.
        /// </summary>
        public List<Album> ActiveAlbums()
        {
            return GetObjectSet().Where(it => it.Enable == true).ToList();
        }
    }
}
