/*
 * Marks an enum member with an integer position for the default value ordering.
 */
using Hydra.Enum.Attribute.Interfaces;

namespace Hydra.Enum.Attribute;

[AttributeUsage(AttributeTargets.Field)]
public class EnumDisplayOrderAttribute(int order) : System.Attribute, IEnumOrderAttribute
{
    public int Order { get; } = order;
}
