/*
 * Plain result row of site totals, with nullable counts for makers, members, items, stock, sold
 * items and visitors; it has no base entity or validation.
 */
namespace Mars.Model
{
    public class StatisticsResult
    {
        public int Row { get; set; }
        public int? MakerCount { get; set; }
        public int? MemberCount { get; set; }
        public int? ItemCount { get; set; }
        public int? SumStoreQuantity { get; set; }
        public int? SoldItemCount { get; set; }
        public int? VisitorTodayCount { get; set; }
        public int? AllVisitorCount { get; set; }
    }
}
