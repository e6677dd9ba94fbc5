/*
 * Basket and checkout operations of the shop facade. Stored basket lines are read per member
 * through MemberBasket and priced by ToBasketDTO; a guest's cookie list is priced the same way by
 * GetBasketItemByCookie. Checkout builds an IOHeader with NewIOHeader, checks the voucher with
 * CheckBonIsFree and stock with CalculateStoreQuantity, commits it and, for members, empties the
 * stored basket. MellatCallBack then marks the order REGISTERED or REJECTED from the gateway's
 * reply. Errors gather in an OperationResult, and its Success decides whether _unitOfWork.Commit
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using Mars.Facade.Stubs;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        /// <summary>
        /// Adds lines to members' baskets; an edition id of 0 or less means a line without an
        /// edition. Each line is checked on its own and adds its own error, and Commit runs only
        /// when no line failed.
        /// </summary>
        public OperationResult SaveToBasket(List<BasketDTO> basketDTO)
        {
            var result = new OperationResult();
            foreach (var dto in basketDTO)
            {
                var member = _memberRepository.FindBy(dto.Member_Id);
                var item = _itemRepository.FindBy(dto.Item_Id);
                var edition = dto.Edition_Id > 0 ? _editionRepository.FindByItemAndEdition(dto.Item_Id, dto.Edition_Id) : null;
                if (member == null)
                    result.AddError(new Error { Description = "کاربری با این مشخصات وجود ندارد" });
                else if (item == null || (dto.Edition_Id > 0 && edition == null))
                    result.AddError(new Error { Description = "کالای مورد نظر یافت نشد" });
                else if (dto.Quantity <= 0)
                    result.AddError(new Error { Description = "تعداد کالای انتخاب شده معتبر نیست" });
                else
                {
                    // A stored line matches when both item and edition agree, with a null edition
                    // counting as 0. Adding the same item and edition again raises the quantity (2
                    // stored plus 3 gives 5) instead of adding a second line.
                    var basket = member.Baskets.FirstOrDefault(b => b.Item.Item_Id == dto.Item_Id && (b.Edition == null ? 0 : b.Edition.Edition_Id) == dto.Edition_Id);
                    if (basket != null)
                        basket.Quantity += dto.Quantity;
                    else
                        _basketRepository.Add(new Basket { Member = member, Item = item, Edition = edition, Quantity = dto.Quantity });
                }
            }
            if (result.Success)
                _unitOfWork.Commit();
            return result;
        }

        /// <summary>
        /// Single-line form, with the same checks and the same commit rule.
        /// </summary>
        public OperationResult SaveToBasket(BasketDTO basketDTO)
        {
            return SaveToBasket(new List<BasketDTO> { basketDTO });
        }

        /// <summary>
        /// Sets, rather than adds to, the quantity of one line. The line is searched only among the
        /// given member's lines, so another member's Basket_Id is not found. A quantity of 0 or
        /// less is refused; removing a line goes through RemoveItemFromBasket.
        /// </summary>
        public OperationResult<IList<BasketDTO>> UpdateBasket(BasketDTO basketDTO)
        {
            var result = new OperationResult<IList<BasketDTO>>();
            var basket = MemberBasket(basketDTO.Member_Id).FirstOrDefault(b => b.Basket_Id == basketDTO.Basket_Id);
            if (basket == null)
                result.AddError(new Error { Description = "این کالا در سبد خرید شما نیست" });
            else if (basketDTO.Quantity <= 0)
                result.AddError(new Error { Description = "تعداد کالای انتخاب شده معتبر نیست" });
            else
            {
                basket.Quantity = basketDTO.Quantity;
                _unitOfWork.Commit();
            }
            // The current basket is returned on error as well, so the caller can redraw it in
            // either case.
            result.Result = GetBasketItemByMemberId(basketDTO.Member_Id);
            return result;
        }

        public OperationResult<IList<BasketDTO>> RemoveItemFromBasket(int basket_Id, int memberId)
        {
            var result = new OperationResult<IList<BasketDTO>>();
            var basket = MemberBasket(memberId).FirstOrDefault(b => b.Basket_Id == basket_Id);
            if (basket == null)
                result.AddError(new Error { Description = "این کالا در سبد خرید شما نیست" });
            else
            {
                _basketRepository.Remove(basket);
                _unitOfWork.Commit();
            }
            result.Result = GetBasketItemByMemberId(memberId);
            return result;
        }

        public OperationResult DeleteBasketItems(int memberId)
        {
            // Removes every stored line of the member and commits. An empty basket commits nothing
            // and still reports success.
            MemberBasket(memberId).ForEach(_basketRepository.Remove);
            _unitOfWork.Commit();
            return new OperationResult();
        }

        public IList<BasketDTO> GetBasketItemByMemberId(int memberId)
        {
            return MemberBasket(memberId).Select(ToBasketDTO).ToList();
        }

        public IList<BasketDTO> GetBasketItemByMemberIdForShop(int memberId, int bonNumber_Id)
        {
            // Keeps only lines whose item has ShowInSite set to true; null and false are both left
            // out.
            return MemberBasket(memberId).Where(b => b.Item.ShowInSite == true).Select(ToBasketDTO).ToList();
        }

        /// <summary>
        /// Prices a guest's lines without storing them. These Basket objects have no member or id,
        /// so Basket_Id and Member_Id come out as 0, and lines whose item is not found are dropped.
        /// </summary>
        public IList<BasketDTO> GetBasketItemByCookie(List<BasketDTO> basketCookie)
        {
            return basketCookie.Select(c => new Basket
            {
                Item = _itemRepository.FindBy(c.Item_Id),
                Edition = c.Edition_Id > 0 ? _editionRepository.FindByItemAndEdition(c.Item_Id, c.Edition_Id) : null,
                Quantity = c.Quantity
            }).Where(b => b.Item != null).Select(ToBasketDTO).ToList();
        }

        /// <summary>
        /// Gives one cost per active sending type. Weight-priced types that have a SendWeightType
        /// get CalculatePostCost from their weight type, the distance type and the total weight;
        /// every other type gets its fixed Price, or 0 when that is null.
        /// </summary>
        public OperationResult<IList<SendingCostViewModel>> CalculateWeightPriceOfSendingTypes(int distanceType_Id, int totalWeight, decimal totalPrice, int address_Id)
        {
            string cost;
            return new OperationResult<IList<SendingCostViewModel>>
            {
                Result = _sendingTypeRepository.Filter(s => s.IsActive == true).ToList().Select(s => new SendingCostViewModel
                {
                    SendingType_Id = s.SendingType_Id,
                    SendingTypeTitle = s.SendingTypeTitle,
                    CostWithDiscount = s.IsSendWeightType == true && s.SendWeightType != null
                        ? _sendingTypeRepository.CalculatePostCost(s.SendWeightType.WeightType_Id, distanceType_Id, totalWeight, out cost)
                        : s.Price ?? 0
                }).ToList()
            };
        }

        /// <summary>
        /// Member checkout. The stored basket is emptied only after the order was saved, so a
        /// failed order leaves the basket as it was.
        /// </summary>
        public OperationResult<string> SaveItemToIOs(IOHeaderDTO ioHeaderDTO)
        {
            var result = SaveIOHeader(ioHeaderDTO, false);
            if (result.Success)
                DeleteBasketItems(ioHeaderDTO.Member_Id);
            return result;
        }

        /// <summary>
        /// Guest checkout: no member, address or voucher is attached, and no stored basket is
        /// emptied.
        /// </summary>
        public OperationResult<string> SaveItemToIOsFastRegister(IOHeaderDTO ioHeaderDTO)
        {
            return SaveIOHeader(ioHeaderDTO, true);
        }

        /// <summary>
        /// Records an extra payment as a new child header of an existing order.
        /// </summary>
        public OperationResult<string> SaveItemToIOs(EmergencyPayDto model)
        {
            var result = new OperationResult<string>();
            var parent = _ioHeaderRepository.FindBy(model.IOHeader_Id);
            // The parent order must exist and belong to the given member; otherwise nothing is
            // created.
            if (parent == null || parent.Member == null || parent.Member.Member_Id != model.Member_Id)
            {
                result.AddError(new Error { Description = "سفارشی با این مشخصات وجود ندارد" });
                return result;
            }
            var header = NewIOHeader();
            header.IOHeaderParent = parent;
            header.Member = parent.Member;
            header.Address = parent.Address;
            header.Bank = parent.Bank;
            // TotalPrice and Payment both take the paid amount.
            header.TotalPrice = header.Payment = model.Payment;
            header.Description = model.Description;
            // Validation errors replace the result's list first. The amount check then adds to
            // that list, so both kinds of error are reported together.
            result.Errors = header.Validate().Errors;
            if (model.Payment <= 0)
                result.AddError(new Error { Description = "مبلغ پرداخت معتبر نیست" });
            if (result.Success)
            {
                _ioHeaderRepository.Add(header);
                _unitOfWork.Commit();
                // The new id is read after Commit and returned as text.
                result.Result = header.IOHeader_Id.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the voucher number only when it exists and every order that used it is REJECTED,
        /// or none used it. A single PENDING or REGISTERED order makes the result null.
        /// </summary>
        public BonNumber CheckBonIsFree(int bonNumber_Id, int memberId)
        {
            var bonNumber = _bonNumberRepository.FindBy(bonNumber_Id);
            return bonNumber != null && !bonNumber.IOHeaders.Any(h => h.LocalStatus != (byte)LocalStatus.REJECTED) ? bonNumber : null;
        }

        public OperationResult<IList<GiftTextDTO>> GetAllGiftText()
        {
            return new OperationResult<IList<GiftTextDTO>>
            {
                Result = _giftTextRepository.FindAll().Select(g => new GiftTextDTO { GiftText_Id = g.GiftText_Id, Text = g.Text }).ToList()
            };
        }

        public OperationResult<int> CalculateStoreQuantity(int itemId, int editionId)
        {
            // Sums every stock row for the item and edition pair; for example, rows of 3 and 5
            // give 8.
            var rows = _storeQuantityRepository.Filter(q => q.Item.Item_Id == itemId && q.Edition.Edition_Id == editionId).ToList();
            // The item is loaded only when there are no stock rows. Its NoBook quantity is then
            // used, and the result is 0 when the item, its NoBook or the quantity is missing.
            var item = rows.Any() ? null : _itemRepository.FindBy(itemId);
            return new OperationResult<int> { Result = rows.Any() ? rows.Sum(q => q.Quantity) : item?.NoBook?.NoBookQuantity ?? 0 };
        }

        /// <summary>
        /// Checks the member's stored basket by the same rule that guest baskets use.
        /// </summary>
        public OperationResult<bool> CheckBasketStoreQuantity(int memberId, int address_Id)
        {
            return CheckBasketStoreQuantityWithoutLogin(GetBasketItemByMemberId(memberId));
        }

        public OperationResult<bool> CheckBasketStoreQuantityWithoutLogin(IList<BasketDTO> basket)
        {
            var result = new OperationResult<bool>();
            // Adds one error per line whose stock is below its quantity. Result repeats Success,
            // so an empty basket gives true.
            foreach (var b in basket.Where(b => CalculateStoreQuantity(b.Item_Id, b.Edition_Id).Result < b.Quantity))
                result.AddError(new Error { Description = "موجودی کالای «" + b.ItemName + "» کمتر از تعداد انتخاب شده است" });
            result.Result = result.Success;
            return result;
        }

        /// <summary>
        /// Looks up a voucher by its code against the member's basket. On success the tuple holds
        /// the basket lines whose item is shown on the site, then BuyAmount (0 when null) when
        /// BonType is 2 and 0 otherwise, then the voucher number's id.
        /// </summary>
        public OperationResult<Tuple<IList<BasketDTO>, decimal, int>> GetBonInfoByBonNumber(string bonNumber, int memberId)
        {
            var result = new OperationResult<Tuple<IList<BasketDTO>, decimal, int>>();
            var bn = _bonNumberRepository.Filter(b => b.Number == bonNumber).FirstOrDefault();
            if (bn == null)
                result.AddError(new Error { Description = "کد تخفیف وارد شده معتبر نیست" });
            else if (CheckBonIsFree(bn.BonNumber_Id, memberId) == null)
                result.AddError(new Error { Description = "این کد تخفیف قبلا استفاده شده است" });
            else
            {
                var basket = GetBasketItemByMemberIdForShop(memberId, bn.BonNumber_Id);
                // A voucher for special items needs at least one of its items in the basket, not
                // all of them.
                if (bn.Bon.forSpecialItems && !bn.Bon.Bon_Items.Any(i => basket.Any(b => b.Item_Id == i.Item.Item_Id)))
                    result.AddError(new Error { Description = "این کد تخفیف برای کالاهای سبد خرید شما نیست" });
                else
                    result.Result = Tuple.Create(basket, bn.Bon.BonType == 2 ? bn.Bon.BuyAmount ?? 0 : 0, bn.BonNumber_Id);
            }
            return result;
        }

        /// <summary>
        /// Handles the payment gateway's return for an order. Values are read from the query string
        /// of the request URI. A missing SaleOrderId converts to 0, and a non-numeric one makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public OperationResult MellatCallBack(int memberId, HttpRequestMessage request)
        {
            var result = new OperationResult();
            var form = HttpUtility.ParseQueryString(request.RequestUri.Query);
            var header = _ioHeaderRepository.FindBy(Convert.ToInt32(form["SaleOrderId"]));
            if (header == null || header.Member == null || header.Member.Member_Id != memberId)
            {
                result.AddError(new Error { Description = "سفارشی با این مشخصات وجود ندارد" });
                return result;
            }
            // An order that is already REGISTERED is returned as a success, unchanged. A repeated
            // return therefore neither verifies again nor overwrites the stored codes.
            if (header.LocalStatus == (byte)LocalStatus.REGISTERED)
                return result;
            header.IsGoBank = true;
            header.ResCode = form["ResCode"];
            // Verify is called only when ResCode is "0". Any other code, or a failed verification,
            // marks the order REJECTED.
            if (form["ResCode"] == "0" && MellatGateway.Verify(header.IOHeader_Id, Convert.ToInt64(form["SaleReferenceId"])))
            {
                header.RefCode = form["SaleReferenceId"];
                header.LocalStatus = (byte)LocalStatus.REGISTERED;
            }
            else
            {
                header.LocalStatus = (byte)LocalStatus.REJECTED;
                result.AddError(new Error { Description = "پرداخت شما توسط بانک تایید نشد" });
            }
            // Commit runs on both outcomes, so IsGoBank, ResCode and the new status are kept even
            // for a rejected payment.
            _unitOfWork.Commit();
            return result;
        }

        /// <summary>
        /// The lines are loaded into a list at once, so callers can use List.ForEach and filter the
        /// lines in memory.
        /// </summary>
        private List<Basket> MemberBasket(int memberId)
        {
            return _basketRepository.Filter(b => b.Member.Member_Id == memberId).ToList();
        }

        /// <summary>
        /// Price and weight of the edition, else of the non-book good; the discount of a running periodic discount,
        /// else the good's default discount, else its second subject's.
        /// </summary>
        private BasketDTO ToBasketDTO(Basket basket)
        {
            var item = basket.Item;
            var price = basket.Edition?.SalePrice ?? item.NoBook?.SalePrice ?? 0;
            // A running periodic discount comes first; a result of 0 means there is none, and the
            // cast to int drops any fraction.
            var discount = (int)_periodicDiscount_ItemsRepository.getDiscount(item, basket.Edition?.Edition_Id ?? 0);
            if (discount == 0)
                discount = item.NoBook != null ? (int)item.NoBook.DefaultDiscount : item.SecSubject?.Discount ?? 0;
            // The arithmetic is decimal, so a price of 999 at 15 percent gives 999 - 149.85 =
            // 849.15.
            var priceWithDiscount = price - price * discount / 100;
            // Discount, TotalPrice and TotalWeight cover the whole line (multiplied by Quantity),
            // while PriceWithDiscount is per unit. PriceWithDiscountT is a tenth of
            // PriceWithDiscount, so 849.15 gives 84.915.
            return new BasketDTO
            {
                Basket_Id = basket.Basket_Id,
                Member_Id = basket.Member?.Member_Id ?? 0,
                Item_Id = item.Item_Id,
                ItemName = item.Name,
                Edition_Id = basket.Edition?.Edition_Id ?? 0,
                Quantity = basket.Quantity,
                SalePrice = price,
                DiscountPercent = discount,
                Discount = (price - priceWithDiscount) * basket.Quantity,
                PriceWithDiscount = priceWithDiscount,
                PriceWithDiscountT = priceWithDiscount / 10,
                TotalPrice = price * basket.Quantity,
                TotalWeight = (basket.Edition?.Weight ?? item.NoBook?.Weight ?? 0) * basket.Quantity
            };
        }

        /// <summary>
        /// Sets the defaults every new order header shares: today's date from
        /// MemberFacade.PersianToday, the current time, type FOROOSH, status PENDING, NOTSENT and
        /// an empty list of lines.
        /// </summary>
        private static IOHeader NewIOHeader()
        {
            return new IOHeader
            {
                pDate = MemberFacade.PersianToday(),
                Time = DateTime.Now,
                Type_Id = (byte)IOHeader_Type.FOROOSH,
                LocalStatus = (byte)LocalStatus.PENDING,
                SendingStatus = (byte)SendingStatus.NOTSENT,
                IODetails = new List<IODetail>()
            };
        }

        /// <summary>
        /// The order of a signed-in member (his address and free voucher) or, with fastRegister, of a guest (the address
        /// in Desc; the guest checkout takes no voucher off); it needs a line, and every line in stock.
        /// </summary>
        private OperationResult<string> SaveIOHeader(IOHeaderDTO dto, bool fastRegister)
        {
            var header = NewIOHeader();
            // The amounts are stored as the caller sent them; nothing here recomputes them from
            // the lines.
            header.TotalPrice = dto.TotalPrice;
            header.Payment = dto.Payment;
            header.Discount = dto.Discount;
            header.OtherCost = dto.OtherCost;
            header.Desc = dto.Desc;
            header.GiftMessage = dto.GiftMessage;
            header.Editable = dto.Editable;
            // The FindBy results are assigned as they come back, null included.
            header.Bank = _bankRepository.FindBy(dto.Bank_Id);
            header.SendingType = _sendingTypeRepository.FindBy(dto.SendingType_Id);
            header.PaymentType = _paymentTypeRepository.FindBy(dto.PaymentType_Id);
            header.DeliverySchedule = _deliveryScheduleRepository.FindBy(dto.Deliveryscedule_Id);
            // A line gets an edition only when its Edition_Id is above 0, the same rule the basket
            // uses.
            header.IODetails = dto.IODetails.Select(d => new IODetail
            {
                Item = _itemRepository.FindBy(d.Item_Id),
                Edition = d.Edition_Id > 0 ? _editionRepository.FindByItemAndEdition(d.Item_Id, d.Edition_Id) : null,
                Quantity = d.Quantity,
                Price = d.Price,
                DiscountPercent = d.DiscountPercent,
                RowSum = d.RowSum
            }).ToList();
            if (!fastRegister)
            {
                header.Member = _memberRepository.FindBy(dto.Member_Id);
                // The address must be among the member's own addresses; any other id leaves
                // Address null.
                header.Address = _addressRepository.GetMemberAddress(dto.Member_Id).FirstOrDefault(a => a.Address_Id == dto.Address_Id);
            }
            // Guest orders use ValidateFastRegister and member orders use Validate. Those errors
            // start the list that the checks below add to.
            var result = new OperationResult<string> { Errors = (fastRegister ? header.ValidateFastRegister() : header.Validate()).Errors };
            // The assignment sits inside the condition, so BonNumber is set only for member orders
            // with a voucher id above 0. It ends up null when that voucher is already taken.
            if (!fastRegister && dto.BonNumber_Id > 0 && (header.BonNumber = CheckBonIsFree(dto.BonNumber_Id, dto.Member_Id)) == null)
                result.AddError(new Error { Description = "این کد تخفیف قبلا استفاده شده است" });
            if (!header.IODetails.Any())
                result.AddError(new Error { Description = "سبد خرید شما خالی است" });
            // Stock is checked against the caller's quantities, with one error per line that is
            // short.
            foreach (var d in dto.IODetails.Where(d => CalculateStoreQuantity(d.Item_Id, d.Edition_Id).Result < d.Quantity))
                result.AddError(new Error { Description = "موجودی کالای انتخاب شده کمتر از تعداد سفارش است" });
            // Any error returns before Add, so no part of the order is stored.
            if (!result.Success)
                return result;
            _ioHeaderRepository.Add(header);
            _unitOfWork.Commit();
            result.Result = header.IOHeader_Id.ToString();
            return result;
        }
    }
}
