/*
 * Checks the content endpoints of ProductController against the test database: social shares,
 * quotes, news, an RSS feed, adverts, banners, sending types, banks and writers. Tests seed rows
 * with TestSite.Insert and assert on Result, or on the error descriptions in their expected order.
 * Cached lists are checked by reference identity, and clearCache is called where a test needs
 * fresh data after inserting rows. PersianDay builds Persian dates relative to today for the
 * time-window tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Mars.Facade;
using Mars.Infrastructure.Cryptography;
using Mars.Infrastructure.Helper;
using Mars.Model;
using Mars.Repository.EF;
using Mars.WebAPI.Controllers;
using Newtonsoft.Json;
using Xunit;

namespace Mars.Tests
{
    public class ContentTests
    {
        /// <summary>
        /// Shifts today by the given number of days, formats it as yyyy/MM/dd and converts it with
        /// the helper's ConvertToPersianDate. For example, -1 gives yesterday's Persian date.
        /// </summary>
        private static string PersianDay(int days)
        {
            return PersianCalendar.ConvertToPersianDate(DateTime.Now.AddDays(days).ToString("yyyy/MM/dd"));
        }

        [Fact]
        public void ShareSocialNetwork_CountsTheSharesOfAnItemOnANetwork()
        {
            var itemId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values ('کتاب', 0, 1)");
            var socialTypeId = TestSite.Insert("insert into SocialType () values ()");

            new ProductController().ShareSocialNetwork(itemId, socialTypeId);
            new ProductController().ShareSocialNetwork(itemId, socialTypeId);
            // A share for a missing item must not add a row. Single() below expects exactly one
            // row for this social type.
            new ProductController().ShareSocialNetwork(-1, socialTypeId);

            // The reset comes before the read-back, which goes through a new EFUnitOfWork. The two
            // real shares are expected to total 2.
            DataContextFactory.Reset30BookModelDataContext();
            Assert.Equal(2, new Item_SocialStateRepository(new EFUnitOfWork()).Filter(it => it.SocialType.SocialType_Id == socialTypeId).Single().ShareCounter);
        }

        [Fact]
        public void Quotes_AreSavedForTheMemberAndShownOnceAllowed()
        {
            var memberId = TestSite.Insert("insert into Member (UserName, Name) values (@p0, 'مریم')", TestSite.Unique("user"));
            var itemId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values ('کتاب', 0, 1)");
            // The member is named by the encrypted id string, the same form tokens take elsewhere.
            var quote = new QuoteOfBookDTO { Quote = TestSite.Unique("q"), Item_Id = itemId, EncryptMember_Id = Cryptography.EncryptASymmetric(memberId.ToString()) };

            Assert.True(new ProductController().SaveQuoteOfBook(quote).Success);
            var mine = new ProductController().GetQuoteListByMember(quote.EncryptMember_Id).Result.Single();
            // Only the controller used for GetQuoteOfBook is given a Request; the other calls in
            // this test run without one.
            var controller = new ProductController { Request = new HttpRequestMessage() };
            // A saved quote stays hidden from the item's list until IsAllowToShow is set.
            Assert.Empty(controller.GetQuoteOfBook(itemId).Result);

            TestSite.Insert("update QuoteOfBook set IsAllowToShow = 1 where Quote_Id = @p0", mine.Quote_Id);
            // The first like is expected to raise LikeCount to 1 and return it.
            Assert.Equal(1, new ProductController().LikeQuoteOfBook(mine).Result);
            var shown = controller.GetQuoteOfBook(itemId).Result.Single();
            Assert.Equal(new object[] { quote.Quote, "کتاب", "مریم", memberId, 1 }, new object[] { shown.Quote, shown.ItemName, shown.MemberName, shown.Member_Id, shown.LikeCount });
            // The cache is cleared so the full list includes the quote that was just allowed.
            new ProductController().clearCache();
            Assert.Contains(new ProductController().GetAllQuoteOfBook(0, 1000).Result, it => it.Quote_Id == mine.Quote_Id);
            Assert.Single(new ProductController().GetAllQuoteOfBook(0, 1).Result);
            TestSite.Insert("insert into QuoteOfBook (Quote, Edition_Id, LikeCount, IsAllowToShow, CreateDate, Item_Id, Member_Id) values ('دوم', 0, 0, 1, now(), @p0, @p1)", itemId, memberId);
            // With a second allowed quote, twelve draws of a one-quote page, each after clearing
            // the cache, are expected to differ at least once. The draws run only when Distinct()
            // enumerates them.
            var picked = Enumerable.Range(0, 12).Select(i => { new ProductController().clearCache(); return new ProductController().GetAllQuoteOfBook(0, 1).Result.Single().Quote_Id; });
            Assert.True(picked.Distinct().Count() > 1);
        }

        [Fact]
        public void Quotes_AnswerTheirErrors()
        {
            var quote = new QuoteOfBookDTO { Quote = "", Item_Id = -1, EncryptMember_Id = Cryptography.EncryptASymmetric("-1") };

            // All three faults are reported together and in this order: empty text, unknown item,
            // then unknown member.
            Assert.Equal(new[] { "Quote Text Required", "کتابی با این مشخصات وجود ندارد", "کاربری با این مشخصات وجود ندارد" }, new ProductController().SaveQuoteOfBook(quote).Errors.Select(it => it.Description));
            Assert.Equal("جمله ای با این مشخصات وجود ندارد", new ProductController().LikeQuoteOfBook(new QuoteOfBookDTO { Quote_Id = -1 }).Errors.Single().Description);
        }

        [Fact]
        public void News_ShowsTheEnabledNewestFirst()
        {
            var older = TestSite.Insert("insert into News (Title, Enable) values ('اول', 1)");
            var hidden = TestSite.Insert("insert into News (Title, Enable) values ('پنهان', 0)");
            var newer = TestSite.Insert("insert into News (Title, Enable, Abstract) values ('دوم', 1, 'خلاصه')");

            // The disabled row is skipped, and the later-inserted news comes first in the page of
            // 2.
            Assert.Equal(new[] { newer, older }, new ProductController().GetNews(2).Result.Select(it => it.News_Id));
            Assert.Equal("خلاصه", new ProductController().GetNewsById(newer).Result.Abstract);
            // A disabled news row is answered by id with an error, just like a missing one.
            Assert.Equal("خبری با این مشخصات وجود ندارد", new ProductController().GetNewsById(hidden).Errors.Single().Description);
        }

        [Fact]
        public void GetNewsFromRSS_ReadsTheItemsOfTheFeedInTheSettings()
        {
            // The feed file is written to the working directory before the call and deleted after.
            // Once it is gone, the same call is expected to return an error.
            File.WriteAllText("rss.xml", "<rss><channel><title>c</title><item><title>خبر</title><link>http://127.0.0.1/1</link><description>متن</description></item></channel></rss>");

            var item = new ProductController().GetNewsFromRSS().Result.Single();

            Assert.Equal(new[] { "خبر", "http://127.0.0.1/1", "متن" }, new[] { item.Title, item.Link, item.Description });
            File.Delete("rss.xml");
            Assert.Equal("دریافت اخبار امکان پذیر نیست", new ProductController().GetNewsFromRSS().Errors.Single().Description);
        }

        [Fact]
        public void GetAdverByType_ListsTheAdvertsInsideTheirTimeByPriority()
        {
            var typeId = TestSite.Insert("insert into AdverType () values ()");
            var sql = "insert into Adver (AdverType_Id, Active, StartDate, StartTime, FinishDate, FinishTime, Priority, Title) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)";
            // Five adverts of one type: this one runs from yesterday to tomorrow with priority 2.
            // The next one runs within an hour either side of now with priority 1. Then one that
            // starts in an hour, one that ended yesterday, and one that is inactive. Only the
            // first two are expected, with the lower Priority first.
            TestSite.Insert(sql, typeId, 1, PersianDay(-1), DateTime.Now, PersianDay(1), DateTime.Now, 2, "دوم");
            TestSite.Insert(sql, typeId, 1, PersianDay(0), DateTime.Now.AddHours(-1), PersianDay(0), DateTime.Now.AddHours(1), 1, "اول");
            TestSite.Insert(sql, typeId, 1, PersianDay(0), DateTime.Now.AddHours(1), PersianDay(1), DateTime.Now, 0, "بعدا");
            TestSite.Insert(sql, typeId, 1, PersianDay(-2), DateTime.Now, PersianDay(-1), DateTime.Now, 0, "گذشته");
            TestSite.Insert(sql, typeId, 0, PersianDay(-1), DateTime.Now, PersianDay(1), DateTime.Now, 0, "خاموش");

            Assert.Equal(new[] { "اول", "دوم" }, new ProductController().GetAdverByType(typeId).Result.Select(it => it.Title));
        }

        [Fact]
        public void GetActiveBanner_ListsTheEnabledBannersOfACategoryAndClearCacheRefreshesThem()
        {
            var first = TestSite.Unique("cat");
            var second = TestSite.Unique("cat");
            foreach (var cat in new[] { first, second })
            {
                var categoryId = TestSite.Insert("insert into Category (CategoryTitle, IsMobile) values (@p0, 0)", cat);
                var sql = "insert into Banner (Category_Id, Enable, Priority, Title) values (@p0, @p1, @p2, @p3)";
                TestSite.Insert(sql, categoryId, 1, 2, cat + "2");
                TestSite.Insert(sql, categoryId, 1, 1, cat + "1");
                // The disabled banner has the lowest Priority, so its absence shows that Enable
                // filters before the order is applied.
                TestSite.Insert(sql, categoryId, 0, 0, cat + "0");
            }
            // Cleared after seeding so banner lists cached by earlier calls do not hide the new
            // rows.
            new ProductController().clearCache();

            var banners = new ProductController().GetActiveBanner(first).Result;
            // The enabled banners come back in ascending Priority. The serialized form is expected
            // to carry Category as null.
            Assert.Equal(new[] { first + "1", first + "2" }, banners.Select(it => it.Title));
            Assert.Contains("\"Category\":null", JsonConvert.SerializeObject(banners));
            Assert.Equal(second + "1", new ProductController().GetActiveBanner(second).Result.First().Title);
            // A second call with no clearCache in between is expected to return the very same list
            // object; after clearCache it is a new one.
            Assert.Same(banners, new ProductController().GetActiveBanner(first).Result);
            new ProductController().clearCache();
            Assert.NotSame(banners, new ProductController().GetActiveBanner(first).Result);
        }

        [Fact]
        public void SendingTypesAndBanks_AreTheActiveOnes()
        {
            var sending = TestSite.Insert("insert into SendingType (SendingTypeTitle, IsActive, Price) values ('پست', 1, 25000)");
            var idle = TestSite.Insert("insert into SendingType (SendingTypeTitle, IsActive, Price) values ('پیک', 0, 1)");
            var bank = TestSite.Insert("insert into Bank (Title, ShowInSite) values ('ملت', 1)");
            var hidden = TestSite.Insert("insert into Bank (Title, ShowInSite) values ('دیگر', 0)");

            var types = new ProductController().GetSendingType().Result;
            // No discount is seeded, so CostWithDiscount equals the 25000 price.
            Assert.Equal(25000, types.Single(it => it.SendingType_Id == sending).CostWithDiscount);
            Assert.DoesNotContain(types, it => it.SendingType_Id == idle);
            var banks = new ProductController().GetAllBank().Result;
            Assert.Equal("ملت", banks.Single(it => it.Bank_Id == bank).Title);
            Assert.DoesNotContain(banks, it => it.Bank_Id == hidden);
        }

        [Fact]
        public void GetWriter_ListsWritersWithTheirVisibleBooks()
        {
            var writerId = TestSite.Insert("insert into Writer (Name, Priority) values ('نویسنده', -1)");
            var unseen = TestSite.Insert("insert into Writer (Name, Priority) values ('دیگری', -1)");
            TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite, Writer_Id) values ('کتاب', 0, 1, @p0)", writerId);
            TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite, Writer_Id) values ('کتاب', 0, 0, @p0)", writerId);
            TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite, Writer_Id) values ('کتاب', 0, 0, @p0)", unseen);

            var writers = new ProductController().GetWriter().Result;

            // The writer has one visible and one hidden item, so bookQuantity counts only the
            // visible one. A writer whose only item is hidden is left out entirely.
            Assert.Equal(1, writers.Single(it => it.Writer_Id == writerId).bookQuantity);
            Assert.DoesNotContain(writers, it => it.Writer_Id == unseen);
        }
    }
}
