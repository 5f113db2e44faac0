/*
 * Declares internal marker attributes with no behaviour of their own; each limits where it may be
 * applied through AttributeUsage, and two keep a single boolean given to the constructor and
 * return it read-only through Value.
 */
namespace DrabeRelCode.Extensions
{

    /// <summary>
    /// AllowMultiple = true lets the same method, property, field, parameter or return value carry
    /// this marker more than once.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue, AllowMultiple = true)]
    internal sealed class MultiTargetMarkerAttribute : System.Attribute
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public MultiTargetMarkerAttribute() { }

    }

    /// <summary>
    /// Allowed only on parameters and at most once on each.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Parameter, AllowMultiple = false)]
    sealed internal class ParameterFlagAttribute : System.Attribute
    {
        /// <summary>
        /// Set once in the constructor; Value only reads it.
        /// </summary>
        private readonly bool value;

        /// <summary>
        /// Basic constructor.
        /// </summary>
        public ParameterFlagAttribute(bool flag) { value = flag; }

        public bool Value { get { return value; } }
    }

    /// <summary>
    /// Inherited = false keeps overriding members from reporting this attribute when it is looked
    /// up with inheritance.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue, Inherited = false)]
    sealed internal class ValueMarkerAttribute : System.Attribute
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public ValueMarkerAttribute() { }
    }

    /// <summary>
    /// Same targets as ValueMarkerAttribute except return values.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Parameter, Inherited = false)]
    sealed internal class MemberMarkerAttribute : System.Attribute
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public MemberMarkerAttribute()
        {

        }
    }

    [System.AttributeUsage(System.AttributeTargets.Parameter, Inherited = false)]
    sealed internal class ParameterConditionAttribute : System.Attribute
    {
        /// <summary>
        /// Fixed at construction; Value returns it unchanged.
        /// </summary>
        private readonly bool condition;
        public ParameterConditionAttribute(bool condition) { this.condition = condition; }
        public bool Value { get { return condition; } }
    }
}
