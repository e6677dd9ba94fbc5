/*
 * Describes a maker with contact, location, rating and display fields, plus lists of its items,
 * member favourites and MakerInfo entries. Apart from ImageAddress, every member is a plain
 * property, and Validate returns null.
 */
using System.Collections.Generic;
using Mars.Infrastructure;

namespace Mars.Model
{
    public class Maker : BaseEntity<int>, IAggregateRoot
    {
        #region propeties
        public int Maker_Id { get; set; }
        public string Name { get; set; }
        public string Addr { get; set; }
        public short? City_Id { get; set; }
        public bool? NonActive { get; set; }
        public string Responser { get; set; }
        public string Basis { get; set; }
        public string Email { get; set; }
        public string PubDossierNo { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string Mobil { get; set; }
        public string WithoutSpace { get; set; }
        public int? User_Id { get; set; }
        public string pDate { get; set; }
        public byte? Ostan_Id { get; set; }
        public string WebSite { get; set; }
        public string LogoAddr { get; set; }
        public string Decription { get; set; }
        /// <summary>
        /// ScoreCount, ScoreSum and MakerScore are stored independently; nothing in this class
        /// derives MakerScore from the other two.
        /// </summary>
        public int? ScoreCount { get; set; }
        public int? ScoreSum { get; set; }
        public double? MakerScore { get; set; }
        public virtual IList<Item> Items { get; set; }
        public virtual IList<MemberMakerFav> MemberMakerFavs { get; set; }
        #endregion
        public override Notification Validate()
        {
            return null;
        }

        public string Bio { get; set; }

        public bool? Active { get; set; }

        public string MetaDSC { get; set; }

        public string Description { get; set; }
        public int? Priority { get; set; }

        public bool? IsPromoted { get; set; }

        /// <summary>
        /// Built on every read from Static.CpFolder and Maker_Id, with no setter and no check that
        /// the file exists. For Maker_Id 42 it yields Static.CpFolder followed by
        /// "/centralimages/Maker/42/42.jpg".
        /// </summary>
        public string ImageAddress
        {
            get
            {
                return Static.CpFolder + "/centralimages/Maker/" + Maker_Id + "/" + Maker_Id + ".jpg";
            }
        }
        public virtual IList<MakerInfo> MakerInfos { get; set; }
    }
}
