/*
 * Contract to apply and restore an Options object and to report a bool from Validate.
 */
using CysaVik;

public interface IOptionsApplier
{
    void Apply(Options options);
    void Restore(Options options);
    bool Validate();
}
