/*
 * Exposes the store's catalogue, comment, favourite, like, quote, member-profile and basket
 * endpoints under api/Product, and delegates nearly all of the work to two facades. A typical
 * action takes an encrypted member token, turns it into an integer id with
 * Cryptography.DecryptAsymmetric and Convert.ToInt32, and passes that id to bookFacade or
 * memberFacade. In the list endpoints an empty token or the literal "0" stands for an anonymous
 * visitor with id 0. Several read-only actions keep facade results in MemoryCache.Default under
 * keys built from the method name and its arguments, with fixed absolute lifetimes of one, seven
 * or ten days. Member pictures live under the SourceImageDirectory app setting plus
 * "MemberImage/", and the upload, lookup and thumbnail paths all build file names there as the
 * member id plus an extension. The basket actions compare each item's Member_Id with the
 * authenticated user's name before calling the facade.
 */
using Mars.Facade;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.Model;
using Mars.WebAPI.Filter;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Caching;
using System.Web;
using System.Web.Http;
using System.Web.Http.Cors;

namespace Mars.WebAPI.Controllers
{

    /// <summary>
    /// Any origin may call every action with any header and verb, and each Route below is relative
    /// to the api/Product prefix.
    /// </summary>
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [RoutePrefix("api/Product")]
    public class ProductController : ApiController
    {
        /// <summary>
        /// Web API creates a controller per request, so both facades are resolved from the
        /// container once per request; the concrete BookFacade and MemberFacade types are requested
        /// and held through their interfaces.
        /// </summary>
        private readonly IBookFacade bookFacade = ObjectFactory.Container.GetInstance<BookFacade>();
        private readonly IMemberFacade memberFacade = ObjectFactory.Container.GetInstance<MemberFacade>();
        /// <summary>
        /// Physical path of an Uploads folder under the application root, joined with a backslash
        /// separator.
        /// </summary>
        private readonly string uploadFolder = HttpRuntime.AppDomainAppPath + @"\Uploads";

        /// <summary>
        /// The field initializers run before this empty body, so both facades already exist when
        /// any action runs.
        /// </summary>
        public ProductController()
        {

        }


        /// <summary>
        /// Saves the first posted file as getImageFolder() + uid + ".jpg" and replaces any earlier
        /// picture with the same name. The result is a status string, not an HTTP error code, so
        /// callers have to compare the returned text.
        /// </summary>
        [HttpPost]
        [Route("UploadFiles")]

        public string UploadFiles()
        {
            // Every failure, including a request with a file but no form field (where Form[0]
            // throws), ends in the catch below and comes back as a message string.
            try
            {
                if (HttpContext.Current.Request.Files.Count > 0)
                {
                    var file = HttpContext.Current.Request.Files[0];
                    // Whatever the first form field is called, its value becomes the file name
                    // stem without any parsing.
                    var uid = HttpContext.Current.Request.Form[0];

                    // Get the complete file path//

                    var mappedUrl = getImageFolder() + uid + ".jpg";
                    // GetFullPath collapses "." and ".." segments, so the check below compares
                    // real directories and not the raw text.
                    var imageFolderPath = Path.GetFullPath(HttpContext.Current.Server.MapPath(getImageFolder()));
                    var fileSavePath = Path.GetFullPath(HttpContext.Current.Server.MapPath(mappedUrl));

                    // The file's directory must be exactly the image folder. For example, uid "12"
                    // resolves to MemberImage\12.jpg and is accepted, while "../12" or "a/12"
                    // resolve to another directory and are refused. TrimEnd is needed because the
                    // mapped folder may end in a separator and GetDirectoryName never does. Case
                    // is ignored, as it is on Windows paths.
                    if (!string.Equals(Path.GetDirectoryName(fileSavePath), imageFolderPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                    {
                        return "Upload Failed";
                    }

                    // An empty upload is refused before anything is deleted, so the existing
                    // picture survives.
                    if (file.ContentLength > 0)
                    {
                        // The old file is removed first so that SaveAs writes a fresh copy under
                        // the same name.
                        if (System.IO.File.Exists(fileSavePath))
                        {
                            System.IO.File.Delete(fileSavePath);
                        }

                        file.SaveAs(fileSavePath);
                        return "Photos uploaded ok";

                    }
                    else
                    {
                        return "Upload Failed";
                    }
                }
                else
                {
                    return "Upload Failed";
                }
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message is returned, as the response string.
                return ex.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Pages through a category or section, with the item list and an int packed in a Tuple
        /// inside the OperationResult.
        /// </summary>
        [HttpGet]
        [Route("GetCategoryListResult")]
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCategoryListResult(int pageNumber, string categoryName, string sectionName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string memberId)
        {
            var operationResult = new OperationResult<Tuple<IList<ItemDTO>, int>>();
            // URL slugs use hyphens for spaces, so "science-fiction" becomes "science fiction". A
            // null category stays null, while a null section becomes "" so the comparison below
            // needs no null check.
            if (!string.IsNullOrEmpty(categoryName))
                categoryName = categoryName.Replace("-", " ");
            sectionName = (sectionName ?? "").Replace("-", " ");
            int total = 0;
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                // Anonymous callers skip decryption; any other token must decrypt to digits, or
                // Convert.ToInt32 throws a FormatException that is not caught here.
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            // This one fixed section name goes to the separate new-items query; every other name,
            // including "", uses the general category query with the same arguments.
            if (sectionName != "تازه ها")
            {
                operationResult = bookFacade.GetCategoryListResult(pageNumber, categoryName, sectionName, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, memberid, out total);
            }
            else
            {
                operationResult = bookFacade.GetCategoryList_NewItemsResult(pageNumber, categoryName, sectionName, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, memberid, out total);
            }
            return operationResult;
        }


        /// <summary>
        /// Unlike the category list, the subject ids, name and filter go to the facade unchanged,
        /// with no hyphen rewriting.
        /// </summary>
        [HttpGet]
        [Route("GetSubjectSearchResult")]
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetSubjectSearchResult(int pageNumber, int firstId, int secId, string secName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, string memberId)
        {
            var operationResult = new OperationResult<Tuple<IList<ItemDTO>, int>>();
            int total = 0;
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetSubjectSearchResult(pageNumber, firstId, secId, secName, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, searchFilter, memberid, out total);
            return operationResult;
        }

        /// <summary>
        /// Same argument shape as the gift search below; only the facade query differs.
        /// </summary>
        [HttpGet]
        [Route("GetItemSearchResult")]
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, string memberId)
        {
            var operationResult = new OperationResult<Tuple<IList<ItemDTO>, int>>();
            int total = 0;
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetItemSearchResult(pageNumber, searchKey, searchType, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, searchFilter, memberid, out total);
            return operationResult;
        }
        /// <summary>
        /// Mirrors GetItemSearchResult but queries gift items.
        /// </summary>
        [HttpGet]
        [Route("GetGiftItemSearchResult")]
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetGiftItemSearchResult(int pageNumber, int searchKey, int searchType, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string searchFilter, string memberId)
        {
            var operationResult = new OperationResult<Tuple<IList<ItemDTO>, int>>();
            int total = 0;
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetGiftItemSearchResult(pageNumber, searchKey, searchType, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, searchFilter, memberid, out total);
            return operationResult;
        }

        /// <summary>
        /// Returns up to recordCount items related to the given item and edition, with the member
        /// id used for per-member flags when the caller is logged in.
        /// </summary>
        [HttpGet]
        [Route("GetRelatedItem")]
        public OperationResult<IList<ItemDTO>> GetRelatedItem(int recordCount, int Item_Id, int Edition_Id, string memberId)
        {
            var operationResult = new OperationResult<IList<ItemDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetRelatedItem(recordCount, Item_Id, Edition_Id, memberid);
            return operationResult;
        }

        /// <summary>
        /// Here only the literal "0" counts as anonymous; a null or empty token goes straight to
        /// DecryptAsymmetric. The third facade argument is always 0.
        /// </summary>
        [HttpGet]
        [Route("GetBookDetails")]
        public OperationResult<BookViewModel> GetBookDetails(int itemId, string memberToken)
        {
            var operationResult = new OperationResult<BookViewModel>();
            int memberid = (memberToken != "0") ? Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken)) : 0;

            operationResult = bookFacade.GetBookDetailsById(itemId, memberid, 0);

            return operationResult;
        }

        /// <summary>
        /// Same token rule as GetBookDetails, but it loads the NoBookViewModel shape.
        /// </summary>
        [HttpGet]
        [Route("GetNoBookDetails")]
        public OperationResult<NoBookViewModel> GetNoBookDetails(int itemId, string memberToken)
        {
            var operationResult = new OperationResult<NoBookViewModel>();
            int memberid = (memberToken != "0") ? Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken)) : 0;

            operationResult = bookFacade.GetNoBookDetailsById(itemId, memberid);

            return operationResult;
        }


        /// <summary>
        /// An anonymous caller still reaches the facade, with member id 0.
        /// </summary>
        [HttpGet]
        [Route("GetCommentListByMember")]
        public OperationResult<IList<CommentDTO>> GetCommentListByMember(string memberId)
        {
            var operationResult = new OperationResult<IList<CommentDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            return bookFacade.GetCommentListByMember(memberid);
        }

        /// <summary>
        /// A comment without an encrypted member id is still saved, with Member_Id forced to 0, so
        /// any value the client put in Member_Id is overwritten either way.
        /// </summary>
        [HttpPost]
        [Route("SaveComment")]
        public OperationResult SaveComment(CommentDTO commentDTO)
        {
            var operationResult = new OperationResult();
            if (!string.IsNullOrEmpty(commentDTO.EncryptMember_Id))
            {
                commentDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(commentDTO.EncryptMember_Id));
            }
            else
            {
                commentDTO.Member_Id = 0;
            }
            operationResult = bookFacade.SaveComment(commentDTO);
            return operationResult;
        }

        /// <summary>
        /// Unlike SaveComment, a reply needs a logged-in member; without a token it returns error
        /// code 1000 and nothing is saved.
        /// </summary>
        [HttpPost]
        [Route("SaveCommentReply")]
        public OperationResult SaveCommentReply(CommentDTO commentDTO)
        {
            var operationResult = new OperationResult();
            if (!string.IsNullOrEmpty(commentDTO.EncryptMember_Id))
            {
                commentDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(commentDTO.EncryptMember_Id));
                operationResult = bookFacade.SaveCommentReply(commentDTO);
            }
            else
                operationResult.AddError(new Error() { Code = 1000, Description = "برای ثبت نظر ابتدا وارد سایت شوید" });
            return operationResult;
        }

        /// <summary>
        /// Accepts GET or POST with the paging values bound from the query string.
        /// </summary>
        [HttpGet, HttpPost]
        [Route("GetCommentByItem")]
        public OperationResult<IList<CommentDTO>> GetCommentByItem(int item_Id, int currentPage, int recordCount)
        {
            return bookFacade.GetCommentByItem(item_Id, currentPage, recordCount);
        }

        /// <summary>
        /// Returns the newest count comments, whatever the item.
        /// </summary>
        [HttpGet, HttpPost]
        [Route("GetLastComment")]
        public OperationResult<IList<CommentDTO>> GetLastComment(int count)
        {
            return bookFacade.GetLastComment(count);
        }

        /// <summary>
        /// The Favorite body goes to the facade exactly as bound; no token is decrypted here.
        /// </summary>
        [HttpPost]
        [Route("AddToFavoriteList")]
        public OperationResult<string> AddToFavoriteList(Favorite favorite)
        {
            return bookFacade.AddToFavoriteList(favorite);
        }

        /// <summary>
        /// A missing token gives an error result. readStatus is cast to ReadStatusEnums without a
        /// range check, so an undefined number passes through as that enum value.
        /// </summary>
        [HttpGet]
        [Route("GetFavoriteListByMember")]
        public OperationResult<IList<FavoriteDTO>> GetFavoriteListByMember(string memberId, int readStatus)
        {
            var operationResult = new OperationResult<IList<FavoriteDTO>>();
            if (string.IsNullOrEmpty(memberId))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return bookFacade.GetFavoriteListByMember(memberid, (ReadStatusEnums)readStatus);
        }

        /// <summary>
        /// Same token rule as the favourite list, returning the member's saved quotes.
        /// </summary>
        [HttpGet]
        [Route("GetQuoteListByMember")]
        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteListByMember(string memberId)
        {
            var operationResult = new OperationResult<IList<QuoteOfBookDTO>>();
            if (string.IsNullOrEmpty(memberId))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return bookFacade.GetQuoteOfBookListByMember(memberid);
        }

        /// <summary>
        /// The FavoriteDTO goes to the facade as received, with no member check in this method.
        /// </summary>
        [HttpPost]
        [Route("RemoveFavorite")]
        public OperationResult RemoveFavorite(FavoriteDTO favorite)
        {
            var operationResult = new OperationResult();

            operationResult = bookFacade.RemoveFavorite(favorite);
            return operationResult;
        }

        /// <summary>
        /// Both an empty token and "0" produce the login error instead of a query for member 0.
        /// </summary>
        [HttpGet]
        [Route("GetLikeListByMember")]
        public OperationResult<IList<Item_LikeDTO>> GetLikeListByMember(string memberToken, bool status)
        {
            var operationResult = new OperationResult<IList<Item_LikeDTO>>();
            if (!string.IsNullOrEmpty(memberToken) && memberToken != "0")
            {
                var memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken));
                operationResult = bookFacade.GetLikeListByMember(memberid, status);
            }
            else
            {
                operationResult.AddError(new Error() { Description = "برای ثبت نظر ابتدا وارد سایت شوید" });
            }
            return operationResult;
        }

        /// <summary>
        /// The encrypted member token arrives in itemLike.Member.Name, so itemLike.Member must be
        /// present; the decrypted id is written into Member.Member_Id before the facade call.
        /// </summary>
        [HttpPost]
        [Route("AddToLikeList")]
        public OperationResult AddToLikeList(Item_Like itemLike)
        {
            var memberToken = itemLike.Member.Name;
            var operationResult = new OperationResult();

            if (!string.IsNullOrEmpty(memberToken) && memberToken != "0")
            {
                itemLike.Member.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken));
                operationResult = bookFacade.AddToLikeList(itemLike);
            }
            else
            {
                operationResult.AddError(new Error() { Description = "لطفا در سایت لاگین کنید" });
            }
            return operationResult;
        }

        /// <summary>
        /// Returns nothing, so an anonymous request is ignored silently and the caller gets no
        /// error either way.
        /// </summary>
        [HttpPost]
        [Route("AddToLetMeKnowList")]
        public void AddToLetMeKnowList(LetMeKnowViewModel LetMeKnowViewModel)
        {
            int memberid = 0;
            if (!string.IsNullOrEmpty(LetMeKnowViewModel.MemberToken) && LetMeKnowViewModel.MemberToken != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(LetMeKnowViewModel.MemberToken));
                bookFacade.AddToLetMeKnowList(LetMeKnowViewModel.LetMeKnow, LetMeKnowViewModel.LetMeKnowTypes, memberid);
            }
        }

        /// <summary>
        /// Same token rule as the other per-member lists, returning the member's notification
        /// requests.
        /// </summary>
        [HttpGet]
        [Route("GetLetMeKnowListByMember")]
        public OperationResult<IList<LetMeKnowDTO>> GetLetMeKnowListByMember(string memberId)
        {
            var operationResult = new OperationResult<IList<LetMeKnowDTO>>();
            if (string.IsNullOrEmpty(memberId))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return bookFacade.GetLetMeKnowListByMember(memberid);
        }

        /// <summary>
        /// Records a share of the item on the social network whose type id is given, and returns
        /// nothing.
        /// </summary>
        [HttpGet]
        [Route("ShareSocialNetwork")]
        public void ShareSocialNetwork(int itemId, int socialTypeId)
        {
            bookFacade.ShareSocialNetwork(itemId, socialTypeId);
        }

        /// <summary>
        /// For an anonymous sender, Member_Id keeps whatever value the request body bound.
        /// </summary>
        [HttpPost]
        [Route("AddMailToFriend")]
        public OperationResult AddMailToFriend(Item_MailToFriendDTO mailToFriendDTO)
        {
            if (!string.IsNullOrEmpty(mailToFriendDTO.MemberToken) && mailToFriendDTO.MemberToken != "0")
            {
                mailToFriendDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(mailToFriendDTO.MemberToken));
            }
            return bookFacade.AddMailToFriend(mailToFriendDTO);
        }

        /// <summary>
        /// This variant reads the facade every time, without caching.
        /// </summary>
        [HttpGet]
        [Route("GetHomeSections")]
        public OperationResult<IList<SectionDTO>> GetHomeSections(int categoryId, string memberId)
        {
            var operationResult = new OperationResult<IList<SectionDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetHomeSections(categoryId, memberid);
            return operationResult;
        }

        /// <summary>
        /// Cached per section and member for ten days. For example, section "X" and member 42 give
        /// key "GetAllCategoryX_42", so each logged-in member has a separate entry.
        /// </summary>
        [HttpGet]
        [Route("GetHomeSectionsBySectionName")]
        public OperationResult<IList<SectionDTO>> GetHomeSectionsBySectionName(string memberId, string sectionName)
        {
            var operationResult = new OperationResult<IList<SectionDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            var menu = MemoryCache.Default.Get("GetAllCategory" + sectionName + "_" + memberid) as OperationResult<IList<SectionDTO>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetSectionDetailBySectionName(sectionName, memberid);
                // MemoryCache.Add keeps an existing entry and returns false, so when two requests
                // race, both return their own fresh result and the first stored one stays.
                MemoryCache.Default.Add("GetAllCategory" + sectionName + "_" + memberid, operationResult, DateTimeOffset.UtcNow.AddDays(10));
            }
            else
            {
                operationResult = menu;
            }
            return operationResult;
        }

        /// <summary>
        /// Key "GetNewItemByCat" + section + "_" + member id, with a one-day lifetime.
        /// </summary>
        [HttpGet]
        [Route("GetNewItemByCat")]
        public OperationResult<IList<ItemDTO>> GetNewItemByCat(string memberId, string sectionName)
        {
            var operationResult = new OperationResult<IList<ItemDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }

            var menu = MemoryCache.Default.Get("GetNewItemByCat" + sectionName + "_" + memberid) as OperationResult<IList<ItemDTO>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetNewItemByCat(sectionName, memberid);
                MemoryCache.Default.Add("GetNewItemByCat" + sectionName + "_" + memberid, operationResult, DateTimeOffset.UtcNow.AddDays(1));
            }
            else
            {
                operationResult = menu;
            }
            return operationResult;
        }

        /// <summary>
        /// Cached under the "GetCalenderItems" prefix, not the method name, with a one-day
        /// lifetime.
        /// </summary>
        [HttpGet]
        [Route("GetCalender")]
        public OperationResult<IList<ItemDTO>> GetCalender(string memberId, string sectionName)
        {
            var operationResult = new OperationResult<IList<ItemDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }

            var menu = MemoryCache.Default.Get("GetCalenderItems" + sectionName + "_" + memberid) as OperationResult<IList<ItemDTO>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetCalender(sectionName, memberid);
                MemoryCache.Default.Add("GetCalenderItems" + sectionName + "_" + memberid, operationResult, DateTimeOffset.UtcNow.AddDays(1));
            }
            else
            {
                operationResult = menu;
            }
            return operationResult;
        }

        /// <summary>
        /// Not cached; minDiscount goes to the facade as given.
        /// </summary>
        [HttpGet]
        [Route("GetDiscountItems")]
        public OperationResult<IList<ItemDTO>> GetDiscountItems(string memberId, int minDiscount)
        {
            var operationResult = new OperationResult<IList<ItemDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetDiscountItems(minDiscount, memberid);
            return operationResult;
        }

        /// <summary>
        /// Calls the same facade method as GetHomeSectionsBySectionName but under a different key
        /// prefix and a one-day lifetime, so the two endpoints can serve different snapshots of the
        /// same data.
        /// </summary>
        [HttpGet]
        [Route("GetSectionDetailsBySectionName")]
        public OperationResult<IList<SectionDTO>> GetSectionDetailsBySectionName(string memberId, string sectionName)
        {
            var operationResult = new OperationResult<IList<SectionDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            var menu = MemoryCache.Default.Get("GetSectionDetailsBySectionName" + sectionName + "_" + memberid) as OperationResult<IList<SectionDTO>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetSectionDetailBySectionName(sectionName, memberid);
                MemoryCache.Default.Add("GetSectionDetailsBySectionName" + sectionName + "_" + memberid, operationResult, DateTimeOffset.UtcNow.AddDays(1));
            }
            else
            {
                operationResult = menu;
            }
            return operationResult;

        }

        /// <summary>
        /// The int is cast to SectionType without validation.
        /// </summary>
        [HttpGet]
        [Route("GetSectionDetailBySectionType")]
        public OperationResult<IList<SectionDetailDTO>> GetSectionDetailBySectionType(int sectionType, string memberId)
        {
            var operationResult = new OperationResult<IList<SectionDetailDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetSectionDetailBySectionType((SectionType)sectionType, memberid);
            return operationResult;
        }

        /// <summary>
        /// Loads the sections of the named category for the member, without caching.
        /// </summary>
        [HttpGet]
        [Route("GetSectionsByCategory")]
        public OperationResult<IList<SectionDTO>> GetSectionsByCategory(string catName, string memberId)
        {
            var operationResult = new OperationResult<IList<SectionDTO>>();
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetCategorySections(catName, memberid);
            return operationResult;
        }

        /// <summary>
        /// Only Quote_Id is read from the body; the like is not tied to a member here.
        /// </summary>
        [HttpPost]
        [Route("LikeQuoteOfBook")]
        public OperationResult<int> LikeQuoteOfBook(QuoteOfBookDTO quoteOfBook)
        {
            return bookFacade.LikeQuoteOfBook(quoteOfBook.Quote_Id);
        }

        /// <summary>
        /// Cached per take value, so take 5 uses key "GetAllQuoteOfBook5" for one day; the facade
        /// receives only take.
        /// </summary>
        [HttpGet]
        [Route("GetAllQuoteOfBook")]
        public OperationResult<IList<QuoteOfBookDTO>> GetAllQuoteOfBook(int skip, int take)
        {
            var menu = MemoryCache.Default.Get("GetAllQuoteOfBook" + take) as OperationResult<IList<QuoteOfBookDTO>>;
            if (menu == null)
            {
                var quoteList = bookFacade.GetHomeQuoteOfBook(take);
                MemoryCache.Default.Add("GetAllQuoteOfBook" + take, quoteList, DateTimeOffset.UtcNow.AddDays(1));
                return quoteList;
            }
            else
            {
                return menu;
            }

        }

        /// <summary>
        /// Same rule as SaveCommentReply: without an encrypted member id it returns error code 1000
        /// and nothing is saved.
        /// </summary>
        [HttpPost]
        [Route("SaveQuoteOfBook")]
        public OperationResult SaveQuoteOfBook(QuoteOfBookDTO quoteOfBook)
        {
            var operationResult = new OperationResult();
            if (!string.IsNullOrEmpty(quoteOfBook.EncryptMember_Id))
            {
                quoteOfBook.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(quoteOfBook.EncryptMember_Id));
                operationResult = bookFacade.SaveQuoteOfBook(quoteOfBook);
            }
            else
                operationResult.AddError(new Error() { Code = 1000, Description = "برای ثبت نظر ابتدا وارد سایت شوید" });
            return operationResult;
        }

        /// <summary>
        /// Returns the quotes stored for one item, straight from the facade.
        /// </summary>
        [HttpGet]
        [Route("GetQuoteOfBook")]
        public OperationResult<IList<QuoteOfBookDTO>> GetQuoteOfBook(int item_Id)
        {
            var cookieHeaderValue = Request.Headers.GetCookies("id").FirstOrDefault();
            return bookFacade.GetQuoteOfBookList(item_Id);
        }

        /// <summary>
        /// An empty token returns an empty result with no error, not the "user not found" error
        /// used elsewhere.
        /// </summary>
        [HttpGet]
        [Route("GetMemberInfo")]
        public OperationResult<MemberDTO> GetMemberInfo(string memberToken)
        {
            var operationResult = new OperationResult<MemberDTO>();
            if (!string.IsNullOrEmpty(memberToken))
            {
                int memberId = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberToken));
                operationResult = memberFacade.GetMemberInfo(memberId);
            }
            return operationResult;
        }

        /// <summary>
        /// An empty id gives the "user not found" error; otherwise it loads the member record for
        /// completing registration.
        /// </summary>
        [HttpGet]
        [Route("GetMemberToCompleteRegistration")]
        public OperationResult<MemberDTO> GetMemberToCompleteRegistration(string memberId)
        {
            var operationResult = new OperationResult<MemberDTO>();
            if (string.IsNullOrEmpty(memberId))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return memberFacade.GetMemberToCompleteRegistration(memberid);
        }

        /// <summary>
        /// The decrypted text is used directly as the file stem, without parsing it as a number. If
        /// neither a .jpg nor a .png exists, the shared default All.png URL is returned; otherwise
        /// the .jpg URL is returned.
        /// </summary>
        [HttpGet]
        [Route("GetMemberImage")]
        public string GetMemberImage(string memberToken)
        {

            string memberId = string.Empty;
            if (!string.IsNullOrEmpty(memberToken))
                memberId = Cryptography.DecryptAsymmetric(memberToken);

            string path = string.Format("{0}{1}", getImageFolder(), memberId);
            if (!isExist(path, "jpg") && !isExist(path, "png"))
            {
                return getImageFolder() + "All.png";
            }
            return getImageFolder() + memberId + ".jpg";
        }

        /// <summary>
        /// Returns the decrypted token text, or "" when no token is given.
        /// </summary>
        [HttpGet]
        [Route("GetMemberId")]
        public string GetMemberId(string memberToken)
        {

            string memberId = string.Empty;
            if (!string.IsNullOrEmpty(memberToken))
                memberId = Cryptography.DecryptAsymmetric(memberToken);
            return memberId;
        }

        /// <summary>
        /// Virtual folder for member pictures. If the app setting is missing, C# concatenation
        /// treats null as "", and the result is just "MemberImage/".
        /// </summary>
        private string getImageFolder()
        {
            return ConfigurationManager.AppSettings["SourceImageDirectory"] + "MemberImage/";
        }

        /// <summary>
        /// Builds "fileUrl.imageType", maps it to a physical path through the hosting environment,
        /// and checks that the file exists.
        /// </summary>
        private bool isExist(string fileUrl, string imageType)
        {
            return File.Exists(System.Web.Hosting.HostingEnvironment.MapPath(string.Format("{0}.{1}", fileUrl, imageType)));
        }

        /// <summary>
        /// Takes a data-URI style string: the text after the first comma is Base64-decoded, so a
        /// value without a comma throws an IndexOutOfRangeException. The picture is saved as a
        /// 100x100 JPEG named after member_Id.
        /// </summary>
        [HttpGet]
        [Route("GetChangeMemberImage")]
        public void GetChangeMemberImage(int member_Id, string image)
        {
            byte[] imageData = null;
            string extensionFile = string.Empty;
            string filename = string.Empty;
            string fileUrl = string.Empty;
            string physicalPath = string.Empty;


            if (image != null)
            {
                imageData = Convert.FromBase64String(image.Split(',')[1]);
                extensionFile = image.Split('.').Last();
                filename = image.Split('/').Last();
                fileUrl = physicalPath + "/" + image;
            }

            // GetThumbnailImage returns a new Image, so the thumbnail stays usable after the
            // source image and stream are disposed.
            Image imgThumbnail;
            using (System.IO.Stream stream = new MemoryStream(imageData))
            using (Image downloadedImage = System.Drawing.Image.FromStream(stream))
            {
                // Width and height are both fixed at 100, so a non-square picture is stretched
                // rather than cropped.
                imgThumbnail = downloadedImage.GetThumbnailImage(100, 100, null, IntPtr.Zero);
            }

            byte[] imageDataSmall;
            // The thumbnail is disposed only after it has been encoded to JPEG bytes.
            using (imgThumbnail)
            using (var thumbnailStream = new System.IO.MemoryStream())
            {
                imgThumbnail.Save(thumbnailStream, ImageFormat.Jpeg);
                imageDataSmall = thumbnailStream.ToArray();
            }
            CreatePhysicalImage(imageDataSmall, MemberImageType.Small, member_Id);

        }

        /// <summary>
        /// Thin wrapper over Image.GetThumbnailImage with no abort callback and no callback data.
        /// </summary>
        public static Image GetThumbnailImage(Image photo, int width, int height)
        {
            return photo.GetThumbnailImage(width, height, null, IntPtr.Zero);
        }

        /// <summary>
        /// Writes the bytes to the same path pattern that getImageFolder and GetMemberImage use,
        /// SourceImageDirectory + "MemberImage/" + id + ".jpg".
        /// </summary>
        private void CreatePhysicalImage(byte[] imageData, MemberImageType imageType, long memberId)
        {
            string virtualFilePath = System.Configuration.ConfigurationManager.AppSettings["SourceImageDirectory"] + "MemberImage/" + memberId.ToString() + ".jpg";
            string saveFilePath = HttpContext.Current.Server.MapPath(virtualFilePath);
            // When no file exists yet and imageData is null, nothing is written.
            if (!System.IO.File.Exists(saveFilePath))
            {
                if (imageData != null)
                {
                    System.IO.File.WriteAllBytes(saveFilePath, imageData);
                }
            }
            else
            {
                // A failed delete is swallowed, because WriteAllBytes below replaces an existing
                // file anyway.
                try
                {
                    System.IO.File.Delete(saveFilePath);
                }
                catch { }
                System.IO.File.WriteAllBytes(saveFilePath, imageData);
            }
        }

        /// <summary>
        /// There is no empty-token check here, so a missing id reaches DecryptAsymmetric directly.
        /// </summary>
        [HttpGet]
        [Route("GetProfileInfo")]
        public OperationResult<MemberDTO> GetProfileInfo(string memberId)
        {
            int member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return memberFacade.GetProfileInfo(member_Id);
        }

        /// <summary>
        /// Returns a plain list rather than an OperationResult, with the same unchecked token
        /// decryption as GetProfileInfo.
        /// </summary>
        [HttpGet]
        [Route("getTransactionDetail")]
        public IList<OrderDetailDTO> getTransactionDetail(string memberId)
        {
            int member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            return memberFacade.GetTransactionDetail(member_Id);
        }

        /// <summary>
        /// A null body returns an empty result; otherwise the DTO is passed on to create an
        /// externally registered member.
        /// </summary>
        [HttpPost]
        [Route("RegisterUser")]
        public OperationResult RegisterUser(MemberDTO memberDTO)
        {
            OperationResult operationResult = new OperationResult();
            if (memberDTO != null)
                operationResult = memberFacade.CreateExternalNewMember(memberDTO);

            return operationResult;
        }

        /// <summary>
        /// Checks a captcha answer against an encrypted expected code. The &amp;&amp; means
        /// MemoryCache.Add runs only when the answer matches, so a wrong guess leaves the code
        /// usable, while the first correct call stores the key and returns true and any repeat
        /// within a day gets false.
        /// </summary>
        [HttpGet]
        [Route("CheckCorrectCaptchaCode")]
        public OperationResult<bool> CheckCorrectCaptchaCode(string captchaCode, string digitCode)
        {
            OperationResult<bool> operationResult = new OperationResult<bool>();
            try
            {
                // An undecryptable code throws here, and the catch turns that into an error with
                // an empty description.
                string decryptDigitCode = Cryptography.DecryptAsymmetric(digitCode);

                // a solved code passes once, as in api/General
                operationResult.Result = decryptDigitCode == captchaCode && MemoryCache.Default.Add("CheckCorrectCaptchaCode" + Convert.ToBase64String(Convert.FromBase64String(digitCode.Replace(" ", "+"))), captchaCode, DateTimeOffset.UtcNow.AddDays(1)) ? true : false;
            }
            catch (Exception ex)
            {
                // Any failure, including malformed Base64 in the key expression, ends with Result
                // left false and this error added.
                operationResult.AddError(new Error() { Description = "" });
                return operationResult;
            }
            return operationResult;
        }

        /// <summary>
        /// Passes the facade's item history through unchanged.
        /// </summary>
        [HttpGet]
        [Route("getItemByHistory")]
        public OperationResult<IList<Item>> getItemByHistory()
        {
            var operationResult = new OperationResult<IList<Item>>();
            operationResult = bookFacade.GetItemByHistory();
            return operationResult;
        }

        /// <summary>
        /// Returns the full city list as a plain list, with no OperationResult wrapper.
        /// </summary>
        [HttpGet]
        [Route("GetCityList")]
        public IList<CityDTO> GetCityList()
        {
            return memberFacade.GetCityList();
        }

        /// <summary>
        /// Returns the full province list, also unwrapped.
        /// </summary>
        [HttpGet]
        [Route("GetProvinceList")]
        public IList<ProvinceDTO> GetProvinceList()
        {
            return memberFacade.GetProvinceList();
        }

        /// <summary>
        /// Accepts GET or POST; the DTO is passed on as bound, with no token decryption here.
        /// </summary>
        [HttpGet, HttpPost]
        [Route("UpdateMemberInfo")]
        public OperationResult UpdateMemberInfo(MemberDTO memberDTO)
        {
            var operationResult = new OperationResult();
            if (memberDTO == null)
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            operationResult = memberFacade.UpdateMemberInfo(memberDTO);
            return operationResult;
        }

        /// <summary>
        /// Filters cities by the given province id in the facade.
        /// </summary>
        [HttpGet]
        [Route("GetCityListByProvinceId")]
        public IList<CityDTO> GetCityListByProvinceId(int province_Id)
        {
            return memberFacade.GetCityListByProvinceId(province_Id);
        }

        /// <summary>
        /// Returns the latest count news entries.
        /// </summary>
        [HttpGet]
        [Route("GetNews")]
        public OperationResult<IList<NewsDTO>> GetNews(int count)
        {
            return bookFacade.GetNews(count);
        }

        /// <summary>
        /// Loads one news entry by id.
        /// </summary>
        [HttpGet]
        [Route("GetNewsById")]
        public OperationResult<NewsDTO> GetNewsById(int newsId)
        {
            return bookFacade.GetNewsById(newsId);
        }

        /// <summary>
        /// Cached per advert type for ten days, under key "GetAdverByType_" + typeId.
        /// </summary>
        [HttpGet]
        [Route("GetAdverByType")]
        public OperationResult<IList<AdverDTO>> GetAdverByType(int typeId)
        {

            var menu = MemoryCache.Default.Get("GetAdverByType_" + typeId) as OperationResult<IList<AdverDTO>>;
            if (menu == null)
            {
                var adverList = bookFacade.GetAdverByType(typeId);
                MemoryCache.Default.Add("GetAdverByType_" + typeId, adverList, DateTimeOffset.UtcNow.AddDays(10));
                return adverList;
            }
            else
            {
                return menu;
            }

        }

        /// <summary>
        /// Cached per member for one day, so anonymous callers all share the "GetItemMedal_0"
        /// entry.
        /// </summary>
        [HttpGet]
        [Route("GetItemMedal")]
        public OperationResult<IList<ItemDTO>> GetItemMedal(string memberId)
        {
            var operationResult = new OperationResult<IList<ItemDTO>>();

            int memberid = 0;
            if (memberId != "0" && !string.IsNullOrEmpty(memberId))
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }

            var menu = MemoryCache.Default.Get("GetItemMedal_" + memberid) as OperationResult<IList<ItemDTO>>;
            if (menu == null)
            {
                var itemList = bookFacade.GetItemMedal(memberid);
                MemoryCache.Default.Add("GetItemMedal_" + memberid, itemList, DateTimeOffset.UtcNow.AddDays(1));
                return itemList;
            }
            else
            {
                return menu;
            }
        }

        /// <summary>
        /// Cached for seven days under the fixed key "GetAllCategory", holding whatever the first
        /// uncached call loaded.
        /// </summary>
        [HttpGet]
        [Route("GetAllCategory")]
        public OperationResult<IList<CategoryDTO>> GetAllCategory(int categoryId)
        {

            var operationResult = new OperationResult<IList<CategoryDTO>>();
            var menu = MemoryCache.Default.Get("GetAllCategory") as OperationResult<IList<CategoryDTO>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetFirstSubject(categoryId);
                MemoryCache.Default.Add("GetAllCategory", operationResult, DateTimeOffset.UtcNow.AddDays(7));
                return operationResult;
            }
            else
            {
                return menu;
            }

        }

        /// <summary>
        /// Passes through the facade's RSS-derived news list.
        /// </summary>
        [HttpGet]
        [Route("GetNewsFromRSS")]
        public OperationResult<IList<RSSDataViewModel>> GetNewsFromRSS()
        {
            return bookFacade.GetNewsFromRSS();
        }

        /// <summary>
        /// A PUT with no token does nothing; otherwise it updates the given statistic for the
        /// decrypted member.
        /// </summary>
        [HttpPut]
        [Route("UpdateStatictInfo")]
        public void UpdateStatictInfo(string memberId, long statisticId)
        {

            if (!string.IsNullOrEmpty(memberId))
            {
                int member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
                memberFacade.UpdateStatistic(member_Id, statisticId);
            }
        }


        /// <summary>
        /// The score is converted with Convert.ToInt32 before it is stored, and the facade's result
        /// carries a nullable double.
        /// </summary>
        [HttpPost]
        [Route("UpdateItemScore")]
        public OperationResult<double?> UpdateItemScore(Item item)
        {
            var operationResult = new OperationResult<double?>();
            operationResult = bookFacade.UpdateItemScore(item.Item_Id, Convert.ToInt32(item.ItemScore));
            return operationResult;
        }

        /// <summary>
        /// Returns site-wide statistics from the member facade.
        /// </summary>
        [HttpGet]
        [Route("GetStatistics")]
        public OperationResult<StatisticsViewModel> GetStatistics()
        {
            var operationResult = new OperationResult<StatisticsViewModel>();
            operationResult = memberFacade.GetStatistics();
            return operationResult;
        }

        /// <summary>
        /// The whole list is refused with code 103 if any item's Member_Id differs from the
        /// authenticated name. With user "42", items for 42 pass, but a single item for 7 rejects
        /// them all. Without an authenticated user, Name is null and every item mismatches, while
        /// an empty list passes the check and reaches the facade.
        /// </summary>
        [HttpPost]
        [Route("SaveToBasket")]
        public OperationResult SaveToBasket(List<BasketDTO> basketDTO)
        {
            var operationResult = new OperationResult();
            if (basketDTO == null)
            {
                operationResult.AddError(new Error() { Description = "آیتمی جهت درج در ثبت موجود نمی باشد" });
                return operationResult;
            }
            if (basketDTO.Any(b => b.Member_Id.ToString() != User?.Identity?.Name))
            {
                operationResult.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return operationResult;
            }
            operationResult = bookFacade.SaveToBasket(basketDTO);
            return operationResult;
        }

        /// <summary>
        /// Single-item form of SaveToBasket with the same ownership check and error code 103.
        /// </summary>
        [HttpPost]
        [Route("SaveItemToBasket")]
        public OperationResult SaveItemToBasket(BasketDTO basketDTO)
        {
            var operationResult = new OperationResult();
            if (basketDTO == null)
            {
                operationResult.AddError(new Error() { Description = "آیتمی جهت درج در ثبت موجود نمی باشد" });
                return operationResult;
            }
            if (basketDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                operationResult.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return operationResult;
            }
            operationResult = bookFacade.SaveToBasket(basketDTO);
            return operationResult;
        }

        /// <summary>
        /// Also refuses Member_Id 0 outright. There is no null check on the body before its fields
        /// are read.
        /// </summary>
        [HttpPost]
        [Route("updateSelectItem")]
        public OperationResult<IList<BasketDTO>> updateSelectItem(BasketDTO basketDTO)
        {
            var operationResult = new OperationResult<IList<BasketDTO>>();
            if (basketDTO.Member_Id == 0 || basketDTO.Member_Id.ToString() != User?.Identity?.Name)
            {
                operationResult.AddError(new Error() { Description = "كاربر گرامى، شما از سيستم خارج شده ايد. براى مشاهده سبد خريد خود دوباره وارد سيستم شويد", Code = 103 });
                return operationResult;
            }
            operationResult = bookFacade.UpdateBasket(basketDTO);

            return operationResult;
        }

        /// <summary>
        /// Returns the shipping options from the facade unchanged.
        /// </summary>
        [HttpGet]
        [Route("GetSendingType")]
        public OperationResult<IList<SendingCostViewModel>> GetSendingType()
        {

            return bookFacade.GetSendingType();

        }

        /// <summary>
        /// Lists all banks through the facade, without caching.
        /// </summary>
        [HttpGet]
        [Route("GetAllBank")]
        public OperationResult<IList<BankDTO>> GetAllBank()
        {
            var operationResult = new OperationResult<IList<BankDTO>>();
            operationResult = bookFacade.GetAllBank();
            return operationResult;
        }

        /// <summary>
        /// The basket row and the decrypted member id both go to the facade; the authenticated user
        /// is not consulted here.
        /// </summary>
        [HttpGet]
        [Route("RemoveItemFromBasket")]
        public OperationResult<IList<BasketDTO>> RemoveItemFromBasket(int basketId, string memberId)
        {
            var operationResult = new OperationResult<IList<BasketDTO>>();
            if (string.IsNullOrEmpty(memberId))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
            }
            else
            {
                int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
                operationResult = bookFacade.RemoveItemFromBasket(basketId, memberid);
            }
            return operationResult;
        }

        /// <summary>
        /// An empty or "0" token returns an empty result without an error.
        /// </summary>
        [HttpGet]
        [Route("GetOrderListByMemberId")]
        public OperationResult<IList<IOHeaderDTO>> GetOrderListByMemberId(string memberId)
        {
            var operationResult = new OperationResult<IList<IOHeaderDTO>>();
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                int memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
                operationResult = bookFacade.GetOrderListByMemberId(memberid);
            }
            return operationResult;
        }

        /// <summary>
        /// Returns a new, empty OperationResult.
        /// </summary>
        [HttpGet]
        [Route("SendSMSAfterLogin")]
        public OperationResult SendSMSAfterLogin(string memberId)
        {
            return new OperationResult();
        }

        /// <summary>
        /// Lists writers straight from the facade, without caching.
        /// </summary>
        [HttpGet]
        [Route("GetWriter")]
        public OperationResult<IList<WriterDTO>> GetWriter()
        {
            var operationResult = new OperationResult<IList<WriterDTO>>();
            operationResult = bookFacade.GetWriters();
            return operationResult;
        }
        /// <summary>
        /// Cached per category name for ten days; a null catName concatenates as "", giving the key
        /// "GetActiveBanner".
        /// </summary>
        [HttpGet]
        [Route("GetActiveBanner")]
        public OperationResult<IList<Banner>> GetActiveBanner(string catName)
        {
            var operationResult = new OperationResult<IList<Banner>>();

            var menu = MemoryCache.Default.Get("GetActiveBanner" + catName) as OperationResult<IList<Banner>>;
            if (menu == null)
            {
                operationResult = bookFacade.GetActiveBanner(catName);
                MemoryCache.Default.Add("GetActiveBanner" + catName, operationResult, DateTimeOffset.UtcNow.AddDays(10));
            }
            else
                operationResult = menu;

            return operationResult;
            
        }

        /// <summary>
        /// Returns the currently active campaigns, without caching.
        /// </summary>
        [HttpGet]
        [Route("GetActiveCampaign")]
        public OperationResult<IList<CampaignDTO>> GetActiveCampaign()
        {
            var operationResult = new OperationResult<IList<CampaignDTO>>();
            operationResult = bookFacade.GetActiveCampaign();
            return operationResult;
        }

        /// <summary>
        /// A null campaign name becomes "" before the paged campaign query, and the token follows
        /// the usual anonymous rule.
        /// </summary>
        [HttpGet]
        [Route("GetCampaignDetail")]
        public OperationResult<Tuple<IList<ItemDTO>, int>> GetCampaignDetail(int pageNumber, string campaignName, int recordCount, string sortType, bool sortOrder, bool withInventoryOnly, bool withMedalsOnly, string memberId)
        {
            var operationResult = new OperationResult<Tuple<IList<ItemDTO>, int>>();
            if (campaignName == null)
                campaignName = "";
            int total = 0;
            int memberid = 0;
            if (!string.IsNullOrEmpty(memberId) && memberId != "0")
            {
                memberid = Convert.ToInt32(Cryptography.DecryptAsymmetric(memberId));
            }
            operationResult = bookFacade.GetCampaignItem(pageNumber, campaignName, recordCount, sortType, sortOrder, withInventoryOnly, withMedalsOnly, memberid, out total);
            return operationResult;
        }

        /// <summary>
        /// Same null-to-empty rule for the campaign name, returning the campaign's description
        /// text.
        /// </summary>
        [HttpGet]
        [Route("GetCampaignDesc")]
        public OperationResult<string> GetCampaignDesc(string campaignName)
        {
            var operationResult = new OperationResult<string>();
            if (campaignName == null)
                campaignName = "";
            operationResult = bookFacade.GetCampaignDesc(campaignName);
            return operationResult;
        }

        /// <summary>
        /// A null body is refused with an error; otherwise the object is stored as given.
        /// </summary>
        [HttpPost]
        [Route("AddToEmailBank")]
        public OperationResult AddToEmailBank(Model.EmailBank emailBankObj)
        {
            var operationResult = new OperationResult();
            if (emailBankObj == null)
            {
                operationResult.AddError(new Error() { Description = "آیتمی جهت درج در ثبت موجود نمی باشد" });
                return operationResult;
            }
            operationResult = bookFacade.AddToEmailBank(emailBankObj);
            return operationResult;
        }

        /// <summary>
        /// Guarded by the AuthorizeApiController filter, then delegated entirely to the facade.
        /// </summary>
        [HttpGet]
        [Route("clearCache")]
        [AuthorizeApiController]
        public void clearCache()
        {
            bookFacade.clearCache();
        }


        /// <summary>
        /// The order item goes to the facade unchanged.
        /// </summary>
        [HttpPost]
        [Route("InsertOrderItem")]
        public OperationResult InsertOrderItem(OrderItemDTO orderItemDTO)
        {
            return bookFacade.InsertOrderItem(orderItemDTO);
        }

        /// <summary>
        /// The referral requires a member token, whose decrypted id overwrites Member_Id on the DTO
        /// before it is inserted.
        /// </summary>
        [HttpPost]
        [Route("InsertRefferal")]
        public OperationResult InsertRefferal(ReffererDTO refferalDTO)
        {
            OperationResult operationResult = new OperationResult();
            if (string.IsNullOrEmpty(refferalDTO.memberToken))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            refferalDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(refferalDTO.memberToken));
            return memberFacade.InsertRefferal(refferalDTO);
        }



        /// <summary>
        /// A GET that triggers the facade's picture-change routine and returns nothing.
        /// </summary>
        [HttpGet]
        [Route("changePic")]
        public void changePic()
        {
            bookFacade.ChangePic();
        }


        /// <summary>
        /// Same token rule as InsertRefferal, but updates an existing referral.
        /// </summary>
        [HttpPost]
        [Route("UpdateRefferal")]
        public OperationResult UpdateRefferal(ReffererDTO refferalDTO)
        {
            OperationResult operationResult = new OperationResult();
            if (string.IsNullOrEmpty(refferalDTO.memberToken))
            {
                operationResult.AddError(new Error() { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            refferalDTO.Member_Id = Convert.ToInt32(Cryptography.DecryptAsymmetric(refferalDTO.memberToken));
            return memberFacade.UpdateRefferal(refferalDTO);
        }
    }
}
