using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        public OperationResult SaveToBasket(List<BasketDTO> basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveToBasket(BasketDTO basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BasketDTO>> UpdateBasket(BasketDTO basketDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BasketDTO>> RemoveItemFromBasket(int basket_Id, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult DeleteBasketItems(int memberId)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByMemberId(int memberId)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByMemberIdForShop(int memberId, int bonNumber_Id)
        {
            throw new NotImplementedException();
        }

        public IList<BasketDTO> GetBasketItemByCookie(List<BasketDTO> basketCookie)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SendingCostViewModel>> CalculateWeightPriceOfSendingTypes(int distanceType_Id, int totalWeight, decimal totalPrice, int address_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> SaveItemToIOs(IOHeaderDTO ioHeaderDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult<string> SaveItemToIOsFastRegister(IOHeaderDTO ioHeaderDTO)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveItemToIOs(EmergencyPayDto model)
        {
            throw new NotImplementedException();
        }

        public BonNumber CheckBonIsFree(int bonNumber_Id, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<GiftTextDTO>> GetAllGiftText()
        {
            throw new NotImplementedException();
        }

        public OperationResult<int> CalculateStoreQuantity(int itemId, int editionId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<bool> CheckBasketStoreQuantity(int memberId, int address_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<bool> CheckBasketStoreQuantityWithoutLogin(IList<BasketDTO> basket)
        {
            throw new NotImplementedException();
        }

        public OperationResult<Tuple<IList<BasketDTO>, decimal, int>> GetBonInfoByBonNumber(string bonNumber, int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult MellatCallBack(int memberId, HttpRequestMessage request)
        {
            throw new NotImplementedException();
        }
    }
}
