/*
 * Attribute holding a single nullability flag byte for a class, struct, delegate, method or
 * interface, set once at construction.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Delegate | AttributeTargets.Method | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    sealed class NullableContextAttribute : global::System.Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte flag)
        {
            this.Flag = flag;
        }
    }
}
