/*
 * Enumerations for sections and sort choices; the sort members carry Persian display labels in
 * Description attributes from System.ComponentModel.
 */
using System.ComponentModel;
namespace Mars.Infrastructure
{
    public enum SectionType {

         New = 3
        , Bestsellers = 25}

    public enum SortByText
    {
        [Description("قیمت")]
        Price = 0,

        [Description("تازه ترین")]
        EditionDate = 1,

        [Description("پربازدیدترین ها")]
        VisitCount =2,

        [Description("محبوب ترین ها")]
        ItemScore =3
    }
    /// <summary>
    /// EditionDate is absent, so values shift: VisitCount is 1 here but 2 in SortByText.
    /// </summary>
    public enum SortByTextNoBook
    {
        [Description("قیمت")]
        Price = 0,

        [Description("پربازدیدترین ها")]
        VisitCount = 1,

        [Description("محبوب ترین ها")]
        ItemScore = 2
    }

}
