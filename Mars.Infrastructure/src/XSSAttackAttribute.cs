using System;

namespace Mars.Infrastructure
{
    /// <summary>
    /// Marks a string property whose text BaseEntity.CheckXSSAttack refuses when it holds markup or script.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XSSAttackAttribute : Attribute
    {
    }
}
