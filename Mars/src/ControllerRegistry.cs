/*
 * Maps each repository interface, the unit-of-work interface and the email service interface to
 * one concrete class in a StructureMap registry, so that a container built from it can supply
 * these types wherever they are requested. The registry holds no state of its own. All mappings
 * are made in its constructor, and they take effect only once a container loads the registry, as
 * the static factory in this program does on first use. Each interface gets exactly one
 * implementation here, so resolving it through the container always yields the class named beside
 * it.
 */
using Mars.Infrastructure;
using Mars.Infrastructure.Email;
using Mars.Model;
using Mars.Repository.EF;
using StructureMap;

namespace Mars
{
    /// <summary>
    /// Deriving from Registry lets a container pull in all these mappings by type, as
    /// AddRegistry&lt;ControllerRegistry&gt;() does, without naming each one at the call site.
    /// </summary>
    public class ControllerRegistry : Registry
    {
        /// <summary>
        /// Every mapping is declared here because the container reads them when it creates the
        /// registry through AddRegistry.
        /// </summary>
        public ControllerRegistry()
        {
            // The unit of work is mapped first, but the order has no effect here: each For<> names
            // a different interface, so no line overrides another. If the same interface were
            // mapped twice, StructureMap would use the later mapping as its default.
            For<IUnitOfWork>().Use<EFUnitOfWork>();
            For<IItemRepository>().Use<ItemRepository>();
            For<IMemberRepository>().Use<MemberRepository>();
            For<ICommentRepository>().Use<CommentRepository>();
            For<IEditionRepository>().Use<EditionRepository>();
            For<INoBookRepository>().Use<NoBookRepository>();
            For<IFeatureRepository>().Use<FeatureRepository>();
            For<IFavoriteRepository>().Use<FavoriteRepository>();
            For<IReadStatusRepository>().Use<ReadStatusRepository>();
            // Interface and class names must match exactly, underscores included, as with
            // IItem_LikeRepository and Item_LikeRepository. If a class is renamed without updating
            // its line, the build fails at compile time rather than when the type is resolved.
            For<IItem_LikeRepository>().Use<Item_LikeRepository>();
            For<ILetMeKnowRepository>().Use<LetMeKnowRepository>();
            For<ILetMeKnowTypeRepository>().Use<LetMeKnowTypeRepository>();
            For<IItem_SocialStateRepository>().Use<Item_SocialStateRepository>();
            For<ISocialTypeRepository>().Use<SocialTypeRepository>();
            For<IStoreQuantityRepository>().Use<StoreQuantityRepository>();
            For<IItem_MailToFriendRepository>().Use<Item_MailToFriendRepository>();
            For<IQuoteOfBookRepository>().Use<QuoteOfBookRepository>();
            For<ISectionRepository>().Use<SectionRepository>();
            For<ISectionDetailRepository>().Use<SectionDetailRepository>();
            For<ICityRepository>().Use<CityRepository>();
            For<IRegionRepository>().Use<RegionRepository>();
            For<IProvinceRepository>().Use<ProvinceRepository>();
            For<IAddressRepository>().Use<AddressRepository>();
            For<INewsRepository>().Use<NewsRepository>();
            For<IAdverRepository>().Use<AdverRepository>();
            For<IItemMedalRepository>().Use<ItemMedalRepository>();
            For<ICategoryRepository>().Use<CategoryRepository>();
            For<IFirstSubjectRepository>().Use<FirstSubjectRepository>();
            For<IBasketRepository>().Use<BasketRepository>();
            For<IItem_StationRepository>().Use<Item_StationRepository>();
            For<IBonNumberRepository>().Use<BonNumberRepository>();
            For<IGiftTextRepository>().Use<GiftTextRepository>();
            For<ISendingTypeRepository>().Use<SendingTypeRepository>();
            For<IStatisticRepository>().Use<StatisticRepository>();
            For<IBankRepository>().Use<BankRepository>();
            For<IIODetailRepository>().Use<IODetailRepository>();
            For<IIOHeaderRepository>().Use<IOHeaderRepository>();
            For<ISMSRepository>().Use<SMSRepository>();
            For<IWriterInfoRepository>().Use<WriterInfoRepository>();
            For<IWriterRepository>().Use<WriterRepository>();
            For<IBannerRepository>().Use<BannerRepository>();
            For<ICampaignRepository>().Use<CampaignRepository>();
            For<ICampaignDetailRepository>().Use<CampaignDetailRepository>();
            For<IEmailBankRepository>().Use<EmailBankRepository>();
            For<IEmailBankTypeRepository>().Use<EmailBankTypeRepository>();
            For<IOrderItemHeaderRepository>().Use<OrderItemHeaderRepository>();
            For<IBonRepository>().Use<BonRepository>();
            For<IRefferalRepository>().Use<RefferalRepository>();
            For<IItemTypeRepository>().Use<ItemTypeRepository>();
            For<IPeriodicDiscount_ItemsRepository>().Use<PeriodicDiscount_ItemsRepository>();
            For<IPeriodicDiscountRepository>().Use<PeriodicDiscountRepository>();
            For<IContentPageTypeRepository>().Use<ContentPageTypeRepository>();
            For<IContentPageRepository>().Use<ContentPageRepository>();
            For<IContactUsRepository>().Use<ContactUsRepository>();
            For<IContactTypeRepository>().Use<ContactTypeRepository>();
            For<ISecSubjectRepository>().Use<SecSubjectRepository>();
            For<IPrintingRepository>().Use<PrintingRepository>();
            For<IMakerRepository>().Use<MakerRepository>();
            For<IAlbumRepository>().Use<AlbumRepository>();
            For<IPaymentTypeRepository>().Use<PaymentTypeRepository>();
            For<IPropertyRepository>().Use<PropertyRepository>();
            For<IDeliveryScheduleRepository>().Use<DeliveryScheduleRepository>();
            For<IStoreRepository>().Use<StoreRepository>();
            For<IWorkStationRepository>().Use<WorkStationRepository>();
            For<ITranslatorRepository>().Use<TranslatorRepository>();
            For<IItem_DescRepository>().Use<Item_DescRepository>();
            For<ILanguageRepository>().Use<LanguageRepository>();
            For<ISMSTextRepository>().Use<SMSTextRepository>();
            // Apart from the unit of work, this is the only mapping that is not a repository. Any
            // class that asks the container for IEmailService receives an EmailService.
            For<IEmailService>().Use<EmailService>();
        }
    }
}
