using System.Reflection;
using Hydra.Enum.Attribute.Interfaces;
using Hydra.Enum.Extents;

namespace Hydra.Enum.Helpers;

public static class EnumHelper
{
    public static Dictionary<System.Enum, string> GetDescriptionDictionary(Type type)
    {
        Dictionary<System.Enum, string> dico = new Dictionary<System.Enum, string>();
        foreach (var val in System.Enum.GetValues(type))
        {
            dico[(System.Enum)val] = ((System.Enum)val).GetDescription();
        }

        return dico;
    }
    
    public static Dictionary<T, string> GetDescriptionDictionary<T>()
        where T : System.Enum
    {
        Dictionary<T, string> dico = new Dictionary<T, string>();
        foreach (T val in System.Enum.GetValues(typeof(T)))
        {
            dico[val] = val.GetDescription();
        }

        return dico;
    }
    /// <summary>
    /// Get order by Value then by descritpion
    /// </summary>
    public static IEnumerable<T> GetValuesOrdered<T>() where T : struct,System.Enum
    {
        // Values come back in ascending underlying-value order, so OrderBy being stable keeps
        // equal order and description ties in that order.
        // Values without an order attribute get int.MaxValue and sort after every ordered value,
        // then by description.
        return System.Enum.GetValues<T>().OrderBy<T,int>((e) =>e.GetOrder()).ThenBy<T,string>((e) => e.GetDescription());
    }

    public static IEnumerable<System.Enum> GetValuesOrdered(Type type)
    {
        List<System.Enum> ens = [];
        foreach (var @enum in System.Enum.GetValues(type))
        {
            ens.Add((System.Enum)@enum);
        }
        
        return ens.OrderBy<System.Enum,int>((e) =>e.GetOrder()).ThenBy<System.Enum,string>((e) => e.GetDescription());
    }
    
    /// <summary>
    /// Get order by Value then by descritpion
    /// </summary>
    public static IEnumerable<TEnum> GetValuesOrdered<TEnum,TAttribute>() where TEnum : struct,System.Enum
        where TAttribute : System.Attribute, IEnumOrderAttribute
    {
        // Same ordering as the overload without an attribute type, but the order is read from
        // TAttribute instead of EnumDisplayOrderAttribute.
        return System.Enum.GetValues<TEnum>().OrderBy<TEnum,int>(e =>e.GetOrder<TAttribute>()).ThenBy<TEnum,string>((e) => e.GetDescription());
    }

    public static IEnumerable<System.Enum> GetValuesOrdered<T>(Type type) where T : System.Attribute, IEnumOrderAttribute
    {
        List<System.Enum> ens = [];
        foreach (var @enum in System.Enum.GetValues(type))
        {
            ens.Add((System.Enum)@enum);
        }
        
        return ens.OrderBy<System.Enum,int>(e =>e.GetOrder<T>()).ThenBy<System.Enum,string>((e) => e.GetDescription());
    }
    
        
    /// <summary>
    /// Getr a flags value with all flags set
    /// </summary>
    /// <exception cref="NotSupportedException">The enum hase no flags attribute</exception>
    public static T SetAllFlagsValue<T>() where T : struct, System.Enum
    {
        // Only enums marked with FlagsAttribute are accepted; the attribute is looked up on the
        // type itself.
        if (typeof(T).GetCustomAttribute<FlagsAttribute>() is null)
        {
            throw new NotSupportedException();
        }
            
        // Every defined member is OR-ed in, so the result is the union of all declared bits,
        // including any zero member.
        return SetFlagsValue<T>(System.Enum.GetValues<T>());
    }
        
        
    /// <summary>
    /// Set Enum Value with emus
    /// </summary>
    /// <returns>the enum with flags set</returns>
    /// <exception cref="NotSupportedException">The enum hase no flags attribute</exception>
    public static T SetFlagsValue<T>(params T[] emus) where T : struct, System.Enum
    {
        if (typeof(T).GetCustomAttribute<FlagsAttribute>() is null)
        {
            throw new NotSupportedException();
        }

        // An empty array is rejected rather than yielding a zero value.
        if (!emus.Any())
        {
            throw new NotSupportedException("emus doit contenir au moin une valeur");
        }

        long val = 0;
        // Duplicates are dropped; OR-ing them again would not change the result.
        foreach (var e in emus.Distinct<T>())
        {
            // Every underlying type widens to long; a ulong keeps its top bit through an unchecked cast.
            long value = e.GetTypeCode() == TypeCode.UInt64 ? unchecked((long)Convert.ToUInt64(e)) : Convert.ToInt64(e);
            val |= value;
        }
        
        // ToObject gives back a T of any underlying type even when the combined bits match no
        // single named member, e.g. 1 | 4 gives 5.
        return (T)System.Enum.ToObject(typeof(T), val);
    }
}
