/*
 * Runs each enum extension and helper on two sample enums and prints the results. Color has order,
 * rank and description attributes on some members only, and Access is a flags enum, so most calls
 * show an annotated case beside a fallback.
 */
using System.ComponentModel;
using Hydra.Enum.Attribute;
using Hydra.Enum.Attribute.Interfaces;
using Hydra.Enum.Extents;
using Hydra.Enum.Helpers;

Access readWrite = Access.Read | Access.Write;
// Read | Write is not a declared member and carries no attribute, so the text null is printed in
// its place.
Console.WriteLine($"GetAttribute: {Access.Read.GetAttribute<DescriptionAttribute>()?.Description}; of Read | Write: {readWrite.GetAttribute<DescriptionAttribute>()?.ToString() ?? "null"}");
Console.WriteLine($"GetDescription: {Color.Red.GetDescription()}; without [Description]: {Color.Blue.GetDescription()}");
// Blue has neither order attribute, so it gets int.MaxValue, which puts it after every ordered
// member.
Console.WriteLine($"GetOrder: {Color.Red.GetOrder()}; GetOrder<RankAttribute>: {Color.Red.GetOrder<RankAttribute>()}; without order: {Color.Blue.GetOrder()}");
Console.WriteLine($"GetFlags of Read | Write: {string.Join(", ", readWrite.GetFlags())}; of Color.Green: {string.Join(", ", Color.Green.GetFlags())}");
Console.WriteLine($"GetDescriptionDictionary<Color>: {string.Join(", ", EnumHelper.GetDescriptionDictionary<Color>())}");
Console.WriteLine($"GetDescriptionDictionary(typeof(Access)): {string.Join(", ", EnumHelper.GetDescriptionDictionary(typeof(Access)))}");
Console.WriteLine($"GetValuesOrdered<Color>: {string.Join(", ", EnumHelper.GetValuesOrdered<Color>())}");
Console.WriteLine($"GetValuesOrdered(typeof(Color)): {string.Join(", ", EnumHelper.GetValuesOrdered(typeof(Color)))}");
Console.WriteLine($"GetValuesOrdered<Color, RankAttribute>: {string.Join(", ", EnumHelper.GetValuesOrdered<Color, RankAttribute>())}");
Console.WriteLine($"GetValuesOrdered<RankAttribute>(typeof(Color)): {string.Join(", ", EnumHelper.GetValuesOrdered<RankAttribute>(typeof(Color)))}");
Console.WriteLine($"SetFlagsValue(Read, Execute): {EnumHelper.SetFlagsValue(Access.Read, Access.Execute)}");
Console.WriteLine($"SetAllFlagsValue<Access>: {EnumHelper.SetAllFlagsValue<Access>()}");
// SetFlagsValue with an empty argument list throws NotSupportedException, so the call is caught
// and its message printed.
try
{
    EnumHelper.SetFlagsValue<Access>();
}
catch (NotSupportedException e)
{
    Console.WriteLine($"SetFlagsValue with no value: {e.Message}");
}

/// <summary>
/// In a file with top-level statements, type declarations must come after those statements.
/// </summary>
enum Color
{
    [Description("Red colour"), EnumDisplayOrder(2), Rank(1)] Red,
    [EnumDisplayOrder(1), Rank(3)] Green,
    Blue,
}

[Flags]
enum Access
{
    [Description("Can read")] Read = 1,
    Write = 2,
    Execute = 4,
}

/// <summary>
/// Implementing IEnumOrderAttribute lets this attribute be the type argument to GetOrder and
/// GetValuesOrdered.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
class RankAttribute(int order) : System.Attribute, IEnumOrderAttribute
{
    public int Order { get; } = order;
}
