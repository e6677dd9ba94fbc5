/*
 * Exercises the EF repositories directly: saving through the unit of work, lazy loading of
 * navigation properties, the paged search procedures, and the choice of post-cost band by weight.
 * Rows are put in with TestSite.Insert and read back on a fresh EFUnitOfWork.
 */
using System.Linq;
using Mars.Model;
using Mars.Repository.EF;
using Xunit;

namespace Mars.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public void Add_IsSavedByTheUnitOfWork()
        {
            // The repository and the save call share this unit of work; the Add is written only
            // when the unit of work saves.
            var unitOfWork = new EFUnitOfWork();
            var repository = new MemberRepository(unitOfWork);
            var member = new Member { UserName = TestSite.Unique("user"), Name = "علی" };

            repository.Add(member);
            unitOfWork.SaveChangesEF30BookEntitiesWithReset();

            // Saving fills the generated Member_Id into the same object.
            Assert.True(member.Member_Id > 0);
            Assert.Equal("علی", new MemberRepository(new EFUnitOfWork()).FindBy(member.Member_Id).Name);
        }

        [Fact]
        public void NavigationProperty_LoadsLazily()
        {
            var memberId = TestSite.Insert("insert into Member (UserName) values (@p0)", TestSite.Unique("user"));
            var itemId = TestSite.Insert("insert into Item (Name, AdminScore) values ('کتاب', 0)");
            var favoriteId = TestSite.Insert("insert into Favorite (Member_Id, Item_Id) values (@p0, @p1)", memberId, itemId);

            // Only the favorite row is fetched here. Member and Item load when they are first
            // read.
            var favorite = new FavoriteRepository(new EFUnitOfWork()).FindBy(favoriteId);

            Assert.Equal(memberId, favorite.Member.Member_Id);
            Assert.Equal("کتاب", favorite.Item.Name);
        }

        [Fact]
        public void SearchProcedure_PagesAndCountsBeforePaging()
        {
            var writerId = TestSite.Insert("insert into Writer (Name) values ('نویسنده')");
            // Three items by one writer, priced 300, 100 and 200, each with a NoBook row holding
            // the price.
            foreach (var price in new[] { 300, 100, 200 })
            {
                var itemId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite, Writer_Id) values (@p0, 0, 1, @p1)", "کتاب " + price, writerId);
                TestSite.Insert("insert into NoBook (Item_Id, SalePrice, DefaultDiscount) values (@p0, @p1, 0)", itemId, price);
            }
            int count;

            var page = new ItemRepository(new EFUnitOfWork()).GetItemSearchResultByStoreProcedure(2, writerId, 0, 2, "Price", true, false, false, "", out count);

            // Count holds all three matches, but the page returns only the row priced 300, so the
            // count is taken before paging.
            Assert.Equal(3, count);
            Assert.Equal("کتاب 300", page.Single().ItemName);
            Assert.Equal("کتاب 300", page.Single().NameWithoutMakerName);
            // A new ItemResult gives an empty string, not null, for NameWithoutMakerName.
            Assert.Equal("", new ItemResult().NameWithoutMakerName);

            // Among this search's filters, 150 is the one that lets the row priced 300 through and
            // keeps the row priced 100 out.
            var all = new ItemRepository(new EFUnitOfWork()).GetSearchResultByStoreProcedure(1, "کتاب", 0, 1000, "Price", true, false, false, "", 0, 0, 0, 150, null, 0, 0, out count, "");
            Assert.Contains(all, r => r.ItemName == "کتاب 300");
            Assert.DoesNotContain(all, r => r.ItemName == "کتاب 100");
        }

        [Fact]
        public void CalculatePostCost_TakesThePriceOfTheWeightBand()
        {
            var distanceTypeId = TestSite.Insert("insert into DistanceType () values ()");
            // INSERT IGNORE makes sure weight type 1 exists without failing when it is already
            // there.
            TestSite.Insert("insert ignore into SendWeightType (WeightType_Id) values (1)");
            TestSite.Insert("insert into SendPrice (MinWeight, MaxWeight, Price, DistanceType_Id, SendWeightType_Id) values ('0', '1000', '25000', @p0, 1)", distanceTypeId);
            // Two bands for one distance: 0 to 1000 costs 25000, and 1000 to 5000 costs 40000.
            TestSite.Insert("insert into SendPrice (MinWeight, MaxWeight, Price, DistanceType_Id, SendWeightType_Id) values ('1000', '5000', '40000', @p0, 1)", distanceTypeId);
            string cost;

            // A weight of 1500 falls in the 1000 to 5000 band, so the cost is 40000, also given
            // back as the string "40000".
            Assert.Equal(40000, new SendingTypeRepository(new EFUnitOfWork()).CalculatePostCost(1, distanceTypeId, 1500, out cost));
            Assert.Equal("40000", cost);
        }
    }
}
