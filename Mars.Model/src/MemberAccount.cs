/*
 * Records changes to a member's account. Each MemberAccount row carries separate increase and
 * decrease amounts, a change date string and DateTime, and a MemberAccountType that groups rows by
 * kind. Neither class validates anything.
 */
using System;
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class MemberAccount : BaseEntity<int>, IAggregateRoot
    {
        #region propeties

        public int MemberAccount_Id { get; set; }
        /// <summary>
        /// Both amounts are decimal and kept apart; no net or running balance is computed here.
        /// </summary>
        public decimal IncreaseAmount { get; set; }
        public decimal DecreaseAmount { get; set; }
        public string ChangeDate { get; set; }
        public DateTime ChangeTime { get; set; }
        public virtual MemberAccountType MemberAccountType { get; set; }
        public virtual Member Member { get; set; }
        /// <summary>
        /// Held as a plain integer in addition to the Member navigation property.
        /// </summary>
        public int User_Id { get; set; }

        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
    public class MemberAccountType : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int MemberAccountType_Id { get; set; }
        public string TypeName { get; set; }
        public virtual IList<MemberAccount> MemberAccounts { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }
    }
}
