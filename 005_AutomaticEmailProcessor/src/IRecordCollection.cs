/// <summary>
/// Contract to append, remove and clear Record entries, with an overload of Clear that takes a
/// Record.
/// </summary>
public interface IRecordCollection
{
    void Clear();
    void Clear(Record record);
    void Append(Record record);
    void Remove(Record record);
}
