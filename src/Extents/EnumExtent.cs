/*
 * Reads attributes on enum members and derives display data from them. GetAttribute looks up the
 * member's field by name and returns its attribute, and the other methods build on it:
 * descriptions fall back to the member's text, and orders fall back to int.MaxValue. GetFlags
 * splits a value into its set members.
 */
using System.ComponentModel;
using System.Reflection;
using Hydra.Enum.Attribute;
using Hydra.Enum.Attribute.Interfaces;

namespace Hydra.Enum.Extents;

public static class EnumExtent
{
    public static T? GetAttribute<T>(this System.Enum enume) where T : System.Attribute
    {
        Type type = enume.GetType();
        string? name = System.Enum.GetName(type,enume);
        // Name is null when the value matches no named member, such as a combined flags value.
        if (name is null)
        {
            return null;
        }
        return type.GetField(name)?.GetCustomAttribute<T>();
    }
    
    public static string GetDescription(this System.Enum enume)
    {
        return enume.GetAttribute<DescriptionAttribute>()?.Description ?? enume.ToString();
    }
    
    public static int GetOrder(this System.Enum enume)
    {
        return enume.GetAttribute<EnumDisplayOrderAttribute>()?.Order ?? int.MaxValue;
    }
    
    public static int GetOrder<T>(this System.Enum enume) where T : System.Attribute,IEnumOrderAttribute
    {
        return enume.GetAttribute<T>()?.Order ?? int.MaxValue;
    }

    public static IEnumerable<T> GetFlags<T>(this T enume) where T : System.Enum
    {
        if (typeof(T).GetCustomAttribute<FlagsAttribute>() is null)
        {
            // An enum without Flags yields just the value itself.
            yield return enume;
            yield break;
        }
        
        foreach (T flag in System.Enum.GetValues(typeof(T)))
        {
            // HasFlag with a zero-valued member is true for any value, so a member equal to 0 is
            // always yielded.
            if (enume.HasFlag(flag))
            {
                yield return flag;
            }
        }
    }
}
