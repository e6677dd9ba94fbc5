/*
 * Repository for ContactTypeTbl keyed by Int32, which also exposes a call returning a list of
 * SiteData.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public interface IContactTypeRepository : IRepository<ContactTypeTbl, Int32>, IReadOnlyRepository<ContactTypeTbl, Int32>
    {
        List<SiteData> getSiteData();
    }
}
