/// <summary>
/// Sequences hand out cursors that step with MoveNext and read GetCurrent, and the typed variants
/// return typed items and add Release.
/// </summary>
internal interface IItemCursor<T> : ICursor, IReleasable {
  new T GetCurrent();
}
internal interface IReleasable {
  void Release();
}
internal interface ISequence {
  ICursor OpenCursor();
}
internal interface IItemSequence<T> : ISequence {
  IItemCursor<T> GetEnumerator();
}
internal interface ICursor {
  bool MoveNext();
  object GetCurrent();
  void Reset();
}
