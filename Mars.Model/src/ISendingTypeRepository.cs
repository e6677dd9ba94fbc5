/*
 * SendingType repository keyed by int, adding a post cost calculation that returns an int and also
 * gives the cost as a string.
 */
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface ISendingTypeRepository : IRepository<SendingType, int> , IReadOnlyRepository<SendingType , int>
    {
        int CalculatePostCost(int sendingWeightType_Id, int distanceType_Id, int totalWeight , out string cost);
    }
}
