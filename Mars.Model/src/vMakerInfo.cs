/*
 * Flat maker row with a name, bio, meta text, priority and book quantity;
 * IMakerRepository.GetMakerWithInfoByStoreProcedure returns these.
 */
using Mars.Infrastructure;
using System;
using System.Web;

namespace Mars.Model
{
    public class vMakerInfo : BaseEntity<int>, IAggregateRoot
    {
        public int Maker_Id { get; set; }
        public string Name { get; set; }
        public string bio { get; set; }
        public string MetaDSC { get; set; }
        public int Priority { get; set; }
        /// <summary>
        /// Uses the flat Maker_Id, so unlike MakerInfo.MakerImage it needs no loaded navigation; 42
        /// gives CpFolder + "/centralimages/Maker/42/42.jpg".
        /// </summary>
        public string MakerImage { get { return Static.CpFolder + @"/centralimages/Maker/" + Maker_Id.ToString() + "/" + Maker_Id.ToString() + ".jpg"; } }

        public int bookQuantity { get; set; }

        public override Notification Validate()
        {
            throw new NotImplementedException();
        }
    }
}
