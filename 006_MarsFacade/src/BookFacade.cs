using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Infrastructure.Email;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade : IBookFacade
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ICommentRepository _commentRepository;
        private readonly IMemberRepository _memberRepository;
        private readonly IItemRepository _itemRepository;
        private readonly IFavoriteRepository _favoriteRepository;
        private readonly IReadStatusRepository _readStatusRepository;
        private readonly IItem_LikeRepository _item_LikeRepository;
        private readonly ILetMeKnowRepository _letMeKnowRepository;
        private readonly ILetMeKnowTypeRepository _letMeKnowTypeRepository;
        private readonly IItem_MailToFriendRepository _item_MailToFriendRepository;
        private readonly IIOHeaderRepository _ioHeaderRepository;
        private readonly IEmailBankRepository _emailBankRepository;
        private readonly IEmailBankTypeRepository _emailBankTypeRepository;
        private readonly IOrderItemHeaderRepository _orderItemHeaderRepository;
        private readonly IEmailService _emailService;

        public BookFacade(IUnitOfWork unitOfWork, ICommentRepository commentRepository, IMemberRepository memberRepository, IItemRepository itemRepository, IFavoriteRepository favoriteRepository, IReadStatusRepository readStatusRepository, IItem_LikeRepository item_LikeRepository, ILetMeKnowRepository letMeKnowRepository, ILetMeKnowTypeRepository letMeKnowTypeRepository, IItem_MailToFriendRepository item_MailToFriendRepository, IIOHeaderRepository ioHeaderRepository, IEmailBankRepository emailBankRepository, IEmailBankTypeRepository emailBankTypeRepository, IOrderItemHeaderRepository orderItemHeaderRepository, IEmailService emailService)
        {
            _unitOfWork = unitOfWork;
            _commentRepository = commentRepository;
            _memberRepository = memberRepository;
            _itemRepository = itemRepository;
            _favoriteRepository = favoriteRepository;
            _readStatusRepository = readStatusRepository;
            _item_LikeRepository = item_LikeRepository;
            _letMeKnowRepository = letMeKnowRepository;
            _letMeKnowTypeRepository = letMeKnowTypeRepository;
            _item_MailToFriendRepository = item_MailToFriendRepository;
            _ioHeaderRepository = ioHeaderRepository;
            _emailBankRepository = emailBankRepository;
            _emailBankTypeRepository = emailBankTypeRepository;
            _orderItemHeaderRepository = orderItemHeaderRepository;
            _emailService = emailService;
        }
    }
}
