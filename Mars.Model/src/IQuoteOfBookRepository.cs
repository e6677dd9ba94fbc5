/*
 * QuoteOfBook repository keyed by int, adding a query for active quotes that takes a count.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
    public interface IQuoteOfBookRepository : IRepository<QuoteOfBook, int> , IReadOnlyRepository<QuoteOfBook , int>
    {
        IList<QuoteOfBook> ActiveQuoteOfBook(int count);
    }
}
