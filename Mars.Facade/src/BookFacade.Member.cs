/*
 * Handles member-driven actions: comments and replies, favourites with a read status, likes and
 * dislikes, "let me know" requests, mailing a book to a friend, order history, the email bank and
 * requests for items the store does not hold. Write methods turn ids into entities through
 * repositories and add errors to an OperationResult when something is missing. They then add the
 * new entity and call _unitOfWork.Commit(). Read methods filter by member, sort newest first by id
 * and map entities to DTOs. Comment mapping goes through MapComment, which is shared by all
 * comment reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        public OperationResult<IList<CommentDTO>> GetCommentListByMember(int memberId)
        {
            // There is no IsAllowToShow filter here, so a member's list includes comments that are
            // still waiting for approval.
            var comments = _commentRepository.Filter(it => it.Member.Member_Id == memberId).OrderByDescending(it => it.Comment_Id).ToList();
            return new OperationResult<IList<CommentDTO>> { Result = comments.Select(MapComment).ToList() };
        }

        public OperationResult SaveComment(CommentDTO commentDTO)
        {
            // A top-level comment takes its item from the DTO's Item_Id and passes a null parent.
            return AddComment(commentDTO, _itemRepository.FindBy(commentDTO.Item_Id), null);
        }

        public OperationResult SaveCommentReply(CommentDTO commentDTO)
        {
            // A reply takes its item from the parent comment and ignores the DTO's Item_Id. An
            // unknown parent gives a null item, which AddComment then reports as a missing item.
            var parent = _commentRepository.FindBy(commentDTO.CommentParent_Id);
            return AddComment(commentDTO, parent == null ? null : parent.Item, parent);
        }

        /// <summary>
        /// New comments wait for the site's approval (IsAllowToShow).
        /// </summary>
        private OperationResult AddComment(CommentDTO commentDTO, Item item, Comment parent)
        {
            var operationResult = new OperationResult();
            // CreateDate holds the Persian date string. The member is looked up but not checked
            // here, and MapComment accepts a null Member.
            var comment = new Comment { CommentText = commentDTO.CommentText, CreateDate = MemberFacade.PersianToday(), Item = item, CommentParent = parent, Member = _memberRepository.FindBy(commentDTO.Member_Id) };
            // The result starts from the entity's validation errors, and the item check below adds
            // to them.
            operationResult.Errors = comment.Validate().Errors;
            if (item == null)
                operationResult.AddError(new Error { Description = "کالای مورد نظر یافت نشد" });
            if (!operationResult.Success)
                return operationResult;
            _commentRepository.Add(comment);
            _unitOfWork.Commit();
            return operationResult;
        }

        public OperationResult<IList<CommentDTO>> GetCommentByItem(int item_Id, int currentPage, int recordCount)
        {
            int total = 0;
            // The repository applies the paging from currentPage and recordCount and writes the
            // full comment count into total through the ref argument.
            var comments = _commentRepository.FindCommentByIds(item_Id, currentPage, recordCount, ref total).Select(MapComment).ToList();
            foreach (var comment in comments)
            {
                // Every DTO on the page carries the same TotalCount, so the caller can read it
                // from any element. An empty page therefore returns no total at all. Replies are
                // fetched with one query per comment, and only one level deep.
                comment.TotalCount = total;
                comment.Replies = _commentRepository.FindRepliesCommentByCommentId(comment.Comment_Id).Select(MapComment).ToList();
            }
            return new OperationResult<IList<CommentDTO>> { Result = comments };
        }

        public OperationResult<IList<CommentDTO>> GetLastComment(int count)
        {
            return new OperationResult<IList<CommentDTO>> { Result = _commentRepository.GetLastComment(count).Select(MapComment).ToList() };
        }

        private static CommentDTO MapComment(Comment comment)
        {
            // CommentParent_Id is 0 for a top-level comment. Item must be set, because Item_Id and
            // ItemName are read from it directly.
            return new CommentDTO { Comment_Id = comment.Comment_Id, CommentParent_Id = comment.CommentParent == null ? 0 : comment.CommentParent.Comment_Id, Item_Id = comment.Item.Item_Id, ItemName = comment.Item.Name, CommentText = comment.CommentText, CreateDate = comment.CreateDate, MemberName = comment.Member == null ? null : comment.Member.Name };
        }

        /// <summary>
        /// Adds the item to the member's favourites, or sets the read status of the one already there.
        /// </summary>
        public OperationResult<string> AddToFavoriteList(Favorite favorite)
        {
            var operationResult = new OperationResult<string>();
            // Both the member and the item must exist before anything else happens.
            if (_memberRepository.FindBy(favorite.Member_Id) == null || _itemRepository.FindBy(favorite.Item_Id) == null)
            {
                operationResult.AddError(new Error { Description = "کاربر یا کالای مورد نظر یافت نشد" });
                return operationResult;
            }
            // The read status is turned into a stored entity by its id. A null ReadStatus on the
            // input clears the status of an existing favourite.
            var readStatus = favorite.ReadStatus == null ? null : _readStatusRepository.FindBy(favorite.ReadStatus.ReadStatus_Id);
            // The match is on member and item only. An entry that already exists is found whatever
            // its Edition_Id, so a member has at most one favourite for each item through this
            // method.
            var stored = _favoriteRepository.Filter(it => it.Member_Id == favorite.Member_Id && it.Item_Id == favorite.Item_Id).FirstOrDefault();
            if (stored != null)
            {
                // For an existing favourite only the read status changes; its edition and creation
                // date are kept.
                stored.ReadStatus = readStatus;
                operationResult.Result = "وضعیت مطالعه ثبت شد";
            }
            else
            {
                _favoriteRepository.Add(new Favorite { Member_Id = favorite.Member_Id, Item_Id = favorite.Item_Id, Edition_Id = favorite.Edition_Id, ReadStatus = readStatus, CreateDate = MemberFacade.PersianToday(), CreateTime = DateTime.Now.ToString("HH:mm") });
                operationResult.Result = "به لیست علاقه مندی ها اضافه شد";
            }
            _unitOfWork.Commit();
            return operationResult;
        }

        public OperationResult<IList<FavoriteDTO>> GetFavoriteListByMember(int memberId, ReadStatusEnums readStatus)
        {
            // The enum is cast to its number, and 0 means no filter on read status. Any other
            // value keeps only favourites whose status id equals it.
            var status = (int)readStatus;
            var favorites = _favoriteRepository.Filter(it => it.Member_Id == memberId && (status == 0 || it.ReadStatus.ReadStatus_Id == status)).OrderByDescending(it => it.Favorite_Id).ToList();
            return new OperationResult<IList<FavoriteDTO>>
            {
                Result = favorites.Select(it => new FavoriteDTO { Favorite_Id = it.Favorite_Id, Member_Id = it.Member_Id, Item_Id = it.Item_Id, Edition_Id = it.Edition_Id, ItemName = it.Item.Name, ReadStatus_Id = it.ReadStatus == null ? (int?)null : it.ReadStatus.ReadStatus_Id, CreateDate = it.CreateDate }).ToList()
            };
        }

        public OperationResult RemoveFavorite(FavoriteDTO favorite)
        {
            var operationResult = new OperationResult();
            var stored = _favoriteRepository.FindBy(favorite.Favorite_Id);
            // The favourite must belong to the member named in the DTO. Removing another member's
            // favourite gets the same error as an unknown id.
            if (stored == null || stored.Member_Id != favorite.Member_Id)
            {
                operationResult.AddError(new Error { Description = "این کالا در لیست علاقه مندی ها نیست" });
                return operationResult;
            }
            _favoriteRepository.Remove(stored);
            _unitOfWork.Commit();
            return operationResult;
        }

        public OperationResult<IList<Item_LikeDTO>> GetLikeListByMember(int memberId, bool status)
        {
            // A status of true lists likes and false lists dislikes.
            var likes = _item_LikeRepository.Filter(it => it.Member.Member_Id == memberId && it.LikedOrNot == status).OrderByDescending(it => it.Like_Id).ToList();
            return new OperationResult<IList<Item_LikeDTO>>
            {
                Result = likes.Select(it => new Item_LikeDTO { Like_Id = it.Like_Id, Item_Id = it.Item_Id, Edition_Id = it.Edition_Id, ItemName = it.Item.Name, LikedOrNot = it.LikedOrNot }).ToList()
            };
        }

        /// <summary>
        /// One like or dislike per member and item; it counts on the item.
        /// </summary>
        public OperationResult AddToLikeList(Item_Like itemLike)
        {
            var operationResult = new OperationResult();
            // The caller's Member and Item are replaced with the loaded entities. itemLike.Member
            // must not be null on entry, because its id is read here.
            itemLike.Member = _memberRepository.FindBy(itemLike.Member.Member_Id);
            itemLike.Item = _itemRepository.FindBy(itemLike.Item_Id);
            if (itemLike.Member == null || itemLike.Item == null)
                operationResult.AddError(new Error { Description = "کاربر یا کالای مورد نظر یافت نشد" });
            else if (_item_LikeRepository.HasItem_LikeByItem(itemLike))
                operationResult.AddError(new Error { Description = "نظر شما درباره این کالا قبلا ثبت شده است" });
            if (!operationResult.Success)
                return operationResult;
            // The item's counters are nullable, and null counts as 0. For example, CountOfLike
            // null becomes 1 and 7 becomes 8. The caller's own object is the one added.
            if (itemLike.LikedOrNot)
                itemLike.Item.CountOfLike = (itemLike.Item.CountOfLike ?? 0) + 1;
            else
                itemLike.Item.CountOfDislike = (itemLike.Item.CountOfDislike ?? 0) + 1;
            _item_LikeRepository.Add(itemLike);
            _unitOfWork.Commit();
            return operationResult;
        }

        /// <summary>
        /// One request for each chosen type.
        /// </summary>
        public void AddToLetMeKnowList(LetMeKnow letMeKnow, IList<int> letMeKnowTypes, int memberId)
        {
            // When the member or the item is missing, the method returns without adding or
            // committing anything, and the caller gets no signal.
            var member = _memberRepository.FindBy(memberId);
            var item = _itemRepository.FindBy(letMeKnow.Item.Item_Id);
            if (member == null || item == null)
                return;
            // One request row is added for each type id. An unknown type id still adds a row, with
            // LetMeKnowType null. An empty list adds nothing, but Commit still runs. IsWating is
            // set to true for every new row.
            foreach (var type in letMeKnowTypes)
                _letMeKnowRepository.Add(new LetMeKnow { Edition_Id = letMeKnow.Edition_Id, Item = item, Member = member, LetMeKnowType = _letMeKnowTypeRepository.FindBy(type), RegisterDate = MemberFacade.PersianToday(), RegisterTime = DateTime.Now, IsWating = true });
            _unitOfWork.Commit();
        }

        public OperationResult<IList<LetMeKnowDTO>> GetLetMeKnowListByMember(int memberId)
        {
            // LetMeKnowTypeTitle is null for rows saved with an unknown type, as can happen in
            // AddToLetMeKnowList.
            var letMeKnows = _letMeKnowRepository.Filter(it => it.Member.Member_Id == memberId).OrderByDescending(it => it.LetMeKnow_Id).ToList();
            return new OperationResult<IList<LetMeKnowDTO>>
            {
                Result = letMeKnows.Select(it => new LetMeKnowDTO { LetMeKnow_Id = it.LetMeKnow_Id, Item_Id = it.Item.Item_Id, Edition_Id = it.Edition_Id, ItemName = it.Item.Name, LetMeKnowTypeTitle = it.LetMeKnowType == null ? null : it.LetMeKnowType.LetMeKnowTypeTitle, RegisterDate = it.RegisterDate, Reported = it.Reported }).ToList()
            };
        }

        public OperationResult AddMailToFriend(Item_MailToFriendDTO mailToFriendDTO)
        {
            var operationResult = new OperationResult();
            var item = _itemRepository.FindBy(mailToFriendDTO.Item_Id);
            if (item == null)
            {
                operationResult.AddError(new Error { Description = "کالای مورد نظر یافت نشد" });
                return operationResult;
            }
            // The row is added before the email is sent, and the member is looked up without a
            // check.
            _item_MailToFriendRepository.Add(new Item_MailToFriend { FriendName = mailToFriendDTO.FriendName, FriendEmail = mailToFriendDTO.FriendEmail, Item = item, Member = _memberRepository.FindBy(mailToFriendDTO.Member_Id) });
            // The email service's result replaces the local one, so its errors go straight back to
            // the caller. Commit runs only when the send succeeded.
            operationResult = _emailService.SendMessage(mailToFriendDTO.FriendEmail, "معرفی کتاب", string.Format("{0} عزیز، کتاب «{1}» به شما معرفی شده است.", mailToFriendDTO.FriendName, item.Name));
            if (operationResult.Success)
                _unitOfWork.Commit();
            return operationResult;
        }

        public OperationResult<IList<IOHeaderDTO>> GetOrderListByMemberId(int memberId)
        {
            // Missing related entities map to id 0, missing amounts to 0 and a missing Editable to
            // false. Every detail line needs its Item set, because Item_Id is read from it
            // directly.
            var ioHeaders = _ioHeaderRepository.Filter(it => it.Member.Member_Id == memberId).OrderByDescending(it => it.IOHeader_Id).ToList();
            return new OperationResult<IList<IOHeaderDTO>>
            {
                Result = ioHeaders.Select(it => new IOHeaderDTO
                {
                    Member_Id = it.Member.Member_Id, Address_Id = it.Address == null ? 0 : it.Address.Address_Id, Bank_Id = it.Bank == null ? 0 : it.Bank.Bank_Id, BonNumber_Id = it.BonNumber == null ? 0 : it.BonNumber.BonNumber_Id,
                    SendingType_Id = it.SendingType == null ? 0 : it.SendingType.SendingType_Id, PaymentType_Id = it.PaymentType == null ? 0 : it.PaymentType.PaymentType_Id, Deliveryscedule_Id = it.DeliverySchedule == null ? 0 : it.DeliverySchedule.Schedule_Id,
                    TotalPrice = it.TotalPrice ?? 0, Payment = it.Payment ?? 0, Discount = it.Discount ?? 0, OtherCost = it.OtherCost, Desc = it.Desc, GiftMessage = it.GiftMessage, Editable = it.Editable ?? false,
                    IODetails = it.IODetails.Select(d => new IODetailDTO { Item_Id = d.Item.Item_Id, Edition_Id = d.Edition == null ? 0 : d.Edition.Edition_Id, Quantity = d.Quantity ?? 0, Price = d.Price ?? 0, DiscountPercent = d.DiscountPercent ?? 0, RowSum = d.RowSum ?? 0 }).ToList()
                }).ToList()
            };
        }

        public OperationResult AddToEmailBank(EmailBank emailBank)
        {
            var operationResult = new OperationResult();
            // An email that is already in the bank is rejected before anything is stored.
            if (_emailBankRepository.FindByEmail(emailBank.Email) != null)
            {
                operationResult.AddError(new Error { Description = "این ایمیل قبلا ثبت شده است" });
                return operationResult;
            }
            // The type is replaced with the stored entity found by its Type_Id, or left null. The
            // caller's own object is then added.
            emailBank.EmailBankType = emailBank.EmailBankType == null ? null : _emailBankTypeRepository.FindBy(emailBank.EmailBankType.Type_Id);
            _emailBankRepository.Add(emailBank);
            _unitOfWork.Commit();
            return operationResult;
        }

        /// <summary>
        /// A request for an item the store does not hold: one header with the requester's details and one line.
        /// </summary>
        public OperationResult InsertOrderItem(OrderItemDTO orderItemDTO)
        {
            // The time is taken once, so the header and its single detail line share RequestTime
            // and CreateTime.
            var now = DateTime.Now.ToString("HH:mm");
            _orderItemHeaderRepository.Add(new OrderItem_Header
            {
                MemberName = orderItemDTO.MemberName, MemberFamily = orderItemDTO.MemberFamily, MemberTell = orderItemDTO.MemberTell, MemberMobile = orderItemDTO.MemberMobile, MemberPostalCode = orderItemDTO.MemberPostalCode,
                memberAddres = orderItemDTO.MemberAddress, MemberDesc = orderItemDTO.MemberDesc, RequestDate = MemberFacade.PersianToday(), RequestTime = now, Member = _memberRepository.FindBy(MemberFacade.MemberIdOf(orderItemDTO.MemberToken)),
                OrderItem_Detail = new List<OrderItem_Detail> { new OrderItem_Detail { ItemName = orderItemDTO.ItemName, ItemWriter = orderItemDTO.ItemWriter, ItemTranslator = orderItemDTO.ItemTranslator, ItemMaker = orderItemDTO.ItemMaker, ItemDesc = orderItemDTO.ItemDesc, RequestCount = orderItemDTO.RequestCount, CreateDate = MemberFacade.PersianToday(), CreateTime = now } }
            });
            _unitOfWork.Commit();
            // Nothing is validated here, so the result is always empty and without errors once
            // Commit returns.
            return new OperationResult();
        }
    }
}
