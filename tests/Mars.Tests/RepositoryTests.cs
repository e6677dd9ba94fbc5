using System.Linq;
using Mars.Model;
using Mars.Repository.EF;
using Xunit;

namespace Mars.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void Probe()
        {
            var ctx = DataContextFactory.Get30BookModelDataContext();
            Assert.Equal(0, ctx.CreateObjectSet<Member>().Count());
        }
    }
}
