/*
 * Declares delegate signatures for native callbacks that take integer handles, doubles and wide
 * strings, and two immutable generic tuple classes holding two or three values. The tuples compare
 * by value, field by field, using the default equality comparer. They combine the field hashes
 * into one code so that equal tuples hash equal. They print themselves through a format string
 * fetched from StringDecryptor.Decrypt. The types share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

/// <summary>
/// Holds only delegate types. Each takes an int instance as its first argument, and every string
/// marked LPWStr is marshalled as a null-terminated UTF-16 pointer.
/// </summary>
internal sealed class NativeInterop
{
    /// <summary>
    /// Returns nint, so the result is as wide as a pointer: 4 bytes in a 32-bit process and 8 in a
    /// 64-bit one.
    /// </summary>
    internal delegate nint CreateHandleCallback(int instance, int first, int second);

    internal delegate int ExecuteCommandCallback(int instance, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2, [MarshalAs(UnmanagedType.LPWStr)] string text3, [MarshalAs(UnmanagedType.LPWStr)] string text4, [MarshalAs(UnmanagedType.LPWStr)] string text5, [MarshalAs(UnmanagedType.LPWStr)] string text6, [MarshalAs(UnmanagedType.LPWStr)] string text7, [MarshalAs(UnmanagedType.LPWStr)] string text8, [MarshalAs(UnmanagedType.LPWStr)] string text9);

    internal delegate int SetPositionCallback(int instance, double x, double y, [MarshalAs(UnmanagedType.LPWStr)] string text, int value1, int value2, int value3, int value4, double extra1, double extra2);

    internal delegate int TransformCallback(int instance, double value1, double value2, double value3, double value4, [MarshalAs(UnmanagedType.LPWStr)] string text1, [MarshalAs(UnmanagedType.LPWStr)] string text2, double value5, int option1, int option2);

    internal delegate nint OpenHandleCallback(int instance, int first);
}

/// <summary>
/// Immutable pair whose fields are set once in the constructor and are hidden from the debugger's
/// variable view.
/// </summary>
internal sealed class Pair<TFirst, TSecond>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TFirst first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TSecond second;

    [DebuggerHidden]
    public Pair(TFirst first, TSecond second)
    {
        this.first = first;
        this.second = second;
    }

    public TFirst GetFirst()
    {
        return first;
    }

    public TSecond GetSecond()
    {
        return second;
    }

    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        var other = obj as Pair<TFirst, TSecond>;

        // A reference-equal instance returns true at once. A null argument, or an object of
        // another type, makes the cast yield null, so the result is false. The default comparers
        // handle null fields, so two pairs whose first fields are both null still match.
        return (object)this == (object)other || other != null && EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second);
    }

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Multiplies the seed by the multiplier and adds the first hash, then multiplies that
        // total by the multiplier and adds the second hash. Swapping the two values therefore
        // usually changes the result.
        return (unchecked(2067601264 * -1521134295 + EqualityComparer<TFirst>.Default.GetHashCode(first))) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(second);
    }

    [DebuggerHidden]
    public override string ToString()
    {
        var format = StringDecryptor.Decrypt(2049801339);
        object[] array = new object[2];
        var firstValue = first;
        // A null field becomes a null array entry, which string.Format prints as empty text
        // instead of throwing.
        array[0] = firstValue != null ? firstValue.ToString() : null;
        var secondValue = second;
        array[1] = secondValue != null ? secondValue.ToString() : null;
        // With a null provider, the current culture formats the arguments.
        return string.Format(null, format, array);
    }
}

/// <summary>
/// Same design as Pair, with a third field.
/// </summary>
internal sealed class Triple<TFirst, TSecond, TThird>
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TFirst first;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TSecond second;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly TThird third;

    [DebuggerHidden]
    public Triple(TFirst first, TSecond second, TThird third)
    {
        this.first = first;
        this.second = second;
        this.third = third;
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

    [DebuggerHidden]
    public override bool Equals(object obj)
    {
        var other = obj as Triple<TFirst, TSecond, TThird>;

        return (object)this == (object)other || other != null && EqualityComparer<TFirst>.Default.Equals(first, other.first) && EqualityComparer<TSecond>.Default.Equals(second, other.second) && EqualityComparer<TThird>.Default.Equals(third, other.third);
    }

    [DebuggerHidden]
    public override int GetHashCode()
    {
        // Repeats Pair's mixing with a different seed and folds in the third hash as one more
        // multiply-and-add step.
        return ((unchecked(-1785726934 * -1521134295 + EqualityComparer<TFirst>.Default.GetHashCode(first))) * -1521134295 + EqualityComparer<TSecond>.Default.GetHashCode(second)) * -1521134295 + EqualityComparer<TThird>.Default.GetHashCode(third);
    }

    [DebuggerHidden]
    public override string ToString()
    {
        var format = StringDecryptor.Decrypt(2049801426);
        object[] array = new object[3];
        var firstValue = first;
        array[0] = firstValue != null ? firstValue.ToString() : null;
        var secondValue = second;
        array[1] = secondValue != null ? secondValue.ToString() : null;
        var thirdValue = third;
        array[2] = thirdValue != null ? thirdValue.ToString() : null;
        return string.Format(null, format, array);
    }
}
