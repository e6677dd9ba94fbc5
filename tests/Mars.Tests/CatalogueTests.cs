/*
 * Checks the catalogue queries of ProductController against a live test database. Each test seeds
 * rows with TestSite.Insert, calls one controller method, and asserts on its Result (often a tuple
 * of page and total count) or on its Errors. The helpers below build the fixtures: items with a
 * price row, members with a token, categories with a first subject, and sections with their items.
 * Titles and section names come from TestSite.Unique, so a lookup by title matches only the rows
 * this test made. Calls that pass "0" as the token expect nothing marked as favourite.
 */
using System.Linq;
using Mars.Infrastructure.Cryptography;
using Mars.Model;
using Mars.WebAPI.Controllers;
using Xunit;

namespace Mars.Tests
{
    public class CatalogueTests
    {
        // a visible item priced by its NoBook row, with the given Item column set
        private static int Item(int price, string column = "AdminScore", object value = null)
        {
            var itemId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values (@p0, 0, 1)", "کتاب " + price);
            // DefaultDiscount is 0, so tests can expect a discount price equal to the sale price.
            TestSite.Insert("insert into NoBook (Item_Id, SalePrice, DefaultDiscount) values (@p0, @p1, 0)", itemId, price);
            TestSite.Insert("update Item set " + column + " = @p0 where Item_Id = @p1", value ?? 0, itemId);
            return itemId;
        }

        /// <summary>
        /// The token is the EncryptASymmetric form of the new member's id. Controller methods take
        /// it to tell whose favourites and likes to apply.
        /// </summary>
        private static int Member(out string token)
        {
            var memberId = TestSite.Insert("insert into Member (UserName) values (@p0)", TestSite.Unique("user"));
            token = Cryptography.EncryptASymmetric(memberId.ToString());
            return memberId;
        }

        // a category with one first subject
        private static int Category(string title, out int firstSubjectId)
        {
            var categoryId = TestSite.Insert("insert into Category (CategoryTitle, IsMobile) values (@p0, 0)", title);
            // Items join a category only through Item.FirstSubject_Id pointing at this row. Tests
            // that need an item inside the category pass this id to Item.
            firstSubjectId = TestSite.Insert("insert into FirstSubject (Category_Id) values (@p0)", categoryId);
            return categoryId;
        }

        /// <summary>
        /// A null categoryId makes a section tied to no category. Each item id becomes one
        /// SectionDetail row.
        /// </summary>
        private static int Section(string name, int? categoryId, params int[] itemIds)
        {
            var sectionId = TestSite.Insert("insert into Section (SectionName, Category_Id) values (@p0, @p1)", name, categoryId);
            foreach (var itemId in itemIds)
                TestSite.Insert("insert into SectionDetail (Section_Id, Item_Id) values (@p0, @p1)", sectionId, itemId);
            return sectionId;
        }

        [Fact]
        public void GetCategoryListResult_PagesSortsAndMarksTheMembersFavourites()
        {
            var title = TestSite.Unique("cat");
            int firstSubjectId;
            var categoryId = Category(title, out firstSubjectId);
            // ToArray keeps the ids in the order 300, 100, 200, so ids[0] is the 300 item, which
            // becomes the favourite.
            var ids = new[] { 300, 100, 200 }.Select(price => Item(price)).ToArray();
            Section("ویژه", categoryId, ids);
            // Same section name but no category. Its 400 item must stay out of the total, which is
            // why Item2 is expected to be 3 and not 4.
            Section("ویژه", null, Item(400));
            string token;
            TestSite.Insert("insert into Favorite (Member_Id, Item_Id) values (@p0, @p1)", Member(out token), ids[0]);

            // Page 2 with page size 2, sorted by "Price" ascending: 100, 200 | 300, so the page is
            // [300]. The member's token makes that favourited item report IsFavorite.
            var ascending = new ProductController().GetCategoryListResult(2, title, "ویژه", 2, "Price", true, false, false, token).Result;
            // The Persian sort key sorts by price too. With the flag false the order is 300, 200,
            // 100, and page 1 holds 300 and 200.
            var descending = new ProductController().GetCategoryListResult(1, title, "ویژه", 2, "قیمت", false, false, false, "0").Result;

            Assert.Equal(3, ascending.Item2);
            Assert.Equal(new[] { 300 }, ascending.Item1.Select(i => i.Price));
            Assert.True(ascending.Item1[0].IsFavorite);
            Assert.Equal(new[] { 300, 200 }, descending.Item1.Select(i => i.Price));
            Assert.False(descending.Item1[0].IsFavorite);
        }

        [Fact]
        public void GetCategoryListResult_NewItemsSectionListsTheCategoryNewestFirst()
        {
            var title = TestSite.Unique("cat");
            int firstSubjectId;
            Category(title, out firstSubjectId);
            var older = Item(100, "FirstSubject_Id", firstSubjectId);
            var newer = Item(200, "FirstSubject_Id", firstSubjectId);
            // The edition dates run opposite to insertion order: the item inserted first gets the
            // later date. That way the asserts tell apart the order used by each sort key.
            TestSite.Insert("insert into Edition (EditionNo, Item_Id, EditionDate) values (1, @p0, '1402/01/01')", older);
            TestSite.Insert("insert into Edition (EditionNo, Item_Id, EditionDate) values (1, @p0, '1398/01/01')", newer);

            // No Section row is inserted here, yet this section name is expected to list both
            // items of the category. The empty sort key is expected to put the later-inserted item
            // first.
            var result = new ProductController().GetCategoryListResult(1, title, "تازه-ها", 10, "", false, false, false, "0").Result;

            Assert.Equal(2, result.Item2);
            Assert.Equal(new[] { newer, older }, result.Item1.Select(i => i.Item_Id));
            // The "تازه ترین" key is expected to put the later edition date (1402) first, and the
            // "EditionDate" key with true to put 1398 first.
            Assert.Equal(new[] { older, newer }, new ProductController().GetCategoryListResult(1, title, "تازه-ها", 10, "تازه ترین", false, false, false, "0").Result.Item1.Select(i => i.Item_Id));
            Assert.Equal(new[] { newer, older }, new ProductController().GetCategoryListResult(1, title, "تازه-ها", 10, "EditionDate", true, false, false, "0").Result.Item1.Select(i => i.Item_Id));
            // Only the first entry is checked, since the list is not limited to this test's items.
            Assert.Equal(new[] { newer }, new ProductController().GetNewItemByCat("0", title).Result.Take(1).Select(i => i.Item_Id));
        }

        [Fact]
        public void SubjectOwnerAndGiftSearches_ListTheirItems()
        {
            // An all-default FirstSubject row; the subject search needs only its id.
            var firstSubjectId = TestSite.Insert("insert into FirstSubject () values ()");
            var secSubjectId = TestSite.Insert("insert into SecSubject (Name, Discount) values ('تاریخ', 0)");
            var writerId = TestSite.Insert("insert into Writer (Name) values ('نویسنده')");
            // The item is tied to this Bon through the Bon_Item row below. The gift search is
            // expected to count it once.
            var bonId = TestSite.Insert("insert into Bon (forSpecialItems) values (1)");
            var itemId = Item(100, "FirstSubject_Id", firstSubjectId);
            TestSite.Insert("update Item set SecSubject_Id = @p0, Writer_Id = @p1 where Item_Id = @p2", secSubjectId, writerId, itemId);
            TestSite.Insert("insert into Bon_Item (Bon_Id, Item_Id) values (@p0, @p1)", bonId, itemId);
            var product = new ProductController();

            var bySubject = product.GetSubjectSearchResult(1, firstSubjectId, secSubjectId, "", 10, "", false, false, false, "", "0").Result;
            // Only the writer id is seeded for this search; the assert reads back the writer's
            // name, not the id.
            var byWriter = product.GetItemSearchResult(1, writerId, 1, 10, "", false, false, false, "", "0").Result;
            var gift = product.GetGiftItemSearchResult(1, bonId, 0, 10, "", false, false, false, "", "0").Result;

            Assert.Equal(itemId, bySubject.Item1.Single().Item_Id);
            Assert.Equal("نویسنده", byWriter.Item1.Single().Writer);
            Assert.Equal(1, gift.Item2);
        }

        [Fact]
        public void GetRelatedItem_ListsTheWritersOtherItems()
        {
            var writerId = TestSite.Insert("insert into Writer (Name) values ('نویسنده')");
            var itemId = Item(100, "Writer_Id", writerId);
            var otherId = Item(200, "Writer_Id", writerId);

            // Both items share a writer. Single() shows the queried item itself is left out and
            // only the other one comes back. Its DiscountPrice equals its 200 sale price because
            // DefaultDiscount is 0.
            var related = new ProductController().GetRelatedItem(5, itemId, 0, "0").Result.Single();

            Assert.Equal(otherId, related.Item_Id);
            Assert.Equal("کتاب 200", related.ItemName);
            Assert.Equal(200, related.DiscountPrice);
        }

        [Fact]
        public void BookAndNoBookDetails_CarryTheMembersFlags_AndAMissingItemIsAnError()
        {
            var itemId = Item(150);
            // Created visible and then hidden. Both detail calls are expected to answer this id
            // with a not-found error rather than a result.
            var hiddenId = Item(150, "ShowInSite", 0);
            string token;
            var memberId = Member(out token);
            TestSite.Insert("insert into Favorite (Member_Id, Item_Id) values (@p0, @p1)", memberId, itemId);
            // A like with LikedOrNot 1 and a Favorite row for the same member give IsLike and
            // IsFavorite in both the book and the non-book detail calls.
            TestSite.Insert("insert into Item_Like (Item_Id, Edition_Id, LikedOrNot, Member_Id) values (@p0, 0, 1, @p1)", itemId, memberId);

            var book = new ProductController().GetBookDetails(itemId, token).Result;
            var noBook = new ProductController().GetNoBookDetails(itemId, token).Result;

            Assert.Equal("کتاب 150", book.Book.Name);
            Assert.True(book.IsFavorite && book.IsLike);
            Assert.Equal(150, noBook.SalePrice);
            Assert.True(noBook.IsFavorite && noBook.IsLike);
            Assert.Equal("کتاب مورد نظر یافت نشد", new ProductController().GetBookDetails(hiddenId, "0").Errors.Single().Description);
            Assert.Equal("کالای مورد نظر یافت نشد", new ProductController().GetNoBookDetails(hiddenId, "0").Errors.Single().Description);
        }

        [Fact]
        public void SectionPages_ListTheirSectionsWithItems()
        {
            // The section with id 3 is pinned. The duplicate-key clause keeps the insert from
            // failing when the row exists from an earlier run.
            TestSite.Insert("insert into Section (Section_Id, SectionName) values (3, 'تازه ها') on duplicate key update Section_Id = 3");
            var title = TestSite.Unique("cat");
            var name = TestSite.Unique("section");
            int firstSubjectId;
            var categoryId = Category(title, out firstSubjectId);
            var itemId = Item(100, "FirstSubject_Id", firstSubjectId);
            var sectionId = Section(name, categoryId, itemId);
            var newId = Item(200);
            // Placed straight into section 3 so the section-type lookup can find it. Single(d =>
            // ...) picks it out because section 3 may hold other items.
            TestSite.Insert("insert into SectionDetail (Section_Id, Item_Id) values (3, @p0)", newId);
            var product = new ProductController();
            string token;
            TestSite.Insert("insert into Favorite (Member_Id, Item_Id) values (@p0, @p1)", Member(out token), itemId);

            // Only the call with the member's token shows the favourite. The same section read
            // with "0" reports it as not favourite.
            Assert.True(product.GetHomeSectionsBySectionName(token, name).Result.Single().Items.Single().IsFavorite);
            Assert.False(product.GetHomeSectionsBySectionName("0", name).Result.Single().Items.Single().IsFavorite);
            // The category has exactly one section, so GetHomeSections is expected to list just
            // its id.
            Assert.Equal(new[] { sectionId }, product.GetHomeSections(categoryId, "0").Result.Select(s => s.Section_Id));
            Assert.Equal(itemId, product.GetSectionDetailsBySectionName("0", name).Result.Single().Items.Single().Item_Id);
            Assert.Equal(name, product.GetSectionsByCategory(title, "0").Result.Single().SectionName);
            Assert.Equal(200, product.GetSectionDetailBySectionType(3, "0").Result.Single(d => d.Item_Id == newId).Price);
            Assert.Equal(itemId, product.GetCalender("0", name).Result.Single().Item_Id);
        }

        [Fact]
        public void GetDiscountItems_ListsItemsOfRunningDiscounts()
        {
            var itemId = Item(1000);
            // This period spans the years 1300 to 1500, so it covers the current date. The other
            // two periods, 1399 and 1499 onward, fall before and after it.
            var discountId = TestSite.Insert("insert into PeriodicDiscount (IsActive, StartDate, StartTime, EndDate, EndTime) values (1, '1300/01/01', '00:00', '1500/01/01', '23:59')");
            TestSite.Insert("insert into PeriodicDiscount_Items (Discount, Item_Id, PeriodicDiscount_Id) values (97, @p0, @p1)", itemId, discountId);
            var endedId = Item(1000);
            var futureId = Item(1000);
            TestSite.Insert("insert into PeriodicDiscount_Items (Discount, Item_Id, PeriodicDiscount_Id) values (40, @p0, @p1)", endedId, TestSite.Insert("insert into PeriodicDiscount (IsActive, StartDate, StartTime, EndDate, EndTime) values (1, '1399/01/01', '00:00', '1399/12/29', '23:59')"));
            TestSite.Insert("insert into PeriodicDiscount_Items (Discount, Item_Id, PeriodicDiscount_Id) values (40, @p0, @p1)", futureId, TestSite.Insert("insert into PeriodicDiscount (IsActive, StartDate, StartTime, EndDate, EndTime) values (1, '1499/01/01', '00:00', '1500/01/01', '23:59')"));

            // The controller is called with 97, the discount percent seeded for the running
            // period.
            var item = new ProductController().GetDiscountItems("0", 97).Result.First();

            Assert.Equal(itemId, item.Item_Id);
            // The discount price is 1000 × (100 − 97) / 100 = 30.
            Assert.Equal(30, item.DiscountPrice);
            // Only the running period changes the price; items whose 40-percent periods are over
            // or not yet started keep 1000.
            Assert.Equal(new[] { 30.0, 1000, 1000 }, new[] { itemId, endedId, futureId }.Select(id => new ProductController().GetBookDetails(id, "0").Result.Book.PriceWithDiscount));
        }

        [Fact]
        public void GetItemByHistory_AndGetItemMedal_ListVisibleItems()
        {
            var itemId = Item(100);
            TestSite.Insert("insert into Item_Medal (Item_Id) values (@p0)", itemId);

            Assert.True(new ProductController().getItemByHistory().Result.All(i => i.ShowInSite == true));
            Assert.Contains(itemId, new ProductController().GetItemMedal("0").Result.Select(i => i.Item_Id));
        }

        [Fact]
        public void GetAllCategory_NestsFirstAndSecondSubjects()
        {
            var title = TestSite.Unique("cat");
            int firstSubjectId;
            Category(title, out firstSubjectId);
            // The mobile twin (IsMobile 1) must not show up when GetAllCategory is called with 0.
            TestSite.Insert("insert into Category (CategoryTitle, IsMobile) values (@p0, 1)", title + "m");
            var secSubjectId = TestSite.Insert("insert into SecSubject (Name, Discount) values ('رمان', 0)");
            Item(100, "FirstSubject_Id", firstSubjectId);
            // Second subjects reach the tree only through an item carrying both subject ids. This
            // update links the one item under the first subject.
            TestSite.Insert("update Item set SecSubject_Id = @p0 where FirstSubject_Id = @p1", secSubjectId, firstSubjectId);

            var categories = new ProductController().GetAllCategory(0).Result;
            var category = categories.Single(c => c.Title == title);

            Assert.Equal(firstSubjectId, category.Children.Single().Id);
            Assert.Equal("رمان", category.Children.Single().Children.Single().Title);
            Assert.DoesNotContain(categories, c => c.Title == title + "m");
        }

        [Fact]
        public void UpdateItemScore_AveragesTheScores()
        {
            var itemId = Item(100);

            // The first score is 5. The second call is expected to return the mean of both, (5 +
            // 3) / 2 = 4.0, so the item's starting state adds no score.
            new ProductController().UpdateItemScore(new Item { Item_Id = itemId, ItemScore = 5 });

            Assert.Equal(4.0, new ProductController().UpdateItemScore(new Item { Item_Id = itemId, ItemScore = 3 }).Result);
            // Item_Id 0 matches no item, so the call is expected to fail with the not-found
            // description.
            Assert.Equal("کالای مورد نظر یافت نشد", new ProductController().UpdateItemScore(new Item { Item_Id = 0, ItemScore = 3 }).Errors.Single().Description);
        }

        [Fact]
        public void Campaigns_ListTheActiveOnesWithTheirItemsAndDescription()
        {
            var title = TestSite.Unique("campaign");
            // Enabled with a window from 1300 to 1500, so the campaign counts as active now and is
            // looked up by its unique title.
            var campaignId = TestSite.Insert("insert into Campaign (CampaignTitle, CampaignDesc, Enable, StartDate, StartTime, FinishDate, FinishTime) values (@p0, 'حراج', 1, '1300/01/01', '00:00', '1500/01/01', '23:59')", title);
            TestSite.Insert("insert into CampaignDetail (Campaign_Id, Item_Id) values (@p0, @p1)", campaignId, Item(100));
            var product = new ProductController();

            Assert.Contains(title, product.GetActiveCampaign().Result.Select(c => c.CampaignTitle));
            Assert.Equal(1, product.GetCampaignDetail(1, title, 10, "", false, false, false, "0").Result.Item2);
            Assert.Equal("حراج", product.GetCampaignDesc(title).Result);
            // An unknown title gives an error instead of a description.
            Assert.Equal("کمپین مورد نظر یافت نشد", product.GetCampaignDesc("x").Errors.Single().Description);
        }
    }
}
