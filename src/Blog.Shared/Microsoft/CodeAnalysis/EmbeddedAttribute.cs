/*
 * Declares an attribute type with no members, visible only inside this assembly.
 */
namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : global::System.Attribute { }
}
