/*
 * Typed Guid id; GimliDbContext stores any property of this type as its Guid.
 */
namespace ProjectGimli.Common;

public readonly record struct ItemId(Guid Value);
