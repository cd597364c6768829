/*
 * Holds four values of independent types as an immutable group that compares by value. The
 * constructor assigns the read-only fields once, and the getters only return them. Equals and
 * GetHashCode both apply each type's default equality comparer to all four fields, so instances
 * that compare equal also hash equally. ToString fills a format string from ResourceStringDecoder
 * with the text of the four values.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

internal sealed class Quadruple<TFirst, TSecond, TThird, TFourth>
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TFirst first;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TSecond second;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TThird third;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private readonly TFourth fourth;

	[DebuggerHidden]
	public Quadruple(TFirst firstValue, TSecond secondValue, TThird thirdValue, TFourth fourthValue)
	{
		first = firstValue;
		second = secondValue;
		third = thirdValue;
		fourth = fourthValue;
	}

	public TFirst GetFirst()
	{
		return first;
	}

	public TSecond GetSecond()
	{
		return second;
	}

	public TThird GetThird()
	{
		return third;
	}

	public TFourth GetFourth()
	{
		return fourth;
	}

	[DebuggerHidden]
	public override bool Equals(object obj)
	{
		Quadruple<TFirst, TSecond, TThird, TFourth> other = obj as Quadruple<TFirst, TSecond, TThird, TFourth>;
		// Returns true at once for the same reference. The as cast yields null for any other type,
		// including a Quadruple with different type arguments, and that makes the result false.
		return (object)this == (object)other || (other != null && EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second) && EqualityComparer<TThird>.Default.Equals(third, other.third) && EqualityComparer<TFourth>.Default.Equals(fourth, other.fourth));
	}

	[DebuggerHidden]
	public override int GetHashCode()
	{
		// Fields are mixed in a fixed order, so swapping two values usually changes the hash, and
		// the default comparer contributes 0 for a null field.
		return (((unchecked(-1052518817 * -1521134295) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(second)) * -1521134295 + EqualityComparer<TThird>.Default.GetHashCode(third)) * -1521134295 + EqualityComparer<TFourth>.Default.GetHashCode(fourth);
	}

	[DebuggerHidden]
	public override string ToString()
	{
		string text = ResourceStringDecoder.GetString(1164356090);
		object[] obj = new object[4];
		object[] obj2 = obj;
		object[] array = obj2;
		int num = 0;
		TFirst firstValue = first;
		array[num] = ((firstValue != null) ? firstValue.ToString() : null);
		object[] array2 = obj2;
		int num2 = 1;
		TSecond secondValue = second;
		array2[num2] = ((secondValue != null) ? secondValue.ToString() : null);
		object[] array3 = obj2;
		int num3 = 2;
		TThird thirdValue = third;
		array3[num3] = ((thirdValue != null) ? thirdValue.ToString() : null);
		object[] array4 = obj2;
		int num4 = 3;
		TFourth fourthValue = fourth;
		array4[num4] = ((fourthValue != null) ? fourthValue.ToString() : null);
		// The format string gets exactly four arguments, so its placeholders must stay within {0}
		// to {3}. A null field becomes a null argument, which formats as empty text, and the null
		// provider means the current culture.
		return string.Format(null, text, obj);
	}
}
