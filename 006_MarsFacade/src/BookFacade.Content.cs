using System;
using System.Collections.Generic;
using System.Net.Http;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        public void ShareSocialNetwork(int itemId, int socialTypeId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<int> LikeQuoteOfBook(int quote_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetHomeQuoteOfBook(int take)
        {
            throw new NotImplementedException();
        }

        public OperationResult SaveQuoteOfBook(QuoteOfBookDTO quoteOfBook)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookList(int item_Id)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookListByMember(int memberId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<NewsDTO>> GetNews(int count)
        {
            throw new NotImplementedException();
        }

        public OperationResult<NewsDTO> GetNewsById(int newsId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<AdverDTO>> GetAdverByType(int typeId)
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<RSSDataViewModel>> GetNewsFromRSS()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<SendingCostViewModel>> GetSendingType()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<BankDTO>> GetAllBank()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<WriterDTO>> GetWriters()
        {
            throw new NotImplementedException();
        }

        public OperationResult<IList<Banner>> GetActiveBanner(string catName)
        {
            throw new NotImplementedException();
        }

        public void clearCache()
        {
            throw new NotImplementedException();
        }
    }
}
