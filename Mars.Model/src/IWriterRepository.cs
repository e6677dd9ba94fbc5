/*
 * Declares storage for Writer records keyed by int, plus a query that takes an int count and
 * returns vWriterInfo rows.
 */
using Mars.Infrastructure;
using System.Collections.Generic;

namespace Mars.Model
{
	public interface IWriterRepository : IRepository<Writer, int>, IReadOnlyRepository<Writer, int>
	{
		IList<vWriterInfo> GetWriterWithInfoByStoreProcedure(int count);
	}
}
