/*
 * Serves the content side of the store facade: share counters per item and social network, book
 * quotes and their likes, news, adverts, an external RSS feed, sending types, banks, writers,
 * banners, and clearing the in-memory cache. Read methods query a repository, map each entity to a
 * DTO and wrap the list in an OperationResult. Write methods first look up the entities behind the
 * given ids. They report problems as errors in the result instead of throwing, and they call
 * _unitOfWork.Commit() only once the operation may go ahead. Every method works through the
 * readonly dependencies set in the BookFacade constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.Caching;
using System.Web.Configuration;
using System.Xml.Linq;
using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Facade
{
    public partial class BookFacade
    {
        public void ShareSocialNetwork(int itemId, int socialTypeId)
        {
            // There is at most one counter row for each item and social type pair; FirstOrDefault
            // yields null when the pair has no row yet.
            var socialState = _item_SocialStateRepository.Filter(it => it.Item.Item_Id == itemId && it.SocialType.SocialType_Id == socialTypeId).FirstOrDefault();
            if (socialState == null)
            {
                socialState = new Item_SocialState { Item = _itemRepository.FindBy(itemId), SocialType = _socialTypeRepository.FindBy(socialTypeId) };
                // A new row is created only when both the item and the social type exist.
                // Otherwise the method returns without committing, and the void signature gives
                // the caller no sign that nothing was counted.
                if (socialState.Item == null || socialState.SocialType == null)
                    return;
                _item_SocialStateRepository.Add(socialState);
            }
            // This runs for an existing row and for a freshly added one, so the first share is
            // counted in the same commit that creates the row.
            socialState.ShareCounter++;
            _unitOfWork.Commit();
        }

        /// <summary>
        /// Returns the like count after the increment. For example, a quote with LikeCount 4
        /// returns 5. An unknown id returns an error and changes nothing.
        /// </summary>
        public OperationResult<int> LikeQuoteOfBook(int quote_Id)
        {
            var operationResult = new OperationResult<int>();
            var quote = _quoteOfBookRepository.FindBy(quote_Id);
            if (quote == null)
            {
                operationResult.AddError(new Error { Description = "جمله ای با این مشخصات وجود ندارد" });
                return operationResult;
            }
            quote.LikeCount++;
            _unitOfWork.Commit();
            operationResult.Result = quote.LikeCount;
            return operationResult;
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetHomeQuoteOfBook(int take)
        {
            // The choice and order of the quotes come from ActiveQuoteOfBook; this method only
            // maps them.
            return QuoteList(_quoteOfBookRepository.ActiveQuoteOfBook(take));
        }

        public OperationResult SaveQuoteOfBook(QuoteOfBookDTO quoteOfBook)
        {
            var operationResult = new OperationResult();
            // The entity is built before any checks, so that Validate can inspect its fields. Item
            // and Member are looked up by id and stay null when not found.
            var quote = new QuoteOfBook
            {
                Quote = quoteOfBook.Quote,
                Edition_Id = quoteOfBook.Edition_Id,
                Item = _itemRepository.FindBy(quoteOfBook.Item_Id),
                Member = _memberRepository.FindBy(quoteOfBook.Member_Id),
                CreateDate = DateTime.Now,
                CreatePersianDate = MemberFacade.PersianToday(),
                CreateTime = DateTime.Now.ToString("HH:mm")
            };
            // Every problem is collected instead of stopping at the first one, so the caller gets
            // the entity's own validation errors together with the missing-book and missing-member
            // errors.
            foreach (var error in quote.Validate().Errors)
                operationResult.AddError(error);
            if (quote.Item == null)
                operationResult.AddError(new Error { Description = "کتابی با این مشخصات وجود ندارد" });
            if (quote.Member == null)
                operationResult.AddError(new Error { Description = "کاربری با این مشخصات وجود ندارد" });
            // When the result is not successful, the method returns before Add, so a rejected
            // quote is never stored or committed.
            if (!operationResult.Success)
                return operationResult;
            _quoteOfBookRepository.Add(quote);
            _unitOfWork.Commit();
            return operationResult;
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookList(int item_Id)
        {
            // Only approved quotes (IsAllowToShow) are listed for a book, newest first. The member
            // list below has no such filter, so members also see their own quotes that are still
            // waiting for approval.
            return QuoteList(_quoteOfBookRepository.Filter(it => it.Item.Item_Id == item_Id && it.IsAllowToShow).OrderByDescending(it => it.CreateDate).ToList());
        }

        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBookListByMember(int memberId)
        {
            return QuoteList(_quoteOfBookRepository.Filter(it => it.Member.Member_Id == memberId).OrderByDescending(it => it.CreateDate).ToList());
        }

        /// <summary>
        /// This shared mapper reads it.Member and it.Item for every quote, so each quote passed in
        /// needs both set. An empty input gives an empty list, not an error.
        /// </summary>
        private static OperationResult<IList<QuoteOfBookDTO>> QuoteList(IList<QuoteOfBook> quotes)
        {
            return new OperationResult<IList<QuoteOfBookDTO>>
            {
                Result = quotes.Select(it => new QuoteOfBookDTO
                {
                    Quote_Id = it.Quote_Id,
                    Member_Id = it.Member.Member_Id,
                    Quote = it.Quote,
                    Item_Id = it.Item.Item_Id,
                    Edition_Id = it.Edition_Id,
                    ItemName = it.Item.Name,
                    MemberName = it.Member.Name,
                    LikeCount = it.LikeCount,
                    CreatePersianDate = it.CreatePersianDate,
                    CreateTime = it.CreateTime
                }).ToList()
            };
        }

        public OperationResult<IList<NewsDTO>> GetNews(int count)
        {
            // Enabled news is ordered by descending News_Id and cut to count. For example, with
            // enabled ids 10, 9, 8 and 7 and count 3, the result is 10, 9, 8. ToList runs the
            // query before ToNewsDTO is applied in memory.
            return new OperationResult<IList<NewsDTO>> { Result = _newsRepository.Filter(it => it.Enable).OrderByDescending(it => it.News_Id).Take(count).ToList().Select(ToNewsDTO).ToList() };
        }

        public OperationResult<NewsDTO> GetNewsById(int newsId)
        {
            var operationResult = new OperationResult<NewsDTO>();
            var news = _newsRepository.FindBy(newsId);
            // Disabled news gets the same error as a missing id, so callers cannot tell the two
            // cases apart.
            if (news == null || !news.Enable)
                operationResult.AddError(new Error { Description = "خبری با این مشخصات وجود ندارد" });
            else
                operationResult.Result = ToNewsDTO(news);
            return operationResult;
        }

        /// <summary>
        /// Both GetNews and GetNewsById use this one mapping, so a new NewsDTO field only needs
        /// adding here.
        /// </summary>
        private static NewsDTO ToNewsDTO(News news)
        {
            return new NewsDTO
            {
                News_Id = news.News_Id,
                Title = news.Title,
                NewsTitle = news.NewsTitle,
                Abstract = news.Abstract,
                pDate = news.pDate,
                pTime = news.pTime,
                SmallPicAddr = news.SmallPicAddr,
                LargePicAddr = news.LargePicAddr,
                SourceLink = news.SourceLink
            };
        }

        public OperationResult<IList<AdverDTO>> GetAdverByType(int typeId)
        {
            // Which adverts count as active for typeId is decided by GetActiveAdver; Priority is
            // only copied through.
            return new OperationResult<IList<AdverDTO>>
            {
                Result = _adverRepository.GetActiveAdver(typeId).Select(it => new AdverDTO { Adver_Id = it.Adver_Id, Title = it.Title, PicAddr = it.PicAddr, Link = it.Link, Priority = it.Priority }).ToList()
            };
        }

        public OperationResult<IList<RSSDataViewModel>> GetNewsFromRSS()
        {
            var operationResult = new OperationResult<IList<RSSDataViewModel>>();
            try
            {
                // The feed address comes from the NewsRSSAddress app setting. Descendants("item")
                // matches item elements at any depth. A missing link, title or description element
                // casts to null rather than failing.
                operationResult.Result = XDocument.Load(WebConfigurationManager.AppSettings["NewsRSSAddress"]).Descendants("item")
                    .Select(it => new RSSDataViewModel { Link = (string)it.Element("link"), Title = (string)it.Element("title"), Description = (string)it.Element("description") }).ToList();
            }
            catch (Exception)
            {
                // Any exception ends up here as one generic error with Result left null. That
                // includes a missing setting, a network failure or malformed XML, so the
                // underlying cause is not passed on.
                operationResult.AddError(new Error { Description = "دریافت اخبار امکان پذیر نیست" });
            }
            return operationResult;
        }

        public OperationResult<IList<SendingCostViewModel>> GetSendingType()
        {
            return new OperationResult<IList<SendingCostViewModel>>
            {
                Result = _sendingTypeRepository.Filter(it => it.IsActive == true).OrderBy(it => it.SendingType_Id).ToList()
                    .Select(it => new SendingCostViewModel { SendingType_Id = it.SendingType_Id, SendingTypeTitle = it.SendingTypeTitle, Description = it.Description, CostWithDiscount = it.Price ?? 0 }).ToList()
            };
        }

        public OperationResult<IList<BankDTO>> GetAllBank()
        {
            return new OperationResult<IList<BankDTO>> { Result = _bankRepository.GetBankList().Select(it => new BankDTO { Bank_Id = it.Bank_Id, Title = it.Title, LogoUrl = it.LogoUrl }).ToList() };
        }

        public OperationResult<IList<WriterDTO>> GetWriters()
        {
            return new OperationResult<IList<WriterDTO>>
            {
                Result = _writerRepository.GetWriterWithInfoByStoreProcedure(Static.DefRecordCount)
                    .Select(it => new WriterDTO { Writer_Id = it.Writer_Id, Name = it.Name, bio = it.bio, WriterImage = it.WriterImage, bookQuantity = it.bookQuantity }).ToList()
            };
        }

        public OperationResult<IList<Banner>> GetActiveBanner(string catName)
        {
            // plain copies without navigation properties, so the JSON does not follow Category and Section
            return new OperationResult<IList<Banner>> { Result = _bannerRepository.ActiveBanner(catName).Select(Fill<Banner>).ToList() };
        }

        public void clearCache()
        {
            // The keys are copied to a list first, so entries are removed after the cache
            // enumeration has finished. The method empties the whole process-wide
            // MemoryCache.Default, including entries other code may rely on.
            foreach (var key in MemoryCache.Default.Select(it => it.Key).ToList())
                MemoryCache.Default.Remove(key);
        }
    }
}
