using System.Linq;
using System.Text.RegularExpressions;

namespace Mars.Infrastructure
{
    public abstract class BaseEntity<TId>
    {
        private static readonly Regex XssPattern = new Regex(@"<\s*/?\s*[a-z!]|javascript\s*:|\bon[a-z]+\s*=", RegexOptions.IgnoreCase);

        /// <summary>
        /// Entities without rules answer null, as their own overrides do.
        /// </summary>
        public virtual Notification Validate()
        {
            return null;
        }

        /// <summary>
        /// Adds an error to the notification for each [XSSAttack] property whose text holds markup or script.
        /// </summary>
        protected void CheckXSSAttack(Notification notification)
        {
            foreach (var property in GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.IsDefined(typeof(XSSAttackAttribute), true)))
            {
                var value = property.GetValue(this, null) as string;
                if (!string.IsNullOrEmpty(value) && XssPattern.IsMatch(value))
                    notification.AddError(new Error { Description = "متن وارد شده شامل کاراکترهای غیرمجاز است" });
            }
        }
    }
}
