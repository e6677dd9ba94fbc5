/*
 * Lists and deletes a member's saved addresses through the address repository, mapping each entity
 * to an AddressDTO with its city. Deletion only goes ahead for an address found among the member's
 * own and referenced by no IOHeader, and is saved by committing the unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mars.Infrastructure;

namespace Mars.Facade
{
    public partial class MemberFacade
    {
        /// <summary>
        /// A member with no addresses gets an empty list; a missing City maps to a null CityDTO
        /// instead of reaching MapCity.
        /// </summary>
        public OperationResult<IList<AddressDTO>> GetAddresses(int memberId)
        {
            return new OperationResult<IList<AddressDTO>>
            {
                Result = _addressRepository.GetMemberAddress(memberId).Select(a => new AddressDTO
                {
                    Address_Id = a.Address_Id,
                    Member_Id = memberId,
                    Person = a.Person,
                    PostalCode = a.PostalCode,
                    Mobile = a.Mobile,
                    Phone = a.Phone,
                    Address1 = a.Address1,
                    CityDTO = a.City == null ? null : MapCity(a.City)
                }).ToList()
            };
        }

        public OperationResult RemoveAddress(AddressDTO addressDTO)
        {
            var result = new OperationResult();
            // Searching only the member's own list means an Address_Id that belongs to another
            // member is reported as not found.
            var address = _addressRepository.GetMemberAddress(addressDTO.Member_Id).FirstOrDefault(a => a.Address_Id == addressDTO.Address_Id);
            if (address == null)
                result.AddError(new Error { Description = "آدرس مورد نظر یافت نشد" });
            else if (address.IOHeaders.Any())
                result.AddError(new Error { Description = "این آدرس در سفارش های شما ثبت شده است و حذف نمی شود" });
            else
            {
                _addressRepository.Remove(address);
                _unitOfWork.Commit();
            }
            return result;
        }
    }
}
