/*
 * SmsText repository keyed by int, adding a lookup by name and a string value lookup by feature
 * name.
 */
using Mars.Infrastructure;
using System;

namespace Mars.Model
{
    public interface ISMSTextRepository : IRepository<SmsText,int> , IReadOnlyRepository<SmsText , int>
    {
        SmsText FindByName(String name);
        String GetFeatureValueByFeaturename(string featureName);
    }
}
