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
        private readonly IBasketRepository _basketRepository;
        private readonly IMemberRepository _memberRepository;
        private readonly IItemRepository _itemRepository;
        private readonly IEditionRepository _editionRepository;
        private readonly IPeriodicDiscount_ItemsRepository _periodicDiscount_ItemsRepository;
        private readonly IStoreQuantityRepository _storeQuantityRepository;
        private readonly ISendingTypeRepository _sendingTypeRepository;
        private readonly IBonNumberRepository _bonNumberRepository;
        private readonly IGiftTextRepository _giftTextRepository;
        private readonly IIOHeaderRepository _ioHeaderRepository;
        private readonly IAddressRepository _addressRepository;
        private readonly IBankRepository _bankRepository;
        private readonly IPaymentTypeRepository _paymentTypeRepository;
        private readonly IDeliveryScheduleRepository _deliveryScheduleRepository;

        public BookFacade(IUnitOfWork unitOfWork, IBasketRepository basketRepository, IMemberRepository memberRepository,
            IItemRepository itemRepository, IEditionRepository editionRepository,
            IPeriodicDiscount_ItemsRepository periodicDiscount_ItemsRepository, IStoreQuantityRepository storeQuantityRepository,
            ISendingTypeRepository sendingTypeRepository, IBonNumberRepository bonNumberRepository,
            IGiftTextRepository giftTextRepository, IIOHeaderRepository ioHeaderRepository, IAddressRepository addressRepository,
            IBankRepository bankRepository, IPaymentTypeRepository paymentTypeRepository,
            IDeliveryScheduleRepository deliveryScheduleRepository)
        {
            _unitOfWork = unitOfWork;
            _basketRepository = basketRepository;
            _memberRepository = memberRepository;
            _itemRepository = itemRepository;
            _editionRepository = editionRepository;
            _periodicDiscount_ItemsRepository = periodicDiscount_ItemsRepository;
            _storeQuantityRepository = storeQuantityRepository;
            _sendingTypeRepository = sendingTypeRepository;
            _bonNumberRepository = bonNumberRepository;
            _giftTextRepository = giftTextRepository;
            _ioHeaderRepository = ioHeaderRepository;
            _addressRepository = addressRepository;
            _bankRepository = bankRepository;
            _paymentTypeRepository = paymentTypeRepository;
            _deliveryScheduleRepository = deliveryScheduleRepository;
        }
    }
}
