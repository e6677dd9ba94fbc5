using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        public OperationResult<IList<CommentDTO>> GetCommentListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveComment(CommentDTO commentDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveCommentReply(CommentDTO commentDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CommentDTO>> GetCommentByItem(int item_Id, int currentPage, int recordCount)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<CommentDTO>> GetLastComment(int count)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> AddToFavoriteList(Favorite favorite)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<FavoriteDTO>> GetFavoriteListByMember(int memberId, ReadStatusEnums readStatus)
        {
            throw new NotImplementedException();
        }

        public OperationResult RemoveFavorite(FavoriteDTO favorite)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<Item_LikeDTO>> GetLikeListByMember(int memberId, bool status)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddToLikeList(Item_Like itemLike)
        {
            throw new NotImplementedException();
        }

        public void AddToLetMeKnowList(LetMeKnow letMeKnow, IList<int> letMeKnowTypes, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<LetMeKnowDTO>> GetLetMeKnowListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddMailToFriend(Item_MailToFriendDTO mailToFriendDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<IOHeaderDTO>> GetOrderListByMemberId(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult AddToEmailBank(EmailBank emailBank)
        {
            throw new NotImplementedException();
        }

        public OperationResult InsertOrderItem(OrderItemDTO orderItemDTO)
        {
            throw new NotImplementedException();
        }
    }
}
