/*
 * Reads QuoteOfBook rows and can pick a random sample of those marked IsAllowToShow. FindBy
 * matches Quote_Id and returns null when absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mars.Infrastructure;
using Mars.Model;

namespace Mars.Repository.EF
{
    public class QuoteOfBookRepository : Repository<QuoteOfBook, int>, IQuoteOfBookRepository
    {
        public QuoteOfBookRepository(EFUnitOfWork uow) : base(uow) { }

        public override string GetEntitySetName()
        {
            return "QuoteOfBook";
        }

        public override System.Linq.IQueryable<QuoteOfBook> GetObjectSet()
        {
            return DataContextFactory.Get30BookModelDataContext().CreateObjectSet<QuoteOfBook>();
        }

        public override QuoteOfBook FindBy(int Id)
        {
            return GetObjectSet().FirstOrDefault(it => it.Quote_Id == Id);
        }

        public IList<QuoteOfBook> ActiveQuoteOfBook(int count)
        {
            IList<QuoteOfBook> list = new List<QuoteOfBook>();
            // Ordering by a new Guid per row shuffles the allowed quotes, so each call returns up
            // to count of them in random order. For example, count 3 over 2 allowed quotes returns
            // both, and count 0 returns an empty list.
            list = (from s in this.GetObjectSet().Where(it => it.IsAllowToShow == true)
                    orderby Guid.NewGuid()
                    select s).Take(count).ToList();
            return list;
        }
    }
}
