/*
 * Holds the rules that decide which processed mail items pass the log filter; an item passes only
 * when every rule accepts it. Add, Update and Remove save the profile preferences and then ask the
 * processing scheduler for a new pass, while RemoveDuplicates changes the list without doing
 * either. Each LogFilterItem picks a date, text or processing-type check from its criterion and
 * parses its Value1 and Value2 strings at check time, falling back to defaults when they don't
 * parse. Static helpers list the operators offered for a criterion and map enum values to resource
 * captions.
 */
using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;
using static CysaVik.TaskData;

namespace AutomaticEmailProcessor
{
	public class LogFilter
	{
		public int						Version		{ get; set; } = 1;
		public List<LogFilterItem>		List		{ get; set; } = new List<LogFilterItem>();

		public LogFilter() { }

		public void Add( LogFilterItem item )
		{
			List.Add( item );
			OnChanged();
		}
		/// <summary>
		/// Keeps the first item for each hash value and preserves list order, so two identical
		/// rules collapse to the earlier one; the scan over kept items makes this quadratic in list
		/// size.
		/// </summary>
		public void RemoveDuplicates()
		{
			List<LogFilterItem> filteredList = new List<LogFilterItem>();

			foreach( LogFilterItem item in List )
				if( !filteredList.Any( x => x.GetHashValue() == item.GetHashValue() ) )
					filteredList.Add( item );

			List = filteredList;
		}
		/// <summary>
		/// The index must be in range, otherwise the List indexer throws before anything is saved.
		/// </summary>
		public void Update( int index, LogFilterItem item )
		{
			List[ index ] = item;
			OnChanged();
		}
		public void Remove( int index )
		{
			List.RemoveAt( index );
			OnChanged();
		}
		/// <summary>
		/// Preferences are saved before processing is requested, so the new pass runs after the
		/// changed filter has been persisted.
		/// </summary>
		private void OnChanged()
		{
			ProfileManager.Instance.GetPrefs().Save();
			Update();
		}
		public void Update()
		{
			ProcessingScheduler.Instance.RequestProcess();
		}
		/// <summary>
		/// All returns true on an empty list, so a filter with no rules lets every item through.
		/// </summary>
		public bool GetIsValid( ProcessedItem processedItem )
		{
			return List.All( ( item ) => item.GetIsValid( processedItem ) );
		}
	}

	public partial class LogFilterItem
	{
		public enum Criteria				{ DateProcessed, DateReceived, Subject, ProcessingType, ProfileName }
		public enum ComparisonOperator		{ DateIsBetween, DateIsEarlierThan, DateIsLaterThan, Contains, DoesNotContain, StartsWith, DoesNotStartWith, EndsWith, DoesNotEndWith, Equals, DoesNotEqual }
		public enum TimeUnits				{ Days, Weeks, Months, Years }

		public Criteria						Criterion	{ get; set; }
		public ComparisonOperator			Operator	{ get; set; }
		/// <summary>
		/// Holds the date, the count or the text to compare against, depending on the criterion: a
		/// start date or span count for date rules, the search text for text rules, and a
		/// ProcessTypes name for ProcessingType.
		/// </summary>
		public string						Value1		{ get; set; }
		public string						Value2		{ get; set; }

		/// <summary>
		/// A new rule filters on processing date using a span of 100 days.
		/// </summary>
		public LogFilterItem()
		{
			Criterion	= Criteria.DateProcessed;
			Operator	= ComparisonOperator.DateIsEarlierThan;
			Value1		= "100"; //default to 100 days ago
			Value2		= TimeUnits.Days.ToString();
		}
		/// <summary>
		/// Builds the key RemoveDuplicates compares; the default rule gives
		/// "DateProcessed|DateIsEarlierThan|100|Days".
		/// </summary>
		public string GetHashValue()
		{
			return Criterion.ToString() + "|" + Operator.ToString() + "|" + Value1 + "|" + Value2;
		}
		/// <summary>
		/// The Status kind comes only from the ProcessingType criterion and is checked by
		/// processing type, so Operator is not consulted for it.
		/// </summary>
		public bool GetIsValid( ProcessedItem processedItem )
		{
			switch( GetComparisonType( Criterion ) )
			{
				case ComparisonKind.Date:	return GetIsValidDate( processedItem );
				case ComparisonKind.Text:	return GetIsValidText( processedItem );
				case ComparisonKind.Status:	return GetIsValidProcessingType( processedItem );
				default:	return false;
			}
		}
		public bool GetIsValidDate( ProcessedItem processedItem )
		{
			DateTime date = processedItem.ProcessedDate;

			// Received-date rules need the cached email; an item whose email info is not in the
			// cache fails the rule.
			if( Criterion == Criteria.DateReceived )
				if( EmailCache.Instance.TryGetEmailInfo( processedItem.EmailInfoId, out EmailInfo emailInfo ) )
					date = emailInfo.ReceivedDate;
				else
					return false;

			switch( Operator )
			{
				// Both ends are inclusive whole days. A value that doesn't parse leaves
				// DateTime.MinValue, so an unparsable start date opens the range at the earliest
				// date.
				case ComparisonOperator.DateIsBetween:
					DateTime date1 = DateTime.MinValue;
					DateTime date2 = DateTime.MinValue;

					DateTime.TryParse( Value1, out date1 );
					DateTime.TryParse( Value2, out date2 );

					date1 = new DateTime( date1.Year, date1.Month, date1.Day,  0,  0,  0 ); //set to start at 12:00:00am
					date2 = new DateTime( date2.Year, date2.Month, date2.Day, 23, 59, 59 ); //set to end at 11:59:59pm

					return date >= date1 && date <= date2;

				case ComparisonOperator.DateIsEarlierThan:
					// The cutoff is the end of today moved back by the span; the item passes when
					// its date is on or after that cutoff. With the default 100 days, anything
					// dated within the last 100 days passes.
					return GetWithAddedTimeSpan( new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59 ) ) <= date;

				case ComparisonOperator.DateIsLaterThan:
					// Same cutoff as above, but the item passes when its date is on or before it.
					return GetWithAddedTimeSpan( new DateTime( DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59 ) ) >= date;

				default:
					return false;
			}
		}
		/// <summary>
		/// Moves the given date back by Value1 units of Value2. Value1 "2" with Value2 "Months"
		/// gives date.AddMonths(-2). A non-numeric count falls back to 100 and an unknown unit
		/// falls back to Weeks, which differs from the constructor's Days.
		/// </summary>
		public DateTime GetWithAddedTimeSpan( DateTime date )
		{
			if( !int.TryParse( Value1, out int value1 ) )
				value1 = 100;

			// Negated so a positive count moves the date into the past; a negative count would
			// move it forward.
			value1 = -value1;
			
			if( !Enum.TryParse( Value2, out TimeUnits value2 ) )
				value2	= TimeUnits.Weeks;

			switch( value2 )
			{
				case TimeUnits.Days:	return date.AddDays(  value1 );
				case TimeUnits.Weeks:	return date.AddDays(  value1 * 7 );
				case TimeUnits.Months:	return date.AddMonths(value1 );
				case TimeUnits.Years:	return date.AddYears( value1 );
				default:	return date;
			}
		}
		/// <summary>
		/// The item fails whenever its email info is not cached, even for the ProfileName
		/// criterion, which does not read the email.
		/// </summary>
		public bool GetIsValidText( ProcessedItem processedItem )
		{
			if( EmailCache.Instance.TryGetEmailInfo( processedItem.EmailInfoId, out EmailInfo info ) )
			{
				string text =	Criterion == Criteria.Subject			?	info.Subject		:
								Criterion == Criteria.ProfileName		?	processedItem.ProfileName	:
								string.Empty;
				// A null subject or profile name is compared as empty text, so for example
				// DoesNotContain passes for it.
				text = text ?? string.Empty;

				// An empty search value places no constraint, so the rule passes whatever the
				// operator.
				if( string.IsNullOrEmpty( Value1 ) )
					return true;

				switch( Operator )
				{
					// These comparisons are case-sensitive.
					case ComparisonOperator.Contains:			return	text.Contains(	Value1 );
					case ComparisonOperator.DoesNotContain:		return !text.Contains(	Value1 );
					case ComparisonOperator.StartsWith:			return	text.StartsWith(Value1 );
					case ComparisonOperator.DoesNotStartWith:	return !text.StartsWith(Value1 );
					case ComparisonOperator.EndsWith:			return	text.EndsWith(	Value1 );
					case ComparisonOperator.DoesNotEndWith:		return !text.EndsWith(	Value1 );
					case ComparisonOperator.Equals:	return	text.Equals(	Value1 );
					case ComparisonOperator.DoesNotEqual:	return !text.Equals(	Value1 );
					default:	return false;
				}
			}

			return false;
		}
		/// <summary>
		/// Value1 is parsed as a TaskProcessStatus and falls back to Success. Equals passes when
		/// any of the item's joined tasks has that status, and DoesNotEqual passes when none of
		/// them does.
		/// </summary>
		public bool GetIsValidProcessingStatus( ProcessedItem processedItem )
		{
			TaskData.TaskProcessStatus taskProcessStatus = Enum.TryParse( Value1, out TaskProcessStatus _taskProcessStatus ) ? _taskProcessStatus : TaskData.TaskProcessStatus.Success;

			switch( Operator )
			{
				case ComparisonOperator.Equals:			return processedItem.GetTaskDataListJoined().Any(	task => task.ProcessStatus == taskProcessStatus );
				case ComparisonOperator.DoesNotEqual:	return processedItem.GetTaskDataListJoined().Any(	task => task.ProcessStatus == taskProcessStatus ) == false;
				default:								return false;
			}
		}
		public bool GetIsValidProcessingType( ProcessedItem processedItem )
		{
			// Value1 that doesn't parse falls back to All, which accepts every item.
			MailItemSorter.ProcessTypes processingType = Enum.TryParse( Value1, out MailItemSorter.ProcessTypes _processingType ) ? _processingType : MailItemSorter.ProcessTypes.All;

			switch( processingType )
			{
				case MailItemSorter.ProcessTypes.All:		return true;
				// Regular also matches items that were retried after a regular pass.
				case MailItemSorter.ProcessTypes.Regular:	return processedItem.ProcessType == ProcessedItem.ItemProcessType.Regular || processedItem.ProcessType == ProcessedItem.ItemProcessType.RegularRetried;
				// Every other process type matches only items of type Retry.
				default:									return processedItem.ProcessType == ProcessedItem.ItemProcessType.Retry;
			}
		}
		/// <summary>
		/// A criterion not listed here keeps the initial Date kind.
		/// </summary>
		public static ComparisonKind GetComparisonType( Criteria criterion )
		{
			ComparisonKind type = ComparisonKind.Date;

			switch( criterion )
			{
				case Criteria.DateProcessed:
				case Criteria.DateReceived:
					type = ComparisonKind.Date;
					break;

				case Criteria.Subject:
				case Criteria.ProfileName:
					type = ComparisonKind.Text;
					break;

				case Criteria.ProcessingType:
					type = ComparisonKind.Status;
					break;
			}

			return type;
		}
		/// <summary>
		/// These lists set which operators apply to each criterion; ProcessingType offers only
		/// Equals.
		/// </summary>
		public static List<ComparisonOperator> GetComparisonOperators( Criteria criterion )
		{
			List<ComparisonOperator> operators = new List<ComparisonOperator>();

			switch( GetComparisonType( criterion ) )
			{
				case ComparisonKind.Date:
					operators = new List<ComparisonOperator>()
					{
						ComparisonOperator.DateIsBetween,
						ComparisonOperator.DateIsEarlierThan,
						ComparisonOperator.DateIsLaterThan
					};
					break;

				case ComparisonKind.Text:
					operators = new List<ComparisonOperator>()
					{
						ComparisonOperator.Contains,
						ComparisonOperator.DoesNotContain,
						ComparisonOperator.StartsWith,
						ComparisonOperator.DoesNotStartWith,
						ComparisonOperator.EndsWith,
						ComparisonOperator.DoesNotEndWith,
						ComparisonOperator.Equals,
						ComparisonOperator.DoesNotEqual
					};
					break;

				case ComparisonKind.Status:
					operators = new List<ComparisonOperator>()
					{
						ComparisonOperator.Equals
					};
					break;
			}

			return operators;
		}
		/// <summary>
		/// An unlisted unit yields an empty caption.
		/// </summary>
		public static string GetTimeUnitCaption( TimeUnits timeUnit )
		{
			string caption = string.Empty;

			switch( timeUnit )
			{
				case TimeUnits.Days:	caption = ResourceText.DaysText();		break;
				case TimeUnits.Weeks:	caption = ResourceText.WeeksText();		break;
				case TimeUnits.Months:	caption = ResourceText.MonthsText();	break;
				case TimeUnits.Years:	caption = ResourceText.YearsText();		break;
			}

			return caption;
		}
		/// <summary>
		/// An unlisted criterion yields an empty caption.
		/// </summary>
		public static string GetCriteriaCaption( Criteria criterion )
		{
			string caption = string.Empty;

			switch( criterion )
			{
				case Criteria.DateProcessed:	caption = ResourceText.DateProcessedText();		break;
				case Criteria.DateReceived:		caption = ResourceText.DateReceivedText();		break;
				case Criteria.Subject:			caption = ResourceText.SubjectText();			break;
				case Criteria.ProcessingType:	caption = ResourceText.ProcessingTypeText();	break;
				case Criteria.ProfileName:		caption = ResourceText.ProfileNameText();		break;
			}

			return caption;
		}
		/// <summary>
		/// An unlisted operator yields an empty caption.
		/// </summary>
		public static string GetOperatorCaption( ComparisonOperator comparisonOperator )
		{
			string caption = string.Empty;

			switch( comparisonOperator )
			{
				case ComparisonOperator.DateIsBetween:						caption = ResourceText.DateIsBetweenText();					break;
				case ComparisonOperator.DateIsEarlierThan:					caption = ResourceText.DateIsEarlierThanText();				break;
				case ComparisonOperator.DateIsLaterThan:					caption = ResourceText.DateIsLaterThanText();				break;
				case ComparisonOperator.Contains:							caption = ResourceText.ContainsText();						break;
				case ComparisonOperator.DoesNotContain:						caption = ResourceText.DoesNotContainText();				break;
				case ComparisonOperator.StartsWith:							caption = ResourceText.StartsWithText();					break;
				case ComparisonOperator.DoesNotStartWith:					caption = ResourceText.DoesNotStartWithText();				break;
				case ComparisonOperator.EndsWith:							caption = ResourceText.EndsWithText();						break;
				case ComparisonOperator.DoesNotEndWith:						caption = ResourceText.DoesNotEndWithText();				break;
				case ComparisonOperator.Equals:								caption = ResourceText.EqualsText();						break;
				case ComparisonOperator.DoesNotEqual:						caption = ResourceText.DoesNotEqualText();					break;
			}

			return caption;
		}
	}
}
