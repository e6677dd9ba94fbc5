using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade : IBookFacade
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IItemRepository _itemRepository;
        private readonly ICategoryRepository _categoryRepository;
        private readonly ISectionRepository _sectionRepository;
        private readonly ISectionDetailRepository _sectionDetailRepository;
        private readonly INoBookRepository _noBookRepository;
        private readonly IFavoriteRepository _favoriteRepository;
        private readonly IItem_LikeRepository _item_LikeRepository;
        private readonly IItemMedalRepository _itemMedalRepository;
        private readonly ICampaignRepository _campaignRepository;

        public BookFacade(IUnitOfWork unitOfWork, IItemRepository itemRepository, ICategoryRepository categoryRepository, ISectionRepository sectionRepository,
            ISectionDetailRepository sectionDetailRepository, INoBookRepository noBookRepository, IFavoriteRepository favoriteRepository,
            IItem_LikeRepository item_LikeRepository, IItemMedalRepository itemMedalRepository, ICampaignRepository campaignRepository)
        {
            _unitOfWork = unitOfWork;
            _itemRepository = itemRepository;
            _categoryRepository = categoryRepository;
            _sectionRepository = sectionRepository;
            _sectionDetailRepository = sectionDetailRepository;
            _noBookRepository = noBookRepository;
            _favoriteRepository = favoriteRepository;
            _item_LikeRepository = item_LikeRepository;
            _itemMedalRepository = itemMedalRepository;
            _campaignRepository = campaignRepository;
        }
    }
}
