/*
 * Repository for SendingType entities that also computes a postage cost. It calls the
 * CalculatePostCost model function and reads the result from an output parameter.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Mars.Model;
using Mars.Infrastructure;

namespace Mars.Repository.EF
{
    public class SendingTypeRepository : Repository<SendingType, int>, ISendingTypeRepository
    {
        public SendingTypeRepository(EFUnitOfWork uow)
            : base(uow)
        {
        }


        public override SendingType FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.SendingType_Id == Id);
        }

        public override string GetEntitySetName()
        {
            return "SendingType";
        }

        public override IQueryable<SendingType> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<SendingType>();
        }



        /// <summary>
        /// Returns the cost as an int and also hands back the raw text through cost. The weight is
        /// sent as text, so 750 becomes "750". An empty result or "0" yields 0. Any other text goes
        /// through Convert.ToInt32, so non-numeric output throws FormatException. Example: output
        /// "12500" returns 12500 with cost set to "12500".
        /// </summary>
        public int CalculatePostCost(int sendingWeightType_Id, int distanceType_Id, int totalWeight, out string cost)
        {
            //Create parameters
            var parameters = new ObjectParameter[]
                                        {
                                            new ObjectParameter("sendingWeightType_Id", sendingWeightType_Id),
                                            new ObjectParameter("distanceType_Id", distanceType_Id),
                                            new ObjectParameter("factorWeight", totalWeight.ToString()),
                                            new ObjectParameter("cost", typeof(string))
                                        };


            //Call function
            DataContextFactory.Get30BookModelDataContext().ExecuteFunction("CalculatePostCost", parameters);

            // The fourth parameter is declared with only a type, which makes it an output the
            // function fills. Its Value can only be read after ExecuteFunction returns, so this
            // line must follow the call.
            cost = parameters[3].Value.ToString();

        
            if (string.IsNullOrEmpty(cost) || cost == "0")
            {
                return 0;
            }
            return Convert.ToInt32(cost);
        }
    }
}
