/*
 * Contract that lets any attribute supply an order number for enum members.
 */
namespace Hydra.Enum.Attribute.Interfaces;

public interface IEnumOrderAttribute
{
    int Order { get; }
}
