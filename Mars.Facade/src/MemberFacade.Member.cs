/*
 * Holds the member-side operations of MemberFacade: profile reads and updates, registration,
 * order, city and province lists, linking visits to members, site statistics, referral codes and
 * mailing the contact form. Reads go straight to the repositories and map entities to DTOs; writes
 * change tracked entities or add new ones and then call _unitOfWork.Commit, and a failed check
 * returns before that call. Member tokens become ids through MemberIdOf, and new dates come from
 * PersianToday.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mars.Infrastructure;
using Mars.Infrastructure.Cryptography;
using Mars.Model;

namespace Mars.Facade
{
    public partial class MemberFacade
    {
        /// <summary>
        /// Today as the tables keep dates: a Persian "yyyy/MM/dd".
        /// </summary>
        internal static string PersianToday()
        {
            // Formatting with the invariant culture keeps the input Gregorian whatever the thread
            // culture, so the converter always gets a Gregorian yyyy/MM/dd string.
            return Infrastructure.Helper.PersianCalendar.ConvertToPersianDate(DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The member id a member token holds; 0 for none or a bad one.
        /// </summary>
        internal static int MemberIdOf(string memberToken)
        {
            int memberId;
            // TryParse leaves memberId at 0 when the decrypted text is not an int, so callers then
            // look up id 0.
            int.TryParse(Cryptography.DecryptAsymmetric(memberToken), out memberId);
            return memberId;
        }

        /// <summary>
        /// The site's contact mailbox gets the form.
        /// </summary>
        public OperationResult EmailContactForm(ContactFormDTO contactForm)
        {
            // A null recipient leaves the mailbox choice to the email service; the body lists
            // name, then e-mail, a blank line and the message, and a send failure comes back in
            // the service's OperationResult.
            return _emailService.SendMessage(null, "فرم تماس: " + contactForm.Subject, string.Format("نام: {0}\nایمیل: {1}\n\n{2}", contactForm.Name, contactForm.Email, contactForm.Message));
        }

        public OperationResult<MemberDTO> GetMemberInfo(int memberId)
        {
            return MemberResult(memberId);
        }

        public OperationResult<MemberDTO> GetMemberToCompleteRegistration(int memberId)
        {
            return MemberResult(memberId);
        }

        public OperationResult<MemberDTO> GetProfileInfo(int memberId)
        {
            return MemberResult(memberId);
        }

        /// <summary>
        /// Shared by the three profile reads above; the DTO never carries MemberToken or Password,
        /// and an unknown id yields an error with Result left unset.
        /// </summary>
        private OperationResult<MemberDTO> MemberResult(int memberId)
        {
            var operationResult = new OperationResult<MemberDTO>();
            var member = _memberRepository.FindBy(memberId);
            if (member == null)
                operationResult.AddError(new Error { Description = "کاربری با این مشخصات وجود ندارد" });
            else
                operationResult.Result = new MemberDTO { Name = member.Name, Family = member.Family, Email = member.Email, UserName = member.UserName, Mobile = member.Mobile, Tell = member.Tell, BirthDate = member.BirthDate, RegisterDate = member.RegisterDate };
            return operationResult;
        }

        /// <summary>
        /// Registers a member under the member's rules; the e-mail and the user name must be new, and only the password's
        /// hash is kept.
        /// </summary>
        public OperationResult CreateExternalNewMember(MemberDTO memberDTO)
        {
            var operationResult = new OperationResult();
            // The plain password stays on the entity through Validate so the rules see what the
            // user typed; it is replaced by its hash only after every check passes.
            var member = new Member { Name = memberDTO.Name, Family = memberDTO.Family, Email = memberDTO.Email, UserName = memberDTO.UserName, Password = memberDTO.Password, Mobile = memberDTO.Mobile, Tell = memberDTO.Tell, BirthDate = memberDTO.BirthDate, RegisterDate = PersianToday() };
            // Errors is assigned before the duplicate checks add to it; assigning it after them
            // would drop those errors.
            operationResult.Errors = member.Validate().Errors;
            if (_memberRepository.FindByEmail(member.Email) != null)
                operationResult.AddError(new Error { Description = "این ایمیل قبلا ثبت شده است" });
            if (_memberRepository.FindByUserName(member.UserName) != null)
                operationResult.AddError(new Error { Description = "این نام کاربری قبلا ثبت شده است" });
            // Validation errors and both duplicate errors are all gathered before this one return,
            // so the caller sees every problem at once.
            if (!operationResult.Success)
                return operationResult;
            member.Password = Cryptography.GetHash(member.Password);
            _memberRepository.Add(member);
            _unitOfWork.Commit();
            return operationResult;
        }

        /// <summary>
        /// The member of the DTO's token; e-mail, user name and password stay as they are.
        /// </summary>
        public OperationResult UpdateMemberInfo(MemberDTO memberDTO)
        {
            var operationResult = new OperationResult();
            // MemberIdOf turns a bad token into 0; when FindBy finds no member for the id, the
            // call stops with an error.
            var member = _memberRepository.FindBy(MemberIdOf(memberDTO.MemberToken));
            if (member == null)
            {
                operationResult.AddError(new Error { Description = "کاربری با این مشخصات وجود ندارد" });
                return operationResult;
            }
            member.Name = memberDTO.Name;
            member.Family = memberDTO.Family;
            member.Mobile = memberDTO.Mobile;
            member.Tell = memberDTO.Tell;
            member.BirthDate = memberDTO.BirthDate;
            // Validation runs on the already changed entity; when it fails Commit is skipped,
            // though the tracked entity still holds the new values in memory.
            operationResult.Errors = member.Validate().Errors;
            if (operationResult.Success)
                _unitOfWork.Commit();
            return operationResult;
        }

        public IList<OrderDetailDTO> GetTransactionDetail(int memberId)
        {
            // Newest orders first by descending IOHeader_Id; ToList runs the query before the
            // mapping.
            var ioHeaders = _ioHeaderRepository.Filter(it => it.Member.Member_Id == memberId).OrderByDescending(it => it.IOHeader_Id).ToList();
            return ioHeaders.Select(it => new OrderDetailDTO { IOHeader_Id = it.IOHeader_Id, pDate = it.pDate, Payment = it.Payment, RefCode = it.RefCode, ResCode = it.ResCode }).ToList();
        }

        public IList<CityDTO> GetCityList()
        {
            return MapCities(_cityRepository.FindAll());
        }

        public IList<CityDTO> GetCityListByProvinceId(int province_Id)
        {
            // Filters by province before MapCities sorts the result by name.
            return MapCities(_cityRepository.Filter(it => it.Province.Province_Id == province_Id).ToList());
        }

        private static IList<CityDTO> MapCities(IList<City> cities)
        {
            // Sorts by CityName, so both city lists come back in name order.
            return cities.OrderBy(it => it.CityName).Select(MapCity).ToList();
        }

        private static CityDTO MapCity(City city)
        {
            // A city with no distance type maps to 0.
            return new CityDTO { City_Id = city.City_Id, CityName = city.CityName, DistanceType_Id = city.DistanceType_Id ?? 0 };
        }

        public IList<ProvinceDTO> GetProvinceList()
        {
            return _provinceRepository.FindAll().OrderBy(it => it.ProvinceName).Select(it => new ProvinceDTO { Province_Id = it.Province_Id, ProvinceName = it.ProvinceName }).ToList();
        }

        /// <summary>
        /// Ties a recorded visit to the member who made it.
        /// </summary>
        public void UpdateStatistic(int memberId, long statisticId)
        {
            var statistic = _statisticRepository.FindBy(statisticId);
            // An unknown statistic id is ignored without any signal, as the method returns
            // nothing.
            if (statistic == null)
                return;
            // Whatever FindBy returns for memberId is stored, including nothing when no such
            // member exists.
            statistic.Member = _memberRepository.FindBy(memberId);
            _unitOfWork.Commit();
        }

        public OperationResult<StatisticsViewModel> GetStatistics()
        {
            var statistics = _statisticRepository.GetStatistics();
            return new OperationResult<StatisticsViewModel>
            {
                Result = new StatisticsViewModel { MemberCount = statistics.MemberCount, ItemCount = statistics.ItemCount, SumStoreQuantity = statistics.SumStoreQuantity, SoldItemCount = statistics.SoldItemCount, VisitorTodayCount = statistics.VisitorTodayCount, AllVisitorCount = statistics.AllVisitorCount }
            };
        }

        /// <summary>
        /// Keeps the referral code a member signed up with; one a member, open (Status 0) until the site uses it.
        /// </summary>
        public OperationResult InsertRefferal(ReffererDTO refferalDTO)
        {
            var operationResult = new OperationResult();
            // At most one referral per signed member: a second insert is refused before anything
            // is added.
            if (_refferalRepository.FindBySigndMember(refferalDTO.Member_Id) != null)
            {
                operationResult.AddError(new Error { Description = "کد معرف شما قبلا ثبت شده است" });
                return operationResult;
            }
            _refferalRepository.Add(new Refferal { RefCode = refferalDTO.RefCode, SignedMember_Id = refferalDTO.Member_Id });
            _unitOfWork.Commit();
            return operationResult;
        }

        /// <summary>
        /// Changes the member's referral code while it is open.
        /// </summary>
        public OperationResult UpdateRefferal(ReffererDTO refferalDTO)
        {
            var operationResult = new OperationResult();
            var refferal = _refferalRepository.FindBySigndMember(refferalDTO.Member_Id);
            // A missing referral and one whose Status is not 0 get the same error, so once the
            // status moves off 0 the code can no longer be changed.
            if (refferal == null || refferal.Status != 0)
            {
                operationResult.AddError(new Error { Description = "کد معرف قابل ویرایشی برای شما ثبت نشده است" });
                return operationResult;
            }
            // The tracked entity is changed in place, and Commit saves it without another
            // repository call.
            refferal.RefCode = refferalDTO.RefCode;
            _unitOfWork.Commit();
            return operationResult;
        }
    }
}
