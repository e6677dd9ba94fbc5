/*
 * Declares the dependencies of BookFacade, which implements IBookFacade across several partial
 * files that all share these readonly fields. The dependencies are a unit of work, one repository
 * for each stored entity, and an email service. The constructor only stores them, so the object
 * holds no other state between calls. Write methods in the other partial files add, change or
 * remove entities through these repositories and then call _unitOfWork.Commit() once per
 * operation. That makes the shared unit of work the point where a method's changes are handed over
 * together.
 */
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
        /// <summary>
        /// Every write method in the shared partial files ends with _unitOfWork.Commit() on this
        /// one object, including ShareSocialNetwork, SaveComment and AddToLikeList.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// ShareSocialNetwork looks up an item's counter row for a social type here and adds one
        /// when none exists.
        /// </summary>
        private readonly IItem_SocialStateRepository _item_SocialStateRepository;
        /// <summary>
        /// Used to resolve the social type id before a new counter row is created.
        /// </summary>
        private readonly ISocialTypeRepository _socialTypeRepository;
        private readonly IItemRepository _itemRepository;
        /// <summary>
        /// This is the most widely used lookup. Quotes, comments, favourites, likes, notify
        /// requests, mail-to-friend and item orders all turn member ids into Member entities
        /// through it.
        /// </summary>
        private readonly IMemberRepository _memberRepository;
        private readonly IQuoteOfBookRepository _quoteOfBookRepository;
        private readonly INewsRepository _newsRepository;
        private readonly IAdverRepository _adverRepository;
        private readonly IBannerRepository _bannerRepository;
        private readonly ISendingTypeRepository _sendingTypeRepository;
        private readonly IBankRepository _bankRepository;
        private readonly IWriterRepository _writerRepository;
        private readonly ICategoryRepository _categoryRepository;
        private readonly ISectionRepository _sectionRepository;
        private readonly ISectionDetailRepository _sectionDetailRepository;
        private readonly INoBookRepository _noBookRepository;
        /// <summary>
        /// AddToFavoriteList, GetFavoriteListByMember and RemoveFavorite read and write favourites
        /// only through this field.
        /// </summary>
        private readonly IFavoriteRepository _favoriteRepository;
        /// <summary>
        /// Stores likes and answers the duplicate check in AddToLikeList, which allows one opinion
        /// per member and item.
        /// </summary>
        private readonly IItem_LikeRepository _item_LikeRepository;
        private readonly IItemMedalRepository _itemMedalRepository;
        private readonly ICampaignRepository _campaignRepository;
        private readonly IBasketRepository _basketRepository;
        private readonly IEditionRepository _editionRepository;
        private readonly IPeriodicDiscount_ItemsRepository _periodicDiscount_ItemsRepository;
        private readonly IStoreQuantityRepository _storeQuantityRepository;
        private readonly IBonNumberRepository _bonNumberRepository;
        private readonly IGiftTextRepository _giftTextRepository;
        private readonly IIOHeaderRepository _ioHeaderRepository;
        private readonly IAddressRepository _addressRepository;
        private readonly IPaymentTypeRepository _paymentTypeRepository;
        private readonly IDeliveryScheduleRepository _deliveryScheduleRepository;
        /// <summary>
        /// It serves paged comments for an item, their replies, a member's comments and the latest
        /// comments, and it stores new comments and replies.
        /// </summary>
        private readonly ICommentRepository _commentRepository;
        /// <summary>
        /// Turns a favourite's read status id into a stored entity before it is saved.
        /// </summary>
        private readonly IReadStatusRepository _readStatusRepository;
        private readonly ILetMeKnowRepository _letMeKnowRepository;
        /// <summary>
        /// Resolves each requested type id in AddToLetMeKnowList. An unknown id resolves to null
        /// and is still stored.
        /// </summary>
        private readonly ILetMeKnowTypeRepository _letMeKnowTypeRepository;
        private readonly IItem_MailToFriendRepository _item_MailToFriendRepository;
        private readonly IEmailBankRepository _emailBankRepository;
        /// <summary>
        /// Resolves the email bank type by Type_Id before an email bank entry is added.
        /// </summary>
        private readonly IEmailBankTypeRepository _emailBankTypeRepository;
        /// <summary>
        /// InsertOrderItem adds a header here together with its one detail line.
        /// </summary>
        private readonly IOrderItemHeaderRepository _orderItemHeaderRepository;
        /// <summary>
        /// AddMailToFriend sends through this service and returns its OperationResult as its own,
        /// committing only on success.
        /// </summary>
        private readonly IEmailService _emailService;

        /// <summary>
        /// Each argument is stored in its field as given, with no checks, so a null argument shows
        /// up only when a method that uses that field runs. The arguments are matched by position,
        /// so code that builds the class directly must keep this exact order.
        /// </summary>
        public BookFacade(IUnitOfWork unitOfWork, IItem_SocialStateRepository item_SocialStateRepository, ISocialTypeRepository socialTypeRepository, IItemRepository itemRepository, IMemberRepository memberRepository, IQuoteOfBookRepository quoteOfBookRepository, INewsRepository newsRepository, IAdverRepository adverRepository, IBannerRepository bannerRepository, ISendingTypeRepository sendingTypeRepository, IBankRepository bankRepository, IWriterRepository writerRepository, ICategoryRepository categoryRepository, ISectionRepository sectionRepository, ISectionDetailRepository sectionDetailRepository, INoBookRepository noBookRepository, IFavoriteRepository favoriteRepository, IItem_LikeRepository item_LikeRepository, IItemMedalRepository itemMedalRepository, ICampaignRepository campaignRepository, IBasketRepository basketRepository, IEditionRepository editionRepository, IPeriodicDiscount_ItemsRepository periodicDiscount_ItemsRepository, IStoreQuantityRepository storeQuantityRepository, IBonNumberRepository bonNumberRepository, IGiftTextRepository giftTextRepository, IIOHeaderRepository ioHeaderRepository, IAddressRepository addressRepository, IPaymentTypeRepository paymentTypeRepository, IDeliveryScheduleRepository deliveryScheduleRepository, ICommentRepository commentRepository, IReadStatusRepository readStatusRepository, ILetMeKnowRepository letMeKnowRepository, ILetMeKnowTypeRepository letMeKnowTypeRepository, IItem_MailToFriendRepository item_MailToFriendRepository, IEmailBankRepository emailBankRepository, IEmailBankTypeRepository emailBankTypeRepository, IOrderItemHeaderRepository orderItemHeaderRepository, IEmailService emailService)
        {
            _unitOfWork = unitOfWork;
            _item_SocialStateRepository = item_SocialStateRepository;
            _socialTypeRepository = socialTypeRepository;
            _itemRepository = itemRepository;
            _memberRepository = memberRepository;
            _quoteOfBookRepository = quoteOfBookRepository;
            _newsRepository = newsRepository;
            _adverRepository = adverRepository;
            _bannerRepository = bannerRepository;
            _sendingTypeRepository = sendingTypeRepository;
            _bankRepository = bankRepository;
            _writerRepository = writerRepository;
            _categoryRepository = categoryRepository;
            _sectionRepository = sectionRepository;
            _sectionDetailRepository = sectionDetailRepository;
            _noBookRepository = noBookRepository;
            _favoriteRepository = favoriteRepository;
            _item_LikeRepository = item_LikeRepository;
            _itemMedalRepository = itemMedalRepository;
            _campaignRepository = campaignRepository;
            _basketRepository = basketRepository;
            _editionRepository = editionRepository;
            _periodicDiscount_ItemsRepository = periodicDiscount_ItemsRepository;
            _storeQuantityRepository = storeQuantityRepository;
            _bonNumberRepository = bonNumberRepository;
            _giftTextRepository = giftTextRepository;
            _ioHeaderRepository = ioHeaderRepository;
            _addressRepository = addressRepository;
            _paymentTypeRepository = paymentTypeRepository;
            _deliveryScheduleRepository = deliveryScheduleRepository;
            _commentRepository = commentRepository;
            _readStatusRepository = readStatusRepository;
            _letMeKnowRepository = letMeKnowRepository;
            _letMeKnowTypeRepository = letMeKnowTypeRepository;
            _item_MailToFriendRepository = item_MailToFriendRepository;
            _emailBankRepository = emailBankRepository;
            _emailBankTypeRepository = emailBankTypeRepository;
            _orderItemHeaderRepository = orderItemHeaderRepository;
            _emailService = emailService;
        }
    }
}
