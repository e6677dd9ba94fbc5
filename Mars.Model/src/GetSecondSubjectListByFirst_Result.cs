namespace Mars.Model
{
    /// <summary>
    /// A second subject under a first subject of a category.
    /// </summary>
    public class GetSecondSubjectListByFirst_Result
    {
        public int SecSubject_Id { get; set; }
        public string Name { get; set; }
    }
}
