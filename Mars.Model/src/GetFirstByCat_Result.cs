namespace Mars.Model
{
    /// <summary>
    /// A first subject of a category.
    /// </summary>
    public class GetFirstByCat_Result
    {
        public int FirstSubject_Id { get; set; }
        public string Name { get; set; }
    }
}
