namespace Mars.Model
{
    /// <summary>
    /// One row of the category menu: a second subject under a first subject under a category.
    /// </summary>
    public class CategoryFirstSecondSubjectListResult
    {
        public int Category_Id { get; set; }
        public string CategoryTitle { get; set; }
        public int FirstSubject_Id { get; set; }
        public string FirstSubjectName { get; set; }
        public int? SecSubject_Id { get; set; }
        public string SecSubjectName { get; set; }
    }
}
