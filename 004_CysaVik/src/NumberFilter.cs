/*
 * Integer filter that tests a value against one or two bounds using a selectable comparison; the
 * None operator accepts every value.
 */
namespace CysaVik
{
  public class NumberFilter
  {
    public enum NumberOperator
    {
      None,
      LowerThan,
      Exactly,
      GreaterThan,
      Between
    }

    private NumberOperator _Operator;
    /// <summary>
    /// Both bounds default to 300 until they are set.
    /// </summary>
    private int _Value1 = 300;
    private int _Value2 = 300;

    public NumberFilter()
    {
    }

    public NumberOperator Operator { get => _Operator; set => _Operator = value; }
    public int Value1 { get => _Value1; set => _Value1 = value; }
    public int Value2 { get => _Value2; set => _Value2 = value; }

    public bool GetIsActive()
    {
      return Operator != NumberOperator.None;
    }

    public bool Evaluate(int value)
    {
      if (!GetIsActive())
      {
        return true;
      }

      // Between is inclusive at both ends, so the range 100..300 accepts both 100 and 300. If
      // Value1 exceeds Value2, no value matches.
      return Operator switch
      {
        NumberOperator.LowerThan => value < Value1,
        NumberOperator.Exactly => value == Value1,
        NumberOperator.GreaterThan => value > Value1,
        NumberOperator.Between => value >= Value1 && value <= Value2,
        _ => true,
      };
    }
  }
}
