/*
 * xUnit tests that fix the behaviour of the enum extensions and helpers. Shade mixes attributed
 * and bare members, Access is a flags enum, and Wide is a flags enum over ulong. Each test checks
 * an annotated case and its fallback.
 */
using System.ComponentModel;
using Hydra.Enum.Attribute;
using Hydra.Enum.Attribute.Interfaces;
using Hydra.Enum.Extents;
using Hydra.Enum.Helpers;

namespace Hydra.Enum.Tests;

public enum Shade
{
    /// <summary>
    /// Grey and Gold tie at display order 1, so their descriptions zinc and amber decide which
    /// comes first.
    /// </summary>
    [Description("zinc"), EnumDisplayOrder(1), Rank(2)] Grey,
    [Description("amber"), EnumDisplayOrder(1), Rank(1)] Gold,
    Black,
    /// <summary>
    /// Display order 0 but no rank, so White comes first by display order and is unordered by rank.
    /// </summary>
    [EnumDisplayOrder(0)] White,
}

[Flags]
public enum Access
{
    [Description("can read")] Read = 1,
    Write = 2,
    Execute = 4,
}

[Flags]
public enum Wide : ulong
{
    Low = 1,
    /// <summary>
    /// The top bit of a ulong lies beyond long's positive range, so combining is tested across the
    /// full unsigned width.
    /// </summary>
    High = 1UL << 63,
}

[AttributeUsage(AttributeTargets.Field)]
public class RankAttribute(int order) : System.Attribute, IEnumOrderAttribute
{
    public int Order { get; } = order;
}

public class EnumTests
{
    [Fact]
    public void GetAttribute_ReadsTheMembersAttribute_AndNullForAnUnnamedCombination()
    {
        Assert.Equal("amber", Shade.Gold.GetAttribute<DescriptionAttribute>()?.Description);
        Assert.Null(Shade.Black.GetAttribute<DescriptionAttribute>());
        Assert.Null((Access.Read | Access.Write).GetAttribute<DescriptionAttribute>());
    }

    [Fact]
    public void GetDescription_FallsBackToToString()
    {
        Assert.Equal("amber", Shade.Gold.GetDescription());
        Assert.Equal("Black", Shade.Black.GetDescription());
        Assert.Equal("Read, Write", (Access.Read | Access.Write).GetDescription());
    }

    [Fact]
    public void GetOrder_ReadsTheGivenAttribute_OrMaxValue()
    {
        Assert.Equal(1, Shade.Gold.GetOrder());
        Assert.Equal(2, Shade.Grey.GetOrder<RankAttribute>());
        // A member without the requested attribute reports int.MaxValue.
        Assert.Equal(int.MaxValue, Shade.Black.GetOrder());
        Assert.Equal(int.MaxValue, Shade.White.GetOrder<RankAttribute>());
    }

    [Fact]
    public void GetFlags_SplitsAFlagsValue_AndYieldsANonFlagsValueItself()
    {
        Assert.Equal([Access.Read, Access.Execute], (Access.Read | Access.Execute).GetFlags());
        Assert.Equal([Shade.Black], Shade.Black.GetFlags());
    }

    [Fact]
    public void GetDescriptionDictionary_HoldsEachValueWithItsDescription()
    {
        Dictionary<Shade, string> generic = EnumHelper.GetDescriptionDictionary<Shade>();
        Dictionary<System.Enum, string> byType = EnumHelper.GetDescriptionDictionary(typeof(Shade));
        Assert.Equal(4, generic.Count);
        Assert.Equal("zinc", generic[Shade.Grey]);
        // Both dictionaries must enumerate the same pairs in the same order, with keys boxed as
        // System.Enum.
        Assert.Equal(generic.Select(p => KeyValuePair.Create((System.Enum)p.Key, p.Value)), byType);
    }

    [Fact]
    public void GetValuesOrdered_SortsByOrder_ThenByDescription_WithUnorderedLast()
    {
        // White (0) first; Gold and Grey tie at 1 and sort amber before zinc; Black has no order
        // and is last.
        Shade[] byDisplayOrder = [Shade.White, Shade.Gold, Shade.Grey, Shade.Black];
        // By rank Gold (1), then Grey (2); Black and White tie at int.MaxValue and sort by name.
        Shade[] byRank = [Shade.Gold, Shade.Grey, Shade.Black, Shade.White];
        Assert.Equal(byDisplayOrder, EnumHelper.GetValuesOrdered<Shade>());
        Assert.Equal(byDisplayOrder, EnumHelper.GetValuesOrdered(typeof(Shade)).Cast<Shade>());
        Assert.Equal(byRank, EnumHelper.GetValuesOrdered<Shade, RankAttribute>());
        Assert.Equal(byRank, EnumHelper.GetValuesOrdered<RankAttribute>(typeof(Shade)).Cast<Shade>());
    }

    [Fact]
    public void SetFlagsValue_CombinesTheValues()
    {
        // The duplicate Read is absorbed: 1 | 4 = 5.
        Assert.Equal(Access.Read | Access.Execute, EnumHelper.SetFlagsValue(Access.Read, Access.Execute, Access.Read));
        Assert.Equal(Wide.Low | Wide.High, EnumHelper.SetFlagsValue(Wide.Low, Wide.High));
    }

    [Fact]
    public void SetAllFlagsValue_CombinesEveryMember()
    {
        Assert.Equal(Access.Read | Access.Write | Access.Execute, EnumHelper.SetAllFlagsValue<Access>());
    }

    [Fact]
    public void SetFlags_RejectANonFlagsEnum_AndAnEmptyList()
    {
        // Shade lacks [Flags], so both combining calls reject it; an empty list is rejected too.
        Assert.Throws<NotSupportedException>(() => EnumHelper.SetFlagsValue(Shade.Gold));
        Assert.Throws<NotSupportedException>(() => EnumHelper.SetAllFlagsValue<Shade>());
        Assert.Throws<NotSupportedException>(() => EnumHelper.SetFlagsValue<Access>());
    }
}
