/*
 * Drives ProductController and GeneralController actions end to end against the test database.
 * Rows are made through TestSite.Insert, and each member is named by a token that is their
 * encrypted id. Each test gives its own rows unique names so it can pick them out from rows other
 * tests leave behind. Results are read through the controllers' OperationResult values, through
 * repositories on a fresh EFUnitOfWork, or, for mail, through the files the SMTP client writes to
 * the configured pickup folder. MailFolder must run, and the start time must be taken, before
 * anything is mailed.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Configuration;
using System.Text;
using Mars.Facade;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.Model;
using Mars.Repository.EF;
using Mars.WebAPI.Controllers;
using Xunit;

namespace Mars.Tests
{
    public class MemberTests
    {
        private static int NewMember(out string token)
        {
            var id = TestSite.Insert("insert into Member (Name, Email, UserName, Password) values ('مریم', @p0, @p0, 'hash-of-password')", TestSite.Unique("m") + "@site.ir");
            token = Cryptography.EncryptASymmetric(id.ToString());
            return id;
        }

        /// <summary>
        /// ShowInSite is 1, so the item can appear in the site-facing lists the tests read.
        /// </summary>
        private static int NewItem()
        {
            return TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values ('کتاب', 0, 1)");
        }

        /// <summary>
        /// The mails in the pickup folder written since the test began: the headers and the decoded (base64) text.
        /// </summary>
        private static IEnumerable<string> MailsSince(System.DateTime start)
        {
            // The pickup folder comes from the system.net smtp section of the test configuration,
            // the same section the mail code sends through.
            var folder = ((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).SpecifiedPickupDirectory.PickupDirectoryLocation;
            // Takes files written from one second before the start onward. Splitting with a limit
            // of two cuts only at the first blank line, so any blank lines inside the body stay in
            // the second part.
            return new DirectoryInfo(folder).GetFiles().Where(f => f.LastWriteTime >= start.AddSeconds(-1))
                .Select(f => File.ReadAllText(f.FullName).Split(new[] { "\r\n\r\n" }, 2, System.StringSplitOptions.None))
                .Select(m => m[0] + Encoding.UTF8.GetString(System.Convert.FromBase64String(m[1])));
        }

        private static void MailFolder()
        {
            // Directory.CreateDirectory does nothing if the folder already exists, so calling this
            // before each mail test is harmless.
            Directory.CreateDirectory(((SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp")).SpecifiedPickupDirectory.PickupDirectoryLocation);
        }

        [Fact]
        public void Comments_AreSavedForApprovalAndListedWithReplies()
        {
            string token;
            NewMember(out token);
            var itemId = NewItem();
            var text = TestSite.Unique("نظر");

            // A member's comment goes through SaveComment; the item id and text travel in the DTO
            // and the member travels as the token.
            Assert.True(new ProductController().SaveComment(new CommentDTO { EncryptMember_Id = token, Item_Id = itemId, CommentText = text }).Success);
            var own = new ProductController().GetCommentListByMember(token).Result.Single();
            Assert.Equal(text, own.CommentText);
            // The member sees the new comment in their own list, yet the item's public list is
            // empty, so a saved comment is not shown until it is allowed.
            Assert.Empty(new ProductController().GetCommentByItem(itemId, 1, 10).Result);

            // Approved rows are inserted directly: one top-level comment (IsAllowToShow 1) and one
            // approved reply to it.
            var shownId = TestSite.Insert("insert into Comment (IsAllowToShow, Item_Id, CommentText) values (1, @p0, 'خوب')", itemId);
            TestSite.Insert("insert into Comment (IsAllowToShow, Item_Id, CommentParent_Id, CommentText) values (1, @p0, @p1, 'پاسخ')", itemId, shownId);
            // This reply, made through the controller, is not approved, so the check below expects
            // only the inserted reply under the comment.
            Assert.True(new ProductController().SaveCommentReply(new CommentDTO { EncryptMember_Id = token, CommentParent_Id = shownId, CommentText = "پاسخ دوم" }).Success);

            var page = new ProductController().GetCommentByItem(itemId, 1, 10).Result.Single();
            // The page holds the top-level comment alone, with the approved reply nested under
            // Replies rather than listed beside it. TotalCount is 1, counting top-level comments
            // only.
            Assert.Equal(new object[] { shownId, 1, "پاسخ", shownId }, new object[] { page.Comment_Id, page.TotalCount, page.Replies.Single().CommentText, page.Replies.Single().CommentParent_Id });
            // GetLastComment(1) returns the top-level comment even though the approved reply was
            // inserted after it.
            Assert.Equal(shownId, new ProductController().GetLastComment(1).Result.Single().Comment_Id);
        }

        [Fact]
        public void SaveCommentReply_WithoutAMember_IsRefused()
        {
            // No EncryptMember_Id is set, so there is no member to tie the reply to.
            var result = new ProductController().SaveCommentReply(new CommentDTO { CommentParent_Id = 1, CommentText = "پاسخ" });

            // The refusal comes back as exactly one error with a fixed text.
            Assert.Equal("برای ثبت نظر ابتدا وارد سایت شوید", result.Errors.Single().Description);
        }

        [Fact]
        public void Favorites_AddSetReadStatusListAndRemove()
        {
            string token;
            var memberId = NewMember(out token);
            var itemId = NewItem();
            // INSERT IGNORE makes sure a ReadStatus row with id 1 exists, without failing when an
            // earlier run already added it.
            TestSite.Insert("insert ignore into ReadStatus (ReadStatus_Id) values (1)");

            // Adds a favorite with no read status. The next line shows it is not listed under read
            // status 1.
            new ProductController().AddToFavoriteList(new Favorite { Member_Id = memberId, Item_Id = itemId });
            Assert.Empty(new ProductController().GetFavoriteListByMember(token, 1).Result);
            new ProductController().AddToFavoriteList(new Favorite { Member_Id = memberId, Item_Id = itemId, ReadStatus = new ReadStatus { ReadStatus_Id = 1 } });

            // Exactly one favorite is listed under status 1: the one added with ReadStatus 1. Its
            // ItemName comes from the joined item.
            var favorite = new ProductController().GetFavoriteListByMember(token, 1).Result.Single();
            Assert.Equal("کتاب", favorite.ItemName);
            // A DTO carrying only Favorite_Id is refused. Passing the full DTO from the list, on
            // the next line, succeeds.
            Assert.False(new ProductController().RemoveFavorite(new FavoriteDTO { Favorite_Id = favorite.Favorite_Id }).Success);
            Assert.True(new ProductController().RemoveFavorite(favorite).Success);
            // After removal, nothing is listed for the member under status 0 either.
            Assert.Empty(new ProductController().GetFavoriteListByMember(token, 0).Result);
        }

        [Fact]
        public void Likes_OneAMemberAndItem()
        {
            string token;
            NewMember(out token);
            var itemId = NewItem();
            // The member token travels in Member.Name, which is where AddToLikeList reads it.
            var like = new Item_Like { Item_Id = itemId, LikedOrNot = true, Member = new Member { Name = token } };

            Assert.True(new ProductController().AddToLikeList(like).Success);
            // A second like for the same member and item is refused with one error, even though
            // LikedOrNot differs from the first.
            Assert.Equal("نظر شما درباره این کالا قبلا ثبت شده است", new ProductController().AddToLikeList(new Item_Like { Item_Id = itemId, Member = new Member { Name = token } }).Errors.Single().Description);
            Assert.Equal(itemId, new ProductController().GetLikeListByMember(token, true).Result.Single().Item_Id);
            // The item's CountOfLike is stored on the Item row, and one accepted like raises it to
            // 1.
            Assert.Equal(1, new ItemRepository(new EFUnitOfWork()).FindBy(itemId).CountOfLike);
        }

        [Fact]
        public void LetMeKnow_OneRequestAType()
        {
            string token;
            NewMember(out token);
            var itemId = NewItem();
            // Creates a new notification type so its title can be checked on the request.
            var typeId = TestSite.Insert("insert into LetMeKnowType (LetMeKnowTypeTitle) values ('موجود شد')");

            // Sends one request for one item with a single type id in LetMeKnowTypes.
            new ProductController().AddToLetMeKnowList(new LetMeKnowViewModel { MemberToken = token, LetMeKnow = new LetMeKnow { Item = new Item { Item_Id = itemId } }, LetMeKnowTypes = new List<int> { typeId } });

            var request = new ProductController().GetLetMeKnowListByMember(token).Result.Single();
            // The listed request carries the item id, the type's title, and Reported set to false.
            Assert.Equal(new object[] { itemId, "موجود شد", false }, new object[] { request.Item_Id, request.LetMeKnowTypeTitle, request.Reported });
        }

        [Fact]
        public void AddMailToFriend_MailsTheFriend()
        {
            MailFolder();
            var start = System.DateTime.Now;
            var friend = TestSite.Unique("friend") + "@site.ir";

            // The item comes from NewItem, so its name is the one the mail body must quote.
            Assert.True(new ProductController().AddMailToFriend(new Item_MailToFriendDTO { Item_Id = NewItem(), FriendName = "رضا", FriendEmail = friend }).Success);
            // The mail must be addressed to the friend and contain, in the decoded body, the
            // friend's name together with the item's name.
            Assert.Contains(MailsSince(start), m => m.Contains("To: " + friend) && m.Contains("رضا عزیز، کتاب «کتاب»"));
            // An item id of -1 matches no item, so the result carries one error and no mail is
            // built.
            Assert.Equal("کالای مورد نظر یافت نشد", new ProductController().AddMailToFriend(new Item_MailToFriendDTO { Item_Id = -1 }).Errors.Single().Description);
        }

        [Fact]
        public void MemberInfo_ReadAndUpdatedByToken()
        {
            string token;
            var memberId = NewMember(out token);

            // The update finds the member by MemberToken and changes only the fields the DTO
            // gives.
            Assert.True(new ProductController().UpdateMemberInfo(new MemberDTO { MemberToken = token, Name = "سارا", Mobile = "09120000000" }).Success);

            Assert.Equal("سارا", new ProductController().GetMemberInfo(token).Result.Name);
            Assert.Equal("09120000000", new ProductController().GetProfileInfo(token).Result.Mobile);
            Assert.Equal("سارا", new ProductController().GetMemberToCompleteRegistration(token).Result.Name);
            // GetMemberId returns the decrypted member id as a string, not an OperationResult.
            Assert.Equal(memberId.ToString(), new ProductController().GetMemberId(token));
        }

        [Fact]
        public void MemberInfo_OfAnUnknownMemberToken_IsRefused()
        {
            // Encrypts an id that no row of this test creates, giving a well-formed token for an
            // unknown member.
            var token = Cryptography.EncryptASymmetric("987654321");

            Assert.Equal("کاربری با این مشخصات وجود ندارد", new ProductController().GetMemberInfo(token).Errors.Single().Description);
            Assert.False(new ProductController().UpdateMemberInfo(new MemberDTO { MemberToken = token }).Success);
        }

        [Fact]
        public void GetMemberImage_OfAMemberWithoutAPicture_IsTheDefaultPicture()
        {
            // For member id 42 the method returns the path of the default picture under
            // /Images/MemberImage.
            Assert.Equal("/Images/MemberImage/All.png", new ProductController().GetMemberImage(Cryptography.EncryptASymmetric("42")));
        }

        [Fact]
        public void Orders_AndTransactionsOfTheMember()
        {
            string token;
            var memberId = NewMember(out token);
            // Each statement runs with memberId as @p0. Only the Address insert uses it, and the
            // rest ignore it. The ids come back in the order Address, Bank, SendingType,
            // PaymentType.
            var ids = new[] { "insert into Address (Member_Id) values (@p0)", "insert into Bank () values ()", "insert into SendingType () values ()", "insert into PaymentType (Priority) values (0)" }.Select(sql => TestSite.Insert(sql, memberId)).ToArray();
            // TotalPrice 50000 and Payment 45000 differ, so the check below shows Payment is read
            // from its own column.
            var headerId = TestSite.Insert("insert into IOHeader (Member_Id, TotalPrice, Payment, OtherCost, pDate, RefCode, Address_Id, Bank_Id, SendingType_Id, PaymentType_Id) values (@p0, 50000, 45000, 0, '1403/01/01', 'ref1', @p1, @p2, @p3, @p4)", memberId, ids[0], ids[1], ids[2], ids[3]);
            TestSite.Insert("insert into IODetail (IOHeader_Id, Item_Id, Quantity, Price, RowSum) values (@p0, @p1, 2, 25000, 50000)", headerId, NewItem());

            var order = new ProductController().GetOrderListByMemberId(token).Result.Single();
            // Payment is compared as the decimal 45000m. The single detail row's Quantity is 2.
            Assert.Equal(new object[] { 45000m, 2 }, new object[] { order.Payment, order.IODetails.Single().Quantity });
            // The order's member and its four foreign keys must match, in order, the ids made
            // above.
            Assert.Equal(new[] { memberId }.Concat(ids), new[] { order.Member_Id, order.Address_Id, order.Bank_Id, order.SendingType_Id, order.PaymentType_Id });
            // getTransactionDetail returns its list directly rather than an OperationResult.
            var transaction = new ProductController().getTransactionDetail(token).Single();
            // pDate and RefCode come back as the stored strings.
            Assert.Equal(new object[] { headerId, "ref1", "1403/01/01" }, new object[] { transaction.IOHeader_Id, transaction.RefCode, transaction.pDate });
        }

        [Fact]
        public void RegisterUser_KeepsTheHashOfThePassword()
        {
            var userName = TestSite.Unique("user");

            Assert.True(new ProductController().RegisterUser(new MemberDTO { Name = "نرگس", UserName = userName, Email = userName + "@site.ir", Password = "secret1" }).Success);

            // The stored Password equals GetHash of the plain password, read back through
            // MemberRepository.FindByUserName.
            Assert.Equal(Cryptography.GetHash("secret1"), new MemberRepository(new EFUnitOfWork()).FindByUserName(userName).Password);
        }

        [Fact]
        public void RegisterUser_RefusesADuplicateOrAMemberAgainstTheRules()
        {
            var userName = TestSite.Unique("user");
            // The first registration takes the user name and email, so the next call repeats both.
            new ProductController().RegisterUser(new MemberDTO { UserName = userName, Email = userName + "@site.ir", Password = "secret1" });

            var again = new ProductController().RegisterUser(new MemberDTO { UserName = userName, Email = userName + "@site.ir", Password = "secret1" });
            var bad = new ProductController().RegisterUser(new MemberDTO { UserName = TestSite.Unique("user"), Email = "no-mail", Password = "123" });

            // A duplicate fails on both fields, with the email error listed before the user name
            // error.
            Assert.Equal(new[] { "این ایمیل قبلا ثبت شده است", "این نام کاربری قبلا ثبت شده است" }, again.Errors.Select(e => e.Description));
            // An address without an @ part and a three-character password give two errors, email
            // first.
            Assert.Equal(new[] { "ایمیل وارد شده معتبر نیست", "رمز عبور باید حداقل 6 کاراکتر باشد" }, bad.Errors.Select(e => e.Description));
        }

        [Fact]
        public void CitiesAndProvinces()
        {
            var provinceName = TestSite.Unique("استان");
            var provinceId = TestSite.Insert("insert into Province (ProvinceName) values (@p0)", provinceName);
            // The province is new, so the city is the only one listed for it below.
            var cityId = TestSite.Insert("insert into City (CityName, DistanceType_Id, Province_Id) values ('شهر', 3, @p0)", provinceId);

            // GetProvinceList and GetCityList return plain lists, not OperationResult.
            Assert.Contains(new ProductController().GetProvinceList(), p => p.ProvinceName == provinceName);
            var city = new ProductController().GetCityListByProvinceId(provinceId).Single();
            Assert.Equal(new object[] { cityId, "شهر", 3 }, new object[] { city.City_Id, city.CityName, city.DistanceType_Id });
            Assert.Contains(new ProductController().GetCityList(), c => c.City_Id == cityId);
        }

        [Fact]
        public void Statistics_TieAVisitToTheMemberAndCountIt()
        {
            string token;
            var memberId = NewMember(out token);
            // A visit row stamped now(), so it counts as today's visit.
            var visitId = TestSite.Insert("insert into Statistic (Time) values (now())");

            // Ties the visit to the member named by the token.
            new ProductController().UpdateStatictInfo(token, visitId);

            // Resets the shared data context so the repository reads the row as the controller
            // left it, not an earlier cached copy.
            DataContextFactory.Reset30BookModelDataContext();
            Assert.Equal(memberId, new StatisticRepository(new EFUnitOfWork()).FindBy(visitId).Member.Member_Id);
            // The check is at least one, since other visits today may already be counted.
            Assert.True(new ProductController().GetStatistics().Result.VisitorTodayCount >= 1);
        }

        [Fact]
        public void AddToEmailBank_KeepsAnAddressOnce()
        {
            var email = TestSite.Unique("news") + "@site.ir";

            Assert.True(new ProductController().AddToEmailBank(new EmailBank { Email = email }).Success);
            // A second address equal to the first is refused with one error.
            Assert.Equal("این ایمیل قبلا ثبت شده است", new ProductController().AddToEmailBank(new EmailBank { Email = email }).Errors.Single().Description);
        }

        [Fact]
        public void InsertOrderItem_SavesTheRequest()
        {
            string token;
            var memberId = NewMember(out token);
            var itemName = TestSite.Unique("کتاب");

            Assert.True(new ProductController().InsertOrderItem(new OrderItemDTO { MemberToken = token, MemberName = "علی", ItemName = itemName, RequestCount = 2 }).Success);

            // The unique item name picks this test's header out of all the order headers through
            // its detail rows.
            var header = new OrderItemHeaderRepository(new EFUnitOfWork()).Filter(h => h.OrderItem_Detail.Any(d => d.ItemName == itemName)).Single();
            Assert.Equal(new object[] { memberId, 2 }, new object[] { header.Member.Member_Id, header.OrderItem_Detail.Single().RequestCount });
        }

        [Fact]
        public void Refferal_OneAMemberAndChangedWhileOpen()
        {
            string token;
            var memberId = NewMember(out token);

            Assert.True(new ProductController().InsertRefferal(new ReffererDTO { memberToken = token, RefCode = "A1" }).Success);
            // A second referral for the same member is refused.
            Assert.False(new ProductController().InsertRefferal(new ReffererDTO { memberToken = token, RefCode = "A2" }).Success);
            // UpdateRefferal changes the code of the member's open referral.
            Assert.True(new ProductController().UpdateRefferal(new ReffererDTO { memberToken = token, RefCode = "B1" }).Success);

            Assert.Equal("B1", new RefferalRepository(new EFUnitOfWork()).FindBySigndMember(memberId).RefCode);
        }

        [Fact]
        public void ContactForm_IsMailedToTheSite()
        {
            MailFolder();
            var start = System.DateTime.Now;

            // contactForm takes the sender's details in a ContactFormDTO and mails them to the
            // site rather than to the sender.
            Assert.True(new GeneralController().contactForm(new ContactFormDTO { Name = "علی", Email = "ali@site.ir", Subject = "سلام", Message = "پیام" }).Success);
            // The mail goes to noreply@localhost and carries both the sender's address and the
            // message.
            Assert.Contains(MailsSince(start), m => m.Contains("To: noreply@localhost") && m.Contains("ali@site.ir") && m.Contains("پیام"));
        }
    }
}
