/*
 * Maker repository keyed by Int32, adding a call that takes a count and returns vMakerInfo rows.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IMakerRepository : IRepository<Maker, Int32> , IReadOnlyRepository<Maker,int>
    {
        IList<vMakerInfo> GetMakerWithInfoByStoreProcedure(int count);
    }
}
