/*
 * Converts a JSON filter object into a FilterSet. BuildFilterSet reads each criterion group from
 * the JSON and passes it to a helper for that kind of group. Each helper appends zero or more
 * FilterCriteria to filterSet.Criteria, so the order of the criteria follows the call order in
 * BuildFilterSet. All keys and comparison strings come from EncryptedStrings.Get. A group whose
 * mode string is missing, or equals the shared default returned for id 458637386, adds nothing.
 * The sender type group never becomes a criterion and can only add an entry to warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CysaVik;

public partial class ProfileImporterV3
{
	private FilterSet BuildFilterSet(JObject filterJson, List<string> warnings)
	{
		FilterSet filterSet = new FilterSet();
		// Missing or null falls back to false; the one value is passed to every text criterion
		// below.
		bool evaluateSpaces = filterJson.Value<bool?>(EncryptedStrings.Get(458638120)) ?? false;
		// Each call names one contains key and one not-contains key for the same property, so a
		// property can yield zero, one or two criteria.
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458729896), EncryptedStrings.Get(458731685), FilterProperty.Subject, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458729791), EncryptedStrings.Get(458731702), FilterProperty.SenderName, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458729763), EncryptedStrings.Get(458731714), FilterProperty.SenderAddress, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458731737), EncryptedStrings.Get(458731765), FilterProperty.RecipientName, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458731788), EncryptedStrings.Get(458731803), FilterProperty.RecipientAddress, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458638167), EncryptedStrings.Get(458638188), FilterProperty.AttachmentName, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458731837), EncryptedStrings.Get(458731840), FilterProperty.Body, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458731862), EncryptedStrings.Get(458731874), FilterProperty.MessageHeader, evaluateSpaces);
		AddTextCriteria(filterSet, filterJson, EncryptedStrings.Get(458638212), EncryptedStrings.Get(458638228), FilterProperty.FolderPath, evaluateSpaces);
		// The "as JObject" cast gives null for a missing or non-object value, and each helper
		// returns without adding anything on null.
		AddNumberCriterion(filterSet, filterJson[EncryptedStrings.Get(458638247)] as JObject, FilterProperty.AttachmentCount);
		AddDateCriterion(filterSet, filterJson[EncryptedStrings.Get(458638269)] as JObject);
		AddReadStatusCriterion(filterSet, filterJson[EncryptedStrings.Get(458638272)] as JObject);
		AddRepliedStatusCriterion(filterSet, filterJson[EncryptedStrings.Get(458638302)] as JObject);
		AddCategoryCriteria(filterSet, filterJson[EncryptedStrings.Get(458638325)] as JObject, filterJson[EncryptedStrings.Get(458637317)] as JObject);
		AddImportanceCriterion(filterSet, filterJson[EncryptedStrings.Get(458637335)] as JObject);
		// A sender type whose state differs from the default is not mapped to any criterion; it
		// only adds a warning entry.
		if (filterJson[EncryptedStrings.Get(458637347)] is JObject senderTypeJson
			&& (senderTypeJson.Value<string>(EncryptedStrings.Get(458637369)) ?? EncryptedStrings.Get(458637386)) != EncryptedStrings.Get(458637386))
		{
			AddEntry(warnings, SharedGlobalStrings.Import_FilterSenderEmailTypeNichtUnterstuetzt);
		}
		AddFlaggedStatusCriterion(filterSet, filterJson[EncryptedStrings.Get(458637405)] as JObject);
		// The e-invoice entry can be a bare value or an object that repeats the same key inside
		// it, so both shapes are read.
		JToken eInvoiceToken = filterJson[EncryptedStrings.Get(458637422)];
		JObject eInvoiceJson = eInvoiceToken as JObject;
		string eInvoiceType = (eInvoiceJson == null
			? GetJValueString(eInvoiceToken)
			: GetJValueString(eInvoiceJson[EncryptedStrings.Get(458637422)])) ?? EncryptedStrings.Get(458637386);
		if (eInvoiceType != EncryptedStrings.Get(458637386))
		{
			// For a bare value eInvoiceJson is null, so the ?. yields null and the comparison
			// falls back to its default. That default becomes Equals unless it matches the
			// not-equals string.
			string comparison = GetJValueString(eInvoiceJson?[EncryptedStrings.Get(458637433)]) ?? EncryptedStrings.Get(458637448);
			FilterEInvoiceSettings.EInvoiceType type;
			if (eInvoiceType == EncryptedStrings.Get(458699985))
			{
				type = FilterEInvoiceSettings.EInvoiceType.ZUGFeRD;
			}
			else if (eInvoiceType == EncryptedStrings.Get(458700007))
			{
				type = FilterEInvoiceSettings.EInvoiceType.XRechnung;
			}
			else
			{
				// A type string that matches neither compared value, including any unknown text,
				// maps to Any rather than being rejected.
				type = FilterEInvoiceSettings.EInvoiceType.Any;
			}
			filterSet.Criteria.Add(new FilterCriteria
			{
				Property = FilterProperty.EInvoiceType,
				Operator = (comparison == EncryptedStrings.Get(458637471)) ? FilterOperator.NotEquals : FilterOperator.Equals,
				EInvoiceSettings = new FilterEInvoiceSettings
				{
					Type = type
				}
			});
		}
		return filterSet;
	}

	private void AddTextCriteria(FilterSet filterSet, JObject filterJson, string containsKey, string notContainsKey, FilterProperty property, bool evaluateSpaces)
	{
		// A missing key gives null, which becomes empty, and IsNullOrEmpty then skips that
		// criterion.
		string containsText = filterJson.Value<string>(containsKey) ?? string.Empty;
		string notContainsText = filterJson.Value<string>(notContainsKey) ?? string.Empty;
		if (!string.IsNullOrEmpty(containsText))
		{
			filterSet.Criteria.Add(new FilterCriteria
			{
				Property = property,
				Operator = FilterOperator.Contains,
				TextValue = containsText,
				EvaluateLeadingAndTrailingSpaces = evaluateSpaces
			});
		}
		// This check is separate from the contains check, so a single property can carry both a
		// Contains and a DoesNotContain criterion.
		if (!string.IsNullOrEmpty(notContainsText))
		{
			filterSet.Criteria.Add(new FilterCriteria
			{
				Property = property,
				Operator = FilterOperator.DoesNotContain,
				TextValue = notContainsText,
				EvaluateLeadingAndTrailingSpaces = evaluateSpaces
			});
		}
	}

	private void AddNumberCriterion(FilterSet filterSet, JObject numberJson, FilterProperty property)
	{
		if (numberJson == null)
		{
			return;
		}
		// The comparison key and default sentinel are the same ones used by the date and e-invoice
		// groups.
		string comparison = numberJson.Value<string>(EncryptedStrings.Get(458637433)) ?? EncryptedStrings.Get(458637386);
		if (comparison == EncryptedStrings.Get(458637386))
		{
			return;
		}
		// Both bounds are always set, whatever the operator, with defaults of 0 and 2. For
		// example, a JSON holding only a between comparison produces Between with Value1 0 and
		// Value2 2.
		FilterNumberSettings numberSettings = new FilterNumberSettings
		{
			Value1 = numberJson.Value<int?>(EncryptedStrings.Get(458637502)) ?? 0,
			Value2 = numberJson.Value<int?>(EncryptedStrings.Get(458637507)) ?? 2
		};
		FilterOperator filterOperator;
		if (comparison == EncryptedStrings.Get(458637520))
		{
			filterOperator = FilterOperator.LessThan;
		}
		else if (comparison == EncryptedStrings.Get(458637558))
		{
			filterOperator = FilterOperator.GreaterThan;
		}
		else if (comparison == EncryptedStrings.Get(458637568))
		{
			filterOperator = FilterOperator.Between;
		}
		else
		{
			// Any comparison string that is not the default and matches none of the three above
			// falls back to Equals.
			filterOperator = FilterOperator.Equals;
		}
		filterSet.Criteria.Add(new FilterCriteria
		{
			Property = property,
			Operator = filterOperator,
			NumberSettings = numberSettings
		});
	}

	private void AddDateCriterion(FilterSet filterSet, JObject dateJson)
	{
		if (dateJson == null)
		{
			return;
		}
		string comparison = dateJson.Value<string>(EncryptedStrings.Get(458637433)) ?? EncryptedStrings.Get(458637386);
		if (comparison == EncryptedStrings.Get(458637386))
		{
			return;
		}
		FilterDateSettings dateSettings = new FilterDateSettings();
		// Period text that matches none of the three compared strings, including the fallback,
		// maps to Weeks in the else branch.
		string periodText = dateJson.Value<string>(EncryptedStrings.Get(458637590)) ?? EncryptedStrings.Get(458637595);
		FilterDateSettings.DatePeriod period;
		if (periodText == EncryptedStrings.Get(458637615))
		{
			period = FilterDateSettings.DatePeriod.Days;
		}
		else if (periodText == EncryptedStrings.Get(458637618))
		{
			period = FilterDateSettings.DatePeriod.Months;
		}
		else if (periodText == EncryptedStrings.Get(458637639))
		{
			period = FilterDateSettings.DatePeriod.Years;
		}
		else
		{
			period = FilterDateSettings.DatePeriod.Weeks;
		}
		dateSettings.Period = period;
		// A missing amount defaults to 1, so an entry with only a comparison means one unit of the
		// chosen period.
		dateSettings.Value = dateJson.Value<int?>(EncryptedStrings.Get(458637643)) ?? 1;
		// TryParse uses the current culture and fails on null or unparsable text. On failure
		// DateFrom and DateTo keep whatever FilterDateSettings starts with, and no warning is
		// added.
		if (DateTime.TryParse(dateJson.Value<string>(EncryptedStrings.Get(458637663)), out var dateFrom))
		{
			dateSettings.DateFrom = dateFrom;
		}
		if (DateTime.TryParse(dateJson.Value<string>(EncryptedStrings.Get(458637678)), out var dateTo))
		{
			dateSettings.DateTo = dateTo;
		}
		FilterOperator filterOperator;
		// The between comparison string is the same one used by AddNumberCriterion. Any other
		// non-default comparison becomes OlderThan.
		if (comparison == EncryptedStrings.Get(458637699))
		{
			filterOperator = FilterOperator.NewerThan;
		}
		else if (comparison == EncryptedStrings.Get(458637568))
		{
			filterOperator = FilterOperator.DateBetween;
		}
		else
		{
			filterOperator = FilterOperator.OlderThan;
		}
		filterSet.Criteria.Add(new FilterCriteria
		{
			Property = FilterProperty.Date,
			Operator = filterOperator,
			DateSettings = dateSettings
		});
	}

	private void AddReadStatusCriterion(FilterSet filterSet, JObject readJson)
	{
		if (readJson == null)
		{
			return;
		}
		// The state key is the same one read for sender type, replied and flagged status.
		string state = readJson.Value<string>(EncryptedStrings.Get(458637369)) ?? EncryptedStrings.Get(458637386);
		if (state == EncryptedStrings.Get(458637386))
		{
			return;
		}
		// Operator and ExpectedValue are derived from the same test. Any non-default state other
		// than the matched string gives IsFalse with ExpectedValue false.
		filterSet.Criteria.Add(new FilterCriteria
		{
			Property = FilterProperty.ReadStatus,
			Operator = ((state == EncryptedStrings.Get(458637715)) ? FilterOperator.IsTrue : FilterOperator.IsFalse),
			FlagSettings = new FilterFlagSettings
			{
				ExpectedValue = (state == EncryptedStrings.Get(458637715))
			}
		});
	}

	private void AddRepliedStatusCriterion(FilterSet filterSet, JObject repliedJson)
	{
		if (repliedJson == null)
		{
			return;
		}
		string state = repliedJson.Value<string>(EncryptedStrings.Get(458637369)) ?? EncryptedStrings.Get(458637386);
		if (state == EncryptedStrings.Get(458637386))
		{
			return;
		}
		// This follows the read-status pattern, with its own matched string deciding IsTrue versus
		// IsFalse.
		filterSet.Criteria.Add(new FilterCriteria
		{
			Property = FilterProperty.RepliedStatus,
			Operator = ((state == EncryptedStrings.Get(458637734)) ? FilterOperator.IsTrue : FilterOperator.IsFalse),
			FlagSettings = new FilterFlagSettings
			{
				ExpectedValue = (state == EncryptedStrings.Get(458637734))
			}
		});
	}

	private void AddFlaggedStatusCriterion(FilterSet filterSet, JObject flaggedJson)
	{
		if (flaggedJson == null)
		{
			return;
		}
		string state = flaggedJson.Value<string>(EncryptedStrings.Get(458637369)) ?? EncryptedStrings.Get(458637386);
		if (state == EncryptedStrings.Get(458637386))
		{
			return;
		}
		// The test is computed once, so Operator and ExpectedValue cannot disagree.
		bool isFlagged = state == EncryptedStrings.Get(458637748);
		filterSet.Criteria.Add(new FilterCriteria
		{
			Property = FilterProperty.FlaggedStatus,
			Operator = (isFlagged ? FilterOperator.IsTrue : FilterOperator.IsFalse),
			FlagSettings = new FilterFlagSettings
			{
				ExpectedValue = isFlagged
			}
		});
	}

	private void AddCategoryCriteria(FilterSet filterSet, JObject includeJson, JObject excludeJson)
	{
		// The include and exclude groups read their arrays under the same key. A missing value, a
		// non-array value or an empty array adds no criterion.
		if (includeJson != null && includeJson[EncryptedStrings.Get(458637767)] is JArray includedCategories && includedCategories.Count > 0)
		{
			filterSet.Criteria.Add(new FilterCriteria
			{
				Property = FilterProperty.Category,
				Operator = FilterOperator.InList,
				CategorySettings = new FilterCategorySettings
				{
					Categories = includedCategories.Select((JToken category) => GetJValueString(category)).ToList()
				}
			});
		}
		// This is independent of the include branch, so one FilterSet can hold both an InList and
		// a NotInList category criterion.
		if (excludeJson != null && excludeJson[EncryptedStrings.Get(458637767)] is JArray excludedCategories && excludedCategories.Count > 0)
		{
			filterSet.Criteria.Add(new FilterCriteria
			{
				Property = FilterProperty.Category,
				Operator = FilterOperator.NotInList,
				CategorySettings = new FilterCategorySettings
				{
					Categories = excludedCategories.Select((JToken category) => GetJValueString(category)).ToList()
				}
			});
		}
	}
}
