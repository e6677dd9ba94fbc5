/*
 * IOHeader repository keyed by int, adding lookups of one header by resCode or refCode and a
 * last-id query.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IIOHeaderRepository : IRepository<IOHeader, int> , IReadOnlyRepository<IOHeader , int>
    {
        IOHeader GetIOHeaderByResCode(string resCode);
        IOHeader GetIOHeaderByRefCode(string refCode);
        int GetLastIoHeader_Id();
    }
}
