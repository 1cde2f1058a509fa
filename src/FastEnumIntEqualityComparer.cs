using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Equality comparer for dictionaries keyed by an int-based enum: compares and hashes the int
/// value itself, so keys are not boxed. A struct, so default(...) is a ready comparer.
/// </summary>
public struct FastEnumIntEqualityComparer<TEnum> : IEqualityComparer<TEnum> where TEnum : struct, Enum
{
	public bool Equals(TEnum x, TEnum y)
	{
		return Unsafe.As<TEnum, int>(ref x) == Unsafe.As<TEnum, int>(ref y);
	}

	public int GetHashCode(TEnum obj)
	{
		return Unsafe.As<TEnum, int>(ref obj);
	}
}
