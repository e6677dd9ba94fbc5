/*
 * Album repository keyed by int, with one extra query listing active albums.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IAlbumRepository : IRepository<Album, int>, IReadOnlyRepository<Album, int>
    {
        List<Album> ActiveAlbums();
    }
}
