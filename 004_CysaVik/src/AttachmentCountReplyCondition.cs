/*
 * Holds a threshold and a comparison choice, and GetIsMatch tests a given attachment count against
 * them.
 */
namespace CysaVik
{
	public class AttachmentCountReplyCondition : ReplyConditionSettings
	{
		public enum ComparisonOperators
		{
			LowerThan,
			NotEqualTo,
			GreaterThan,
		}

		ComparisonOperators comparisonOperator;
		/// <summary>
		/// With the default operator LowerThan (the enum's zero value), a new condition matches
		/// only a count of 0, since 0 &lt; 1.
		/// </summary>
		int comparisonValue = 1;

		public AttachmentCountReplyCondition() { }

		public ComparisonOperators Operator
		{
			get => comparisonOperator;
			set => comparisonOperator = value;
		}

		public int Value
		{
			get => comparisonValue;
			set => comparisonValue = value;
		}

		public bool GetIsMatch(int attachmentCount)
		{
			bool value;
			switch (Operator)
			{
				case ComparisonOperators.LowerThan:
					value = attachmentCount < Value;
					break;
				case ComparisonOperators.NotEqualTo:
					value = attachmentCount != Value;
					break;
				case ComparisonOperators.GreaterThan:
					value = attachmentCount > Value;
					break;
				// Reached only when Operator holds a number outside the three named members; such
				// a condition never matches.
				default:
					value = false;
					break;
			}
			return value;
		}
	}
}
