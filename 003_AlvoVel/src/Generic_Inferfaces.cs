/*
 * Sequences hand out cursors, and typed item sequences hand out typed cursors that also offer
 * Release.
 */
using System.Collections.Generic;using System.Linq;using System.Text;using IXDEVOShared;
using static AlvoVel.SuperDataGridView;
using System.Windows.Forms;

interface ISequence
{
    ICursor GetCursor();
}
interface IItemSequence<T> : ISequence
{
    /// <summary>
    /// Adds a typed cursor alongside the untyped GetCursor inherited from ISequence.
    /// </summary>
    IItemCursor<T> GetEnumerator();
}
interface IReleasable
{
    void Release();
}
interface IItemCursor<T> : ICursor, IReleasable
{
    T Current { get; }
}
