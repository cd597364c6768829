/*
 * Immutable pair with value semantics: both values are fixed in the constructor, compared with
 * their types' default equality comparers, and folded into a hash code and a "{ first, second }"
 * string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

internal sealed class Pair<TFirst, TSecond>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TFirst first;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TSecond second;

	[DebuggerHidden]
	public Pair(TFirst firstValue, TSecond secondValue)
	{
		first = firstValue;
		second = secondValue;
	}

	public TFirst First()
	{
		return first;
	}

	public TSecond Second()
	{
		return second;
	}

	[DebuggerHidden]
	public override bool Equals(object obj)
	{
		// Null, other types and pairs with different type arguments all fail this pattern and
		// compare unequal.
		if (!(obj is Pair<TFirst, TSecond> other))
		{
			return false;
		}
		// The class has no == overload, so this is a reference check that skips field comparison
		// when both refer to the same instance.
		if (this == other)
		{
			return true;
		}
		return EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second);
	}

	[DebuggerHidden]
	public override int GetHashCode()
	{
		return (unchecked(-1944212978 * -1521134295) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(second);
	}

	[DebuggerHidden]
	public override string ToString()
	{
		FormattableString text = $"{{ {first}, {second} }}";
		return text.ToString();
	}
}
