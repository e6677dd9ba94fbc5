/*
 * Exercises the basket, address, checkout and Mellat payment endpoints of ProductController and
 * PaymentController against the database. Helpers insert members, books with a 10% discount and
 * stock, and a full checkout setup through TestSite SQL, and each test then checks returned or
 * stored totals and error messages. A controller acts for a member either through its User
 * (SignedIn) or through the member's encrypted id (Token), and several checks expect code 103 when
 * another signed-in member touches someone else's basket or address. Payment callbacks set the
 * MellatGateway stub's static Paid flag and reset it afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Web.Http;
using Mars.Facade;
using Mars.Facade.Stubs;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.Model;
using Mars.Repository.EF;
using Mars.WebAPI.Controllers;
using Xunit;

namespace Mars.Tests
{
    public class BasketTests
    {
        private static int Member()
        {
            // Returns the new Member row's id, and each call makes a distinct member, so tests do
            // not share baskets.
            return TestSite.Insert("insert into Member (UserName) values (@p0)", TestSite.Unique("user"));
        }

        private static string Token(int memberId)
        {
            // Gives the encrypted member id that the endpoints taking EncryptedMember_Id or a
            // token expect; BearerSignIn decrypts the same kind of value back to the id.
            return Cryptography.EncryptASymmetric(memberId.ToString());
        }

        // the controller as the sign-in service leaves it for the member
        private static T SignedIn<T>(T controller, int memberId) where T : ApiController
        {
            // Sets the principal directly, skipping the bearer header, and changes the controller
            // passed in, so a reused controller keeps the last member given.
            controller.User = new GenericPrincipal(new GenericIdentity(memberId.ToString(), "Bearer"), new string[0]);
            return controller;
        }

        /// <summary>
        /// A book whose edition costs 100000 and weighs 400, 10% off by a running periodic discount, stock in two rows.
        /// </summary>
        private static BasketDTO Book(int memberId, int quantity, int stock = 5)
        {
            var itemId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values (@p0, 0, 1)", TestSite.Unique("کتاب"));
            var editionId = TestSite.Insert("insert into Edition (EditionNo, SalePrice, Weight, Item_Id) values (1, 100000, 400, @p0)", itemId);
            // The wide StartDate to EndDate span keeps this discount running, which gives the 10%
            // off the book edition.
            var discountId = TestSite.Insert("insert into PeriodicDiscount (IsActive, StartDate, StartTime, EndDate, EndTime) values (1, '1300/01/01', '00:00', '1500/12/29', '23:59')");
            TestSite.Insert("insert into PeriodicDiscount_Items (Discount, Item_Id, Edition_Id, PeriodicDiscount_Id) values (10, @p0, @p1, @p2)", itemId, editionId, discountId);
            // Two stock rows, the second with 0, so the stock checked is the stock argument: with
            // stock 3, GetItemStoreQuantity reports 3.
            TestSite.Insert("insert into StoreQuantity (Quantity, Item_Id, Edition_Id) values (@p0, @p1, @p2), (0, @p1, @p2)", stock, itemId, editionId);
            return new BasketDTO { Member_Id = memberId, Item_Id = itemId, Edition_Id = editionId, Quantity = quantity };
        }

        /// <summary>
        /// A member with a book in the basket, an address in a city and a sending type priced by weight (30000 up to
        /// 5000 g there): the order of GenerateIoHeader.
        /// </summary>
        private static IOHeaderDTO Checkout(int quantity, int stock = 5)
        {
            var memberId = Member();
            // Saving to the basket needs the controller signed in as the member; GenerateIoHeader
            // later reads the basket from the encrypted id alone.
            Assert.True(SignedIn(new PaymentController(), memberId).SaveItemToBasket(Book(memberId, quantity, stock)).Success);
            // A DistanceType row with only default values; its id links the city and the send
            // price so the price applies to this address.
            var distanceTypeId = TestSite.Insert("insert into DistanceType () values ()");
            var provinceId = TestSite.Insert("insert into Province (ProvinceName) values ('فارس')");
            var cityId = TestSite.Insert("insert into City (CityName, DistanceType_Id, Province_Id) values ('شیراز', @p0, @p1)", distanceTypeId, provinceId);
            var weightTypeId = TestSite.Insert("insert into SendWeightType (ShowInSite) values (1)");
            // The 0 to 5000 weight band covers a 400 g book bought once or twice, so OtherCost is
            // 30000 in the orders below.
            TestSite.Insert("insert into SendPrice (MinWeight, MaxWeight, Price, DistanceType_Id, SendWeightType_Id) values ('0', '5000', '30000', @p0, @p1)", distanceTypeId, weightTypeId);
            return new IOHeaderDTO
            {
                EncryptedMember_Id = Token(memberId),
                Member_Id = memberId,
                Address_Id = TestSite.Insert("insert into Address (Person, City_Id, Member_Id) values ('مریم', @p0, @p1)", cityId, memberId),
                SendingType_Id = TestSite.Insert("insert into SendingType (SendingTypeTitle, IsActive, IsSendWeightType, SendWeightType_Id) values ('پست', 1, 1, @p0)", weightTypeId),
                GiftMessage = "تولدت مبارک"
            };
        }

        private static IOHeader Order(OperationResult result)
        {
            Assert.Empty(result.Errors);
            // A successful GenerateIoHeader carries the new header's id as text, which is parsed
            // to load the saved order.
            return new IOHeaderRepository(new EFUnitOfWork()).FindBy(int.Parse(((OperationResult<string>)result).Result));
        }

        [Fact]
        public void ProductBasketRoutes_SaveUpdateAndRemove()
        {
            var memberId = Member();
            var book = Book(memberId, 1);
            var controller = SignedIn(new ProductController(), memberId);

            // The list saves the book once (quantity 1) and a second book with quantity 2.
            Assert.True(controller.SaveToBasket(new List<BasketDTO> { book, Book(memberId, 2) }).Success);
            // Saving the same book again adds to its line, so its quantity becomes 1 + 1 = 2, as
            // asserted below.
            Assert.True(controller.SaveItemToBasket(book).Success);
            // Basket_Id 0 names no line, so the call answers with an error while still returning
            // the basket in Result.
            var line = controller.updateSelectItem(new BasketDTO { Member_Id = memberId, Basket_Id = 0, Quantity = 1 });
            Assert.Equal("این کالا در سبد خرید شما نیست", line.Errors.Single().Description);
            var first = line.Result.Single(b => b.Item_Id == book.Item_Id);
            Assert.Equal(2, first.Quantity);

            // Updating by the real Basket_Id replaces the quantity, 2 becomes 7, rather than
            // adding to it.
            Assert.Equal(7, controller.updateSelectItem(new BasketDTO { Member_Id = memberId, Basket_Id = first.Basket_Id, Quantity = 7 }).Result.Single(b => b.Item_Id == book.Item_Id).Quantity);
            Assert.DoesNotContain(controller.RemoveItemFromBasket(first.Basket_Id, Token(memberId)).Result, b => b.Item_Id == book.Item_Id);
            // After removing the first book, only the second book's line, quantity 2, is left.
            var left = Assert.Single(new PaymentController().GetBasketItemByMemberId(Token(memberId)).Result);

            var other = SignedIn(new ProductController(), Member());
            // A different signed-in member gets code 103 for saving, bulk saving or updating with
            // memberId's data.
            Assert.Equal(103, other.SaveItemToBasket(book).Errors.Single().Code);
            Assert.Equal(103, other.SaveToBasket(new List<BasketDTO> { book }).Errors.Single().Code);
            Assert.Equal(103, other.updateSelectItem(new BasketDTO { Member_Id = memberId, Basket_Id = left.Basket_Id, Quantity = 9 }).Errors.Single().Code);
            // The refused update to 9 left the quantity at 2.
            Assert.Equal(2, new PaymentController().GetBasketItemByMemberId(Token(memberId)).Result.Single().Quantity);
        }

        [Fact]
        public void PaymentBasket_PricesDiscountsAndWeights()
        {
            var memberId = Member();
            var controller = SignedIn(new PaymentController(), memberId);
            Assert.True(controller.SaveItemToBasket(Book(memberId, 2)).Success);
            var goodId = TestSite.Insert("insert into Item (Name, AdminScore, ShowInSite) values ('دفتر', 0, 1)");
            TestSite.Insert("insert into NoBook (Item_Id, SalePrice, DefaultDiscount, Weight) values (@p0, 5000, 20, 100)", goodId);
            Assert.True(controller.SaveItemToBasket(new BasketDTO { Member_Id = memberId, Item_Id = goodId, Quantity = 3 }).Success);

            var basket = controller.GetBasketItemByMemberId(Token(memberId)).Result;
            var book = basket.Single(b => b.Edition_Id > 0);
            // Book bought twice at 100000 with 10% off: PriceWithDiscount 90000,
            // PriceWithDiscountT 9000 (a tenth of it), Discount 2 × 10000 = 20000, TotalPrice 2 ×
            // 100000 = 200000, TotalWeight 2 × 400 = 800.
            Assert.Equal(new decimal[] { 100000, 10, 90000, 9000, 20000, 200000, 800 }, new[] { book.SalePrice.Value, book.DiscountPercent, book.PriceWithDiscount, book.PriceWithDiscountT, book.Discount, book.TotalPrice, book.TotalWeight });
            var good = basket.Single(b => b.Item_Id == goodId);
            // NoBook item with a DefaultDiscount of 20 on 5000: PriceWithDiscount 4000, Discount 3
            // × 1000 = 3000, TotalWeight 3 × 100 = 300.
            Assert.Equal(new decimal[] { 5000, 20, 4000, 3000, 300 }, new[] { good.SalePrice.Value, good.DiscountPercent, good.PriceWithDiscount, good.Discount, good.TotalWeight });
            Assert.Equal(2, controller.GetBasketItemByMemberIdForShoppping(Token(memberId)).Result.Count);

            Assert.Equal(1, controller.UpdateBasket(new BasketDTO { Member_Id = memberId, Basket_Id = good.Basket_Id, Quantity = 1 }).Result.Single(b => b.Item_Id == goodId).Quantity);
            var other = SignedIn(new PaymentController(), Member());
            // Another member is refused with 103 on update, remove, delete and save, and the
            // quantities below stay at 1 and 2.
            Assert.Equal(103, other.UpdateBasket(new BasketDTO { Member_Id = memberId, Basket_Id = good.Basket_Id, Quantity = 9 }).Errors.Single().Code);
            Assert.Equal(103, other.RemoveBasketItem(new BasketDTO { Member_Id = memberId, Basket_Id = good.Basket_Id }).Errors.Single().Code);
            Assert.Equal(103, other.deleteBasket(memberId).Errors.Single().Code);
            Assert.Equal(103, other.SaveItemToBasket(new BasketDTO { Member_Id = memberId, Item_Id = goodId, Quantity = 3 }).Errors.Single().Code);
            Assert.Equal(new[] { 1, 2 }, controller.GetBasketItemByMemberId(Token(memberId)).Result.Select(b => b.Quantity).OrderBy(q => q));
            // Removing the NoBook line returns the remaining basket, one line.
            Assert.Single(controller.RemoveBasketItem(new BasketDTO { Member_Id = memberId, Basket_Id = good.Basket_Id }).Result);
            Assert.True(controller.deleteBasket(memberId).Success);
            Assert.Empty(controller.GetBasketItemByMemberId(Token(memberId)).Result);
        }

        [Fact]
        public void Addresses_ListAndRemoveTheMembersOwn()
        {
            var order = Checkout(1);
            var controller = new PaymentController();

            var address = controller.GetAddresses(order.EncryptedMember_Id).Result.Single();
            Assert.Equal("مریم", address.Person);
            Assert.Equal("شیراز", address.CityDTO.CityName);

            var other = Member();
            // Signed in as another member, giving that member's own id still fails: the address is
            // not found among their addresses.
            Assert.Equal("آدرس مورد نظر یافت نشد", SignedIn(controller, other).RemoveAddres(new AddressDTO { Member_Id = other, Address_Id = address.Address_Id }).Errors.Single().Description);
            // The controller is still signed in as the other member, so naming the owner's
            // Member_Id gives 103.
            Assert.Equal(103, controller.RemoveAddres(new AddressDTO { Member_Id = order.Member_Id, Address_Id = address.Address_Id }).Errors.Single().Code);
            // Passing the owner's encrypted id instead lets the removal through even though the
            // controller's user is the other member.
            Assert.True(controller.RemoveAddres(new AddressDTO { EncryptMember_Id = order.EncryptedMember_Id, Address_Id = address.Address_Id }).Success);
            Assert.Empty(controller.GetAddresses(order.EncryptedMember_Id).Result);
        }

        [Fact]
        public void GenerateIoHeader_SavesTheOrderOfTheBasket()
        {
            var order = Checkout(2);

            var header = Order(new PaymentController().GenerateIoHeader(order));

            // Two books: TotalPrice 200000, Discount 20000, OtherCost 30000 for shipping, Payment
            // 200000 − 20000 + 30000 = 210000.
            Assert.Equal(new decimal?[] { 200000, 20000, 30000, 210000 }, new[] { header.TotalPrice, header.Discount, header.OtherCost, header.Payment });
            Assert.Equal("تولدت مبارک", header.GiftMessage);
            Assert.Equal((byte)LocalStatus.PENDING, header.LocalStatus);
            // The one detail row holds 2 × 90000 = 180000, the discounted price.
            Assert.Equal(180000, header.IODetails.Single().RowSum);
            Assert.Empty(new PaymentController().GetBasketItemByMemberId(order.EncryptedMember_Id).Result);
            // The saved order emptied the basket, so a second attempt is refused as an empty
            // basket.
            Assert.Equal("سبد خرید شما خالی است", new PaymentController().GenerateIoHeader(order).Errors.Single().Description);
        }

        [Fact]
        public void GenerateIoHeader_TakesTheVoucherOffOnce()
        {
            var order = Checkout(1);
            var bonId = TestSite.Insert("insert into Bon (BonType, forSpecialItems, BuyAmount) values (2, 0, 15000)");
            var number = TestSite.Unique("bon");
            order.BonNumber_Id = TestSite.Insert("insert into BonNumber (Number, Bon_Id) values (@p0, @p1)", number, bonId);

            var header = Order(new PaymentController().GenerateIoHeader(order));

            // One book: Discount 10000 + the voucher's 15000 = 25000, Payment 100000 − 25000 +
            // 30000 = 105000.
            Assert.Equal(new decimal?[] { 25000, 105000 }, new[] { header.Discount, header.Payment });
            Assert.Equal(order.BonNumber_Id, header.BonNumber.BonNumber_Id);
            // The basket is refilled first so the next refusal comes from the used voucher, not
            // from an empty basket.
            SignedIn(new PaymentController(), order.Member_Id).SaveItemToBasket(Book(order.Member_Id, 1));
            Assert.Equal("این کد تخفیف قبلا استفاده شده است", new PaymentController().GenerateIoHeader(order).Errors.Single().Description);
        }

        [Fact]
        public void GenerateIoHeader_RefusesAnOrderOverStock()
        {
            // Six copies against the default stock of 5.
            var order = Checkout(6);

            var result = new PaymentController().GenerateIoHeader(order);

            Assert.Equal("موجودی کالای انتخاب شده کمتر از تعداد سفارش است", result.Errors.Single().Description);
            // The refused order leaves the basket untouched.
            Assert.Single(new PaymentController().GetBasketItemByMemberId(order.EncryptedMember_Id).Result);
        }

        [Fact]
        public void GenerateIoHeader_RefusesAnOrderAgainstTheOrderRules()
        {
            var order = Checkout(1);
            // 4001 characters, beyond the 600 limit named in the expected message.
            order.GiftMessage = new string('x', 4001);
            // The script tag is what triggers the invalid characters message.
            order.Desc = "<script>alert(1)</script>";

            var errors = new PaymentController().GenerateIoHeader(order).Errors.Select(e => e.Description).ToList();

            Assert.Contains("طول متن هدیه حداکثر میتواند 600 کاراکتر باشد", errors);
            Assert.Contains("متن وارد شده شامل کاراکترهای غیرمجاز است", errors);
        }

        [Fact]
        public void GenerateIoHeaderFastRegister_SavesTheGuestOrderWithItsAddress()
        {
            var order = Checkout(1);
            var city = new AddressRepository(new EFUnitOfWork()).FindBy(order.Address_Id).City;
            var guest = new IOHeaderDTO
            {
                SendingType_Id = order.SendingType_Id,
                BonNumber_Id = TestSite.Insert("insert into BonNumber (Number, Bon_Id) values (@p0, @p1)", TestSite.Unique("bon"), TestSite.Insert("insert into Bon (BonType, forSpecialItems, BuyAmount) values (2, 0, 15000)")),
                BasketCookie = Newtonsoft.Json.JsonConvert.SerializeObject(new[] { Book(0, 2) }),
                Desc = string.Join("#", "علی", "", "0912", "", "", "خیابان زند", city.City_Id, city.Province.Province_Id)
            };

            var header = Order(new PaymentController().GenerateIoHeaderFastRegister(guest));

            // The stored text starts with the province and city names looked up from those ids,
            // and shows 0912 twice although the input left the second phone part empty.
            Assert.Equal("فارس#شیراز#علی#0912#0912###خیابان زند#", header.Desc);
            // Two books and shipping as in the member order: 200000 − 20000 + 30000 = 210000.
            Assert.Equal(210000, header.Payment);
            Assert.Null(header.Member);
            Assert.Null(header.BonNumber);
        }

        [Fact]
        public void GenerateIoHeaderFastRegister_WantsEightAddressParts()
        {
            // Only three # parts, where eight are wanted.
            var guest = new IOHeaderDTO { BasketCookie = "[]", Desc = "علی#0912#تهران" };

            Assert.Equal("مقادیر مربوط به آدرس گیرنده را به درستی وارد نکرده اید", new PaymentController().GenerateIoHeaderFastRegister(guest).Errors.Single().Description);
        }

        [Fact]
        public void GenerateIoHeaderEmergency_AddsAPaymentToAnOrder()
        {
            var order = Checkout(1);
            var parent = Order(new PaymentController().GenerateIoHeader(order));
            var controller = new PaymentController();

            // A member who does not own the parent order is told no such order exists.
            Assert.Equal("سفارشی با این مشخصات وجود ندارد", controller.GenerateIoHeaderEmergency(new EmergencyPayDto { IOHeader_Id = parent.IOHeader_Id, Member_Id = Member(), Payment = 5000 }).Errors.Single().Description);
            var saved = (OperationResult<string>)controller.GenerateIoHeaderEmergency(new EmergencyPayDto { IOHeader_Id = parent.IOHeader_Id, Member_Id = order.Member_Id, Payment = 5000, Description = "هزینه ارسال" });

            // The child order is found through its link to the parent, and its id must match the
            // one returned.
            var child = new IOHeaderRepository(new EFUnitOfWork()).Filter(h => h.IOHeaderParent.IOHeader_Id == parent.IOHeader_Id).Single();
            Assert.Equal(child.IOHeader_Id.ToString(), saved.Result);
            Assert.Equal(5000, child.Payment);
            Assert.Equal(parent.Address.Address_Id, child.Address.Address_Id);
        }

        [Fact]
        public void GetAllGiftText_ListsTheTexts()
        {
            var text = TestSite.Unique("هدیه");
            var id = TestSite.Insert("insert into GiftText (Text) values (@p0)", text);

            Assert.Equal(text, new PaymentController().GetAllGiftText().Result.Single(g => g.GiftText_Id == id).Text);
        }

        [Fact]
        public void StoreChecks_CompareTheBasketWithTheStock()
        {
            var memberId = Member();
            // Four copies in the basket against a stock of 3.
            var book = Book(memberId, 4, 3);
            var controller = SignedIn(new PaymentController(), memberId);
            controller.SaveItemToBasket(book);

            Assert.Equal(3, controller.GetItemStoreQuantity(book.Item_Id, book.Edition_Id).Result);
            var check = controller.CheckBasketStoreQuantity(Token(memberId));
            // The member's basket of 4 exceeds the stock of 3, so the check fails with a message
            // about the lower stock.
            Assert.False(check.Result);
            Assert.Contains("کمتر از تعداد انتخاب شده", check.Errors.Single().Description);
            // The guest check reads the basket from JSON text; quantity 3 equals the stock, so it
            // passes.
            Assert.True(controller.CheckBasketStoreQuantityWithoutLogin("[{\"Item_Id\":" + book.Item_Id + ",\"Edition_Id\":" + book.Edition_Id + ",\"Quantity\":3}]").Result);
        }

        [Fact]
        public void GetBonInfoByBonNumber_GivesTheBasketAndTheAmount()
        {
            var memberId = Member();
            var book = Book(memberId, 1);
            SignedIn(new PaymentController(), memberId).SaveItemToBasket(book);
            // forSpecialItems 1 limits the voucher to listed items, and none is listed yet.
            var bonId = TestSite.Insert("insert into Bon (BonType, forSpecialItems, BuyAmount) values (2, 1, 15000)");
            var number = TestSite.Unique("bon");
            var bonNumberId = TestSite.Insert("insert into BonNumber (Number, Bon_Id) values (@p0, @p1)", number, bonId);
            var controller = new PaymentController();

            Assert.Equal("این کد تخفیف برای کالاهای سبد خرید شما نیست", controller.GetBonInfoByBonNumber(number, Token(memberId)).Errors.Single().Description);
            TestSite.Insert("insert into Bon_Item (Bon_Id, Item_Id) values (@p0, @p1)", bonId, book.Item_Id);
            // Once the book is listed, the result gives the matching basket lines, the 15000
            // amount and the BonNumber id.
            var info = controller.GetBonInfoByBonNumber(number, Token(memberId)).Result;
            Assert.Equal(book.Item_Id, info.Item1.Single().Item_Id);
            Assert.Equal(15000, info.Item2);
            Assert.Equal(bonNumberId, info.Item3);
            // An unknown voucher number is reported as invalid.
            Assert.Equal("کد تخفیف وارد شده معتبر نیست", controller.GetBonInfoByBonNumber("x", Token(memberId)).Errors.Single().Description);
        }

        /// <summary>
        /// Calls the bank callback for a saved order, with the bank's verify answer fixed by paid.
        /// </summary>
        private static OperationResult Callback(IOHeaderDTO order, IOHeader header, bool paid)
        {
            var controller = new PaymentController();
            // The query string carries what the bank would send: SaleOrderId is the order id,
            // ResCode 0, and SaleReferenceId 7781, which becomes the order's RefCode.
            controller.Request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/Payment/MellatBankCallback?RefId=AF82&ResCode=0&SaleOrderId=" + header.IOHeader_Id + "&SaleReferenceId=7781");
            MellatGateway.Paid = paid;
            try
            {
                return controller.MellatBankCallback(order.EncryptedMember_Id);
            }
            finally
            {
                // Reset in finally so later tests see an unpaid answer even when the callback
                // throws.
                MellatGateway.Paid = false;
            }
        }

        [Fact]
        public void MellatBankCallback_RegistersThePaidOrder()
        {
            var order = Checkout(1);
            var header = Order(new PaymentController().GenerateIoHeader(order));

            Assert.True(Callback(order, header, true).Success);
            // A second callback with the bank answering unpaid still succeeds, and the order stays
            // registered as checked below.
            Assert.True(Callback(order, header, false).Success);

            header = new IOHeaderRepository(new EFUnitOfWork()).FindBy(header.IOHeader_Id);
            // The registered order keeps ResCode "0", RefCode "7781" and IsGoBank true.
            Assert.Equal(new object[] { (byte)LocalStatus.REGISTERED, "0", "7781", true }, new object[] { header.LocalStatus, header.ResCode, header.RefCode, header.IsGoBank });
        }

        [Fact]
        public void MellatBankCallback_RejectsWhatTheBankDidNotPay()
        {
            var order = Checkout(1);
            var header = Order(new PaymentController().GenerateIoHeader(order));

            // With Paid left false, the bank verify fails and the order is marked rejected with no
            // RefCode.
            Assert.Equal("پرداخت شما توسط بانک تایید نشد", Callback(order, header, false).Errors.Single().Description);

            header = new IOHeaderRepository(new EFUnitOfWork()).FindBy(header.IOHeader_Id);
            Assert.Equal((byte)LocalStatus.REJECTED, header.LocalStatus);
            Assert.Null(header.RefCode);
        }
    }
}
