/*
 * Exposes basket, address, order-building and bank-callback endpoints under api/Payment, most of
 * which forward to the book and member facades taken from the ObjectFactory container. Member
 * identity arrives in one of two forms. Some actions take an encrypted id, which
 * Cryptography.DecryptAsymmetric turns back into an int; others take a plain id that must match
 * User.Identity.Name. For an order, the controller rebuilds an IOHeaderDTO from the member's
 * server-side basket or from a JSON basket cookie, prices shipping and any bon, and saves it
 * through SaveItemToIOs or SaveItemToIOsFastRegister. Validation failures are added as errors to
 * the returned OperationResult, and the two GenerateIoHeader actions also turn exceptions into
 * such errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;
using Mars.Facade;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.Model;
using Mars.WebAPI.Filter;
using Newtonsoft.Json;

namespace Mars.WebAPI.Controllers
{
    /// <summary>
    /// Any origin, header and method may call these actions cross-origin, and the
    /// AuthorizeApiController filter runs on every action.
    /// </summary>
    [System.Web.Http.Cors.EnableCors("*", "*", "*")]
    [RoutePrefix("api/Payment")]
    [AuthorizeApiController]
    public class PaymentController : ApiController
    {
        #region Feilds

        /// <summary>
        /// The facades are resolved once per controller instance, and the container is asked for
        /// the concrete BookFacade and MemberFacade types.
        /// </summary>
        readonly IBookFacade bookFacade = ObjectFactory.Container.GetInstance<BookFacade>();
        readonly IMemberFacade memberFacade = ObjectFactory.Container.GetInstance<MemberFacade>();

        /// <summary>
        /// GenerateIoHeaderFastRegister is the only user of these repositories; it turns the posted
        /// city and province ids into names and a distance type.
        /// </summary>
        readonly ICityRepository _cityRepository =
            ObjectFactory.Container.GetInstance<ICityRepository>();
        readonly IProvinceRepository _provinceRepository =
            ObjectFactory.Container.GetInstance<IProvinceRepository>();

        #endregion

        [HttpGet]
        [Route("GetBasketItemByMemberId")]
        public OperationResult<IList<BasketDTO>> GetBasketItemByMemberId(string memberId)
        {
            OperationResult<IList<BasketDTO>> result = new OperationResult<IList<BasketDTO>>();
            // "0" is treated like a missing id, so null, empty and "0" all produce the error
            // without any attempt to decrypt.
            if (memberId == "0")
                memberId = null;
            if (string.IsNullOrEmpty(memberId))
            {
                result.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
            }
            else
            {
                // The token must decrypt to an integer string; there is no catch here, so a bad
                // token makes the action throw instead of returning an error.
                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));

                result.Result = bookFacade.GetBasketItemByMemberId(member_Id);
            }
            return result;
        }

        [HttpGet]
        [Route("GetBasketItemByMemberIdForShoppping")]
        public OperationResult<IList<BasketDTO>> GetBasketItemByMemberIdForShoppping(string memberId)
        {
            OperationResult<IList<BasketDTO>> result = new OperationResult<IList<BasketDTO>>();
            if (memberId == "0")
                memberId = null;
            if (string.IsNullOrEmpty(memberId))
            {
                result.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
            }
            else
            {
                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));

                // Passes -1 in the position where GenerateIoHeader passes the order's
                // BonNumber_Id.
                result.Result = bookFacade.GetBasketItemByMemberIdForShop(member_Id, -1);
            }
            return result;
        }

        [HttpGet]
        [Route("GetAddresses")]
        public OperationResult<IList<AddressDTO>> GetAddresses(string memberId)
        {
            OperationResult<IList<AddressDTO>> result = new OperationResult<IList<AddressDTO>>();
            // On success the facade's result replaces the local one whole; a missing or "0" id
            // gets the code 103 error.
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {

                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
                result = memberFacade.GetAddresses(member_Id);
            }
            else
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
            }

            return result;
        }

        [HttpPost]
        [Route("RemoveAddres")]

        public OperationResult RemoveAddres(AddressDTO addressDTO)
        {
            OperationResult result = new OperationResult();
            // Rejects the call only when no encrypted id is sent and the plain Member_Id differs
            // from the authenticated name. For example, Member_Id 42 with Identity.Name "42"
            // passes. When User or Identity is null, Name is null, the comparison fails and the
            // call is rejected.
            if (string.IsNullOrEmpty(addressDTO.EncryptMember_Id) && addressDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return result;

            }
            // When an encrypted id is present, its decrypted value overwrites whatever Member_Id
            // was posted before the facade removes the address.
            if (!string.IsNullOrEmpty(addressDTO.EncryptMember_Id))
            {
                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(addressDTO.EncryptMember_Id));
                addressDTO.Member_Id = member_Id;
            }

            result = memberFacade.RemoveAddress(addressDTO);

            return result;
        }

        [HttpGet]
        [HttpPost]
        [Route("SaveItemToIOs")]
        public OperationResult<string> SaveItemToIOs(IOHeaderDTO ioHeaderDTO)
        {
            OperationResult<string> result = new OperationResult<string>();

            // Member_Id is always replaced by the decrypted EncryptedMember_Id, so a posted plain
            // Member_Id is never used. GenerateIoHeader also calls this action with the header it
            // builds.
            if (!string.IsNullOrEmpty(ioHeaderDTO.EncryptedMember_Id))
            {
                ioHeaderDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(ioHeaderDTO.EncryptedMember_Id));
                result = bookFacade.SaveItemToIOs(ioHeaderDTO);
            }
            else
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
            return result;
        }

        [HttpPost]
        [Route("SaveItemToIOsFastRegister")]
        public OperationResult<string> SaveItemToIOsFastRegister(IOHeaderDTO ioHeaderDTO)
        {
            OperationResult<string> result = new OperationResult<string>();

            // Forwards the header unchanged with no member check; GenerateIoHeaderFastRegister
            // feeds it the header it rebuilds.
            result = bookFacade.SaveItemToIOsFastRegister(ioHeaderDTO);

            return result;


        }

        [HttpPost]
        [Route("GenerateIoHeader")]
        public OperationResult GenerateIoHeader(IOHeaderDTO ioHeader)
        {
            // Builds the order header from the server-side basket instead of from posted totals.
            // Only ids, the bank, sending and payment types, the schedule and the message fields
            // are copied from the request.
            var result = new OperationResult();

            try
            {
                if (!string.IsNullOrEmpty(ioHeader.EncryptedMember_Id))
                {
                    ioHeader.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(ioHeader.EncryptedMember_Id));
                    // The basket is priced with the order's chosen bon id.
                    var basket = bookFacade.GetBasketItemByMemberIdForShop(ioHeader.Member_Id, ioHeader.BonNumber_Id);
                    var iodetails = new List<IODetailDTO>();
                    foreach (var item in basket)
                    {
                        // RowSum converts each part to int before the arithmetic, so the division
                        // by 100 drops any remainder. Example: SalePrice 12345, DiscountPercent
                        // 15, Quantity 2 gives 12345*15/100 = 1851, then (12345-1851)*2 = 20988. A
                        // null SalePrice makes .Value throw, and the outer catch handles it.
                        var iodetail = new IODetailDTO()
                        {
                            Item_Id = item.Item_Id,
                            Edition_Id = item.Edition_Id,
                            Quantity = item.Quantity,
                            Price = item.SalePrice.Value,
                            DiscountPercent = item.DiscountPercent,
                            RowSum = (Convert.ToInt32(item.SalePrice.Value) - Convert.ToInt32(item.SalePrice) * Convert.ToInt32(item.DiscountPercent) / 100) * Convert.ToInt32(item.Quantity)
                        };
                        iodetails.Add(iodetail);

                    }
                    // Finds the chosen address among the member's own addresses. If Address_Id is
                    // not one of them, add is null, reading add.CityDTO throws, and the flow ends
                    // in the catch.
                    var add = memberFacade.GetAddresses(ioHeader.Member_Id).Result.FirstOrDefault(it => it.Address_Id == ioHeader.Address_Id);
                    var weight = basket.Sum(it => it.TotalWeight);
                    // Shipping options are priced from the address's distance type, the basket's
                    // total weight and its discounted subtotal (PriceWithDiscountT times Quantity,
                    // summed). The option matching SendingType_Id is taken, and First throws if
                    // there is none.
                    var sendingTypeInfo =
                        bookFacade.CalculateWeightPriceOfSendingTypes(
                            add.CityDTO.DistanceType_Id, weight,
                            (Convert.ToDecimal(
                                basket.Sum(it =>
                                    it.PriceWithDiscountT * it.Quantity))), add.Address_Id).Result.Where(it => it.SendingType_Id == ioHeader.SendingType_Id).First();
                    // bonDiscount stays 0 unless a positive BonNumber_Id passes CheckBonIsFree for
                    // this member and the bon's BonType is 2. It then becomes the bon's BuyAmount
                    // as an int on either branch of forSpecialItems.
                    var bonDiscount = 0;
                    if (ioHeader.BonNumber_Id>0)
                    {
                        var bn = bookFacade.CheckBonIsFree(ioHeader.BonNumber_Id, ioHeader.Member_Id);
                        if (bn != null)
                        {
                            if (bn.Bon.BonType == 2)
                            {
                                //فرض براین بوده که باید روی همه آیتم ها اعمال شود
                                if (bn.Bon.forSpecialItems)
                                {
                                    bonDiscount = Convert.ToInt32(bn.Bon.BuyAmount.Value);
                                }
                                else
                                    bonDiscount = Convert.ToInt32(bn.Bon.BuyAmount.Value);
                            }
                        }
                    }
                    // Discount is the basket discounts plus bonDiscount. Payment is the shipping
                    // CostWithDiscount plus the sum of PriceWithDiscount times Quantity, minus
                    // bonDiscount. Example: shipping 20000, rows 150000 and bon 30000 give a
                    // Payment of 140000. OtherCost uses the posted value only when the computed
                    // shipping cost is 0.
                    var iohdto = new IOHeaderDTO()
                    {
                        Address_Id = ioHeader.Address_Id,
                        Bank_Id = ioHeader.Bank_Id,
                        BonNumber_Id = Convert.ToInt32(ioHeader.BonNumber_Id),
                        Desc = ioHeader.Desc,
                        Discount = Convert.ToDecimal(basket.Sum(it => it.Discount)) + bonDiscount,
                        EncryptedMember_Id = ioHeader.EncryptedMember_Id,
                        GiftMessage = ioHeader.GiftMessage,
                        IODetails = iodetails,
                        OtherCost = sendingTypeInfo.CostWithDiscount == 0 ? ioHeader.OtherCost : sendingTypeInfo.CostWithDiscount,
                        Payment = sendingTypeInfo.CostWithDiscount + Convert.ToInt32(basket.Sum(it => (it.PriceWithDiscount * it.Quantity))) - bonDiscount,
                        SendingType_Id = ioHeader.SendingType_Id,
                        TotalPrice = basket.Sum(it => it.TotalPrice),
                        PaymentType_Id = ioHeader.PaymentType_Id,
                        Deliveryscedule_Id = ioHeader.Deliveryscedule_Id,
                        Editable = ioHeader.Editable,
                    };
                    // Saves through this controller's SaveItemToIOs, which decrypts
                    // EncryptedMember_Id again, and returns that result as the non-generic
                    // OperationResult.
                    result = SaveItemToIOs(iohdto);
                }
                else
                    result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
            }
            catch (Exception ex)
            {

                var error = new Error();
                error = new Error()
                {
                    Description =
                        ex.Message + ex.InnerException?.Message + Mars.WebAPI.Controllers.ExceptionHelper.LineNumber(ex)
                };
                result.AddError(error);
                return result;

            }

            return result;
        }

        [HttpPost]
        [Route("GenerateIoHeaderFastRegister")]
        public OperationResult GenerateIoHeaderFastRegister(IOHeaderDTO ioHeader)
        {
            // Follows the same pipeline for a buyer without a login: the basket comes from the
            // BasketCookie JSON and the recipient address comes packed into Desc.
            var result = new OperationResult();

            try
            {
                // The cookie JSON is deserialized to BasketDTO items and resolved through
                // GetBasketItemByCookie; malformed JSON throws into the catch below.
                var basket = bookFacade.GetBasketItemByCookie(JsonConvert.DeserializeObject<List<BasketDTO>>(ioHeader.BasketCookie));
                var iodetails = new List<IODetailDTO>();
                foreach (var item in basket)
                {
                    var iodetail = new IODetailDTO()
                    {
                        Item_Id = item.Item_Id,
                        Edition_Id = item.Edition_Id,
                        Quantity = item.Quantity,
                        Price = item.SalePrice.Value,
                        DiscountPercent = item.DiscountPercent,
                        RowSum = (Convert.ToInt32(item.SalePrice.Value) - Convert.ToInt32(item.SalePrice) * Convert.ToInt32(item.DiscountPercent) / 100) * Convert.ToInt32(item.Quantity)
                    };
                    iodetails.Add(iodetail);

                }

                // Desc must split on '#' into exactly 8 fields, read below as person, postal code,
                // mobile, phone1, phone2, address, city id and province id.
                string[] address = ioHeader.Desc.Split('#');
                if (address.Length != 8)
                {
                    result.AddError(new Error() { Description = "مقادیر مربوط به آدرس گیرنده را به درستی وارد نکرده اید" });
                    return result;
                }

                // Each field has its newlines removed and is trimmed, and the cleaned value is
                // written back into the array for the rebuilt Desc. mobile is read before
                // postalCode because an empty postal code is replaced by the mobile number.
                var PersonValue = address[0] = address[0].Replace("\n", "").Trim();
                var mobile = address[2] = address[2].Replace("\n", "").Trim();
                var postalCode = address[1] = (address[1].Replace("\n", "").Trim()) == "" ? mobile : address[1].Replace("\n", "").Trim();
                var phone1 = address[3] = address[3].Replace("\n", "").Trim();
                var phone2 = address[4] = address[4].Replace("\n", "").Trim();
                var address1 = address[5] = address[5].Replace("\n", "").Trim();
                var city = address[6] = address[6].Replace("\n", "").Trim();
                var province = address[7] = address[7].Replace("\n", "").Trim();

                var selectedCity = new City();
                // The city and province fields must be integer ids; Convert.ToInt32 throws
                // otherwise, and the catch handles it. The City and Province created just before
                // are replaced right away by the lookup results.
                selectedCity = _cityRepository.FindBy(Convert.ToInt32(city));
                var selectedProvince = new Province();
                selectedProvince = _provinceRepository.FindBy(Convert.ToInt32(province));
                // Desc is rebuilt as the province name, then the city name, then the first six
                // cleaned fields, each followed by '#'. The loop stops at Length-2, so the two
                // numeric ids are dropped, for example "Prov#City#f0#f1#f2#f3#f4#f5#".
                ioHeader.Desc = "";
                ioHeader.Desc += selectedProvince.ProvinceName + "#";
                ioHeader.Desc += selectedCity.CityName + "#";
                for (int i = 0; i < address.Length - 2; i++)
                {
                    ioHeader.Desc += address[i] + "#";
                }
                var weight = basket.Sum(it => it.TotalWeight);
                // Shipping is priced from the city's DistanceType_Id, and 0 is passed as the
                // address id because no stored address exists.
                var sendingTypeInfo =
                    bookFacade.CalculateWeightPriceOfSendingTypes(
                        Convert.ToInt32(selectedCity.DistanceType_Id), weight,
                        (Convert.ToDecimal(
                            basket.Sum(it =>
                                it.PriceWithDiscountT * it.Quantity))), 0).Result.Where(it => it.SendingType_Id == ioHeader.SendingType_Id).First();


                var bonDiscount = 0;
                if (ioHeader.BonNumber_Id > 0)
                {
                    var bn = bookFacade.CheckBonIsFree(ioHeader.BonNumber_Id, ioHeader.Member_Id);
                    if (bn != null)
                    {
                        if (bn.Bon.BonType == 2)
                        {
                          //فرض براین بوده که باید روی همه آیتم ها اعمال شود
                            if (bn.Bon.forSpecialItems)
                            {
                                bonDiscount = Convert.ToInt32(bn.Bon.BuyAmount.Value);
                            }
                            else
                                bonDiscount = Convert.ToInt32(bn.Bon.BuyAmount.Value);
                        }
                    }
                }

                // Discount is the sum of the basket discounts alone, and Payment is the shipping
                // CostWithDiscount plus the discounted row totals converted to int.
                var iohdto = new IOHeaderDTO()
                {
                    Address_Id = ioHeader.Address_Id,
                    Bank_Id = ioHeader.Bank_Id,
                    BonNumber_Id = Convert.ToInt32(ioHeader.BonNumber_Id),
                    Desc = ioHeader.Desc,
                    Discount = Convert.ToDecimal(basket.Sum(it => it.Discount)) + 0,
                    EncryptedMember_Id = ioHeader.EncryptedMember_Id,
                    GiftMessage = ioHeader.GiftMessage,
                    IODetails = iodetails,
                    OtherCost = sendingTypeInfo.CostWithDiscount == 0 ? ioHeader.OtherCost : sendingTypeInfo.CostWithDiscount,
                    Payment = sendingTypeInfo.CostWithDiscount + Convert.ToInt32(basket.Sum(it => (it.PriceWithDiscount * it.Quantity))),
                    SendingType_Id = ioHeader.SendingType_Id,
                    TotalPrice = basket.Sum(it => it.TotalPrice),
                    PaymentType_Id = ioHeader.PaymentType_Id,
                    Deliveryscedule_Id = ioHeader.Deliveryscedule_Id,
                    Editable = ioHeader.Editable,
                };
                // The rebuilt header is saved through SaveItemToIOsFastRegister, and that call's
                // result is returned.
                result = SaveItemToIOsFastRegister(iohdto);
            }
            catch (Exception ex)
            {

                var error = new Error();
                error = new Error()
                {
                    Description =
                        ex.Message + ex.InnerException?.Message + Mars.WebAPI.Controllers.ExceptionHelper.LineNumber(ex)
                };
                result.AddError(error);
                return result;

            }

            return result;
        }

        [HttpPost]
        [Route("GenerateIoHeaderEmergency")]
        public OperationResult GenerateIoHeaderEmergency(EmergencyPayDto model)
        {
            // Passes the EmergencyPayDto straight to the facade's SaveItemToIOs overload, with no
            // member check in this action.
            return bookFacade.SaveItemToIOs(model);
        }

        [HttpGet]
        [Route("GetAllGiftText")]
        public OperationResult<IList<GiftTextDTO>> GetAllGiftText()
        {
            OperationResult<IList<GiftTextDTO>> result = new OperationResult<IList<GiftTextDTO>>();
            result = bookFacade.GetAllGiftText();

            return result;
        }


        [HttpGet]
        [Route("GetItemStoreQuantity")]
        public OperationResult<int> GetItemStoreQuantity(int itemId, int editionId)
        {
            // Reports the stock for one item edition as computed by the facade.
            return bookFacade.CalculateStoreQuantity(itemId, editionId);
        }

        [HttpGet]
        [Route("CheckBasketStoreQuantity")]
        public OperationResult<bool> CheckBasketStoreQuantity(string memberId, int address_Id = -1)
        {
            OperationResult<bool> result = new OperationResult<bool>();

            // There are three cases. A real encrypted id leads to the facade check, with
            // address_Id defaulting to -1 when omitted. "0" gets the code 103 error. Null or empty
            // returns the fresh result with no error added.
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));

                result = bookFacade.CheckBasketStoreQuantity(member_Id, address_Id);
            }
            else if (memberId == "0")
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
            }
            return result;
        }

        [HttpGet]
        [Route("CheckBasketStoreQuantityWithoutLogin")]
        public OperationResult<bool> CheckBasketStoreQuantityWithoutLogin(string basketCookie)
        {
            OperationResult<bool> result = new OperationResult<bool>();

            // The cookie is resolved into basket items first so the stock check works on
            // facade-priced items; malformed JSON throws out of the action.
            var basket = bookFacade.GetBasketItemByCookie(JsonConvert.DeserializeObject<List<BasketDTO>>(basketCookie));

            result = bookFacade.CheckBasketStoreQuantityWithoutLogin(basket);

            return result;
        }

        [HttpGet]
        [Route("GetBonInfoByBonNumber")]
        public OperationResult<Tuple<IList<BasketDTO>, decimal, int>> GetBonInfoByBonNumber(string bonNumber, string memberId)
        {
            OperationResult<Tuple<IList<BasketDTO>, decimal, int>> result = new OperationResult<Tuple<IList<BasketDTO>, decimal, int>>();

            // Anonymous callers (null, empty or "0") are looked up with member id 0; any other
            // value must decrypt to an integer.
            var member_Id = !String.IsNullOrEmpty(memberId) && memberId!=null && memberId != "0" ? Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId)) : 0;

            result = bookFacade.GetBonInfoByBonNumber(bonNumber, member_Id);

            return result;
        }


        [HttpGet]
        [Route("VerifyBeforeSubmit")]
        public OperationResult<string> VerifyBeforeSubmit(int bank_Id, long paymentPrice, string resCode)
        {
            return new OperationResult<string>();
        }

        [HttpGet]
        [Route("MellatBankCallback")]
        public OperationResult MellatBankCallback(string memberToken)
        {
            // The token must be present and not "0". Otherwise it is decrypted to a member id, and
            // the current HttpRequestMessage is passed along to the facade's MellatCallBack.
            OperationResult result = new OperationResult();
            if (string.IsNullOrEmpty(memberToken) || memberToken == "0")
            {
                result.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
            }
            else
            {
                var member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken));
                result = bookFacade.MellatCallBack(member_Id, Request);
            }

            return result;
        }

        [HttpPost]
        [Route("SaveItemToBasket")]
        public OperationResult SaveItemToBasket(BasketDTO basketDTO)
        {
            OperationResult result = new OperationResult();

            // The null body is rejected first, so the Member_Id read below cannot throw.
            if (basketDTO == null)
            {
                result.AddError(new Error() { Description = "آیتمی جهت درج در ثبت موجود نمی باشد" });
                return result;
            }
            // Member_Id must equal the authenticated name as a string, for example 42 against
            // "42"; otherwise the code 103 error is returned.
            if (basketDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return result;
            }

            result = bookFacade.SaveToBasket(basketDTO);

            return result;

        }

        [HttpGet]
        [Route("deleteBasket")]
        public OperationResult deleteBasket(int memberId)
        {
            // Only the authenticated member may clear their own basket, checked as the query
            // memberId against Identity.Name.
            if (memberId.ToString() != User?.Identity?.Name)
            {
                var result = new OperationResult();
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return result;
            }
            return bookFacade.DeleteBasketItems(memberId);
        }

        [HttpPost]
        [Route("UpdateBasket")]
        public OperationResult<IList<BasketDTO>> UpdateBasket(BasketDTO basketDTO)
        {
            OperationResult<IList<BasketDTO>> result = new OperationResult<IList<BasketDTO>>();

            // Member_Id 0 is rejected outright, before the name comparison.
            if (basketDTO.Member_Id == 0 || basketDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return result;
            }

            result = bookFacade.UpdateBasket(basketDTO);

            return result;
        }

        [HttpPost]
        [Route("RemoveBasketItem")]
        public OperationResult<IList<BasketDTO>> RemoveBasketItem(BasketDTO basketDTO)
        {
            OperationResult<IList<BasketDTO>> result = new OperationResult<IList<BasketDTO>>();

            if (basketDTO.Member_Id == 0 || basketDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                result.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return result;
            }

            // The item is removed by Basket_Id and scoped to the member id that passed the
            // ownership check.
            result = bookFacade.RemoveItemFromBasket(basketDTO.Basket_Id, basketDTO.Member_Id);

            return result;
        }
    }

    /// <summary>
    /// Pairs an IOHeaderDTO with a basket cookie string.
    /// </summary>
    public class MyRequestIoHeaderModel
    {
        public IOHeaderDTO IoHeaderDto { set; get; }
        public string BasketCookie { set; get; }
    }
}
