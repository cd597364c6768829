/*
 * Decides whether an email message satisfies a FilterSet. Active criteria are split into groups,
 * either one group per criterion in Or mode or by the Or connectors between criteria, and the set
 * matches as soon as every evaluated criterion of some group passes. With no active criteria,
 * Evaluate always matches. Evaluate, EvaluateForPendingDecision and
 * MatchesOnlyBlockedByUnmetOlderThan all run EvaluateCore with different skip flags. Explain walks
 * the same groups but records per-group results instead of stopping early, and EvaluateCriterion
 * dispatches each criterion by property to a matcher that shares one FilterTextMatcher for text
 * comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
	/// <summary>
	/// Core filter evaluator. Evaluates email messages against filter criteria.
	/// 
	/// Logic: Criteria are grouped by OR connector. All criteria within a group must match (AND).
	/// Any group that matches means the filter matches (OR across groups).
	/// </summary>
	public class FilterEvaluator
	{
		/// <summary>
		/// Used by the text, recipient and attachment-name matchers; it is created once per
		/// evaluator in the constructors.
		/// </summary>
		private readonly FilterTextMatcher textMatcher;

		public FilterEvaluator()
		{
			textMatcher = new FilterTextMatcher();
		}

		/// <summary>
		/// Same as the default constructor, but sets the text matcher's FilterListProvider to the
		/// given provider.
		/// </summary>
		public FilterEvaluator(FilterTextMatcher.IFilterListProvider filterListProvider)
		{
			textMatcher = new FilterTextMatcher { FilterListProvider = filterListProvider };
		}

		/// <summary>
		/// Full evaluation: every active criterion of a group is checked and none is skipped.
		/// </summary>
		public bool Evaluate(FilterSet filterSet, EmailMessage email)
		{
			return EvaluateCore(filterSet, email, false, false);
		}

		/// <summary>
		/// Optimistic evaluation that skips volatile status properties, criteria flagged
		/// EvaluateValueAfterPostponement, and Date OlderThan. A group passes if all its remaining
		/// criteria pass, and a group made only of skipped criteria also passes.
		/// </summary>
		public bool EvaluateForPendingDecision(FilterSet filterSet, EmailMessage email)
		{
			return EvaluateCore(filterSet, email, true, false);
		}

		/// <summary>
		/// True only when three things hold: the message fails full evaluation, the set has at
		/// least one active Date OlderThan criterion, and the message would match with all
		/// OlderThan criteria ignored.
		/// </summary>
		public bool MatchesOnlyBlockedByUnmetOlderThan(FilterSet filterSet, EmailMessage email)
		{
			if (filterSet?.Criteria == null) return false;

			// A message that already matches is not blocked by anything, so the answer is false.
			if (EvaluateCore(filterSet, email, false, false)) return false;

			// Without an active OlderThan criterion, ignoring such criteria cannot change the
			// outcome.
			if (!filterSet.Criteria.Any(criterion => criterion != null && criterion.Active && criterion.Property == FilterProperty.Date && criterion.Operator == FilterOperator.OlderThan))
			{
				return false;
			}

			return EvaluateCore(filterSet, email, false, true);
		}

		/// <summary>
		/// These four status properties are the ones skipped in deferred evaluation and in
		/// optimistic Explain.
		/// </summary>
		public static bool IsVolatileStatusProperty(FilterProperty property)
		{
			return property is FilterProperty.ReadStatus or FilterProperty.RepliedStatus or FilterProperty.Category or FilterProperty.FlaggedStatus;
		}

		/// <summary>
		/// Criteria within a group are ANDed and groups are ORed. The two flags choose which
		/// criteria count as passing without being evaluated.
		/// </summary>
		private bool EvaluateCore(FilterSet filterSet, EmailMessage email, bool skipDeferredCriteria, bool ignoreOlderThan)
		{
			List<FilterCriteria> list = (from c in filterSet.Criteria
				where c.Active
				select c).ToList();
			// No active criteria means nothing can reject the message.
			if (list.Count == 0) return true;

			List<List<FilterCriteria>> list2;

			list2 = GetGroups(filterSet, list);

			foreach (List<FilterCriteria> group in list2)
			{
				bool groupMatched = true;
				foreach (FilterCriteria criterion in group)
				{
					// Date with OlderThan is singled out by both skip flags below.
					bool isUserControlledAgeCriterion = criterion.Property == FilterProperty.Date && criterion.Operator == FilterOperator.OlderThan;
					// A skipped criterion counts as passed, so it never breaks its group.
					if (skipDeferredCriteria && (IsVolatileStatusProperty(criterion.Property) || criterion.EvaluateValueAfterPostponement || isUserControlledAgeCriterion))
					{
						continue;
					}

					if (ignoreOlderThan && isUserControlledAgeCriterion)
					{
						continue;
					}

					// The first failing criterion ends the group, and the remaining criteria in it
					// are not evaluated.
					if (!EvaluateCriterion(criterion, email))
					{
						groupMatched = false;
						break;
					}
				}

				// Any fully passing group decides the result at once, so later groups are not
				// evaluated.
				if (groupMatched) return true;
			}

			return false;
		}

		/// <summary>
		/// Every criterion of every group is evaluated and recorded, so the report shows all
		/// failures rather than stopping at the first. optimisticVolatile skips the same criteria
		/// as EvaluateForPendingDecision, and there is no counterpart of ignoreOlderThan here.
		/// </summary>
		public FilterEvaluationReport Explain(FilterSet filterSet, EmailMessage email, bool optimisticVolatile = false)
		{
			FilterEvaluationReport report = new FilterEvaluationReport();
			// A null set, a null criteria list and null entries all yield an empty list here,
			// which is reported as a match.
			List<FilterCriteria> list = filterSet?.Criteria?.Where(criterion => criterion != null && criterion.Active).ToList() ?? [];

			if (list.Count == 0)
			{
				report.Matched = true;
				return report;
			}

			List<List<FilterCriteria>> list2 = GetGroups(filterSet, list);
			int num = 0;

			foreach (List<FilterCriteria> group in list2)
			{
				// Group indices in the report start at 1.
				FilterGroupReport filterGroupReport = new FilterGroupReport
				{
					Index = ++num
				};

				foreach (FilterCriteria criterion in group)
				{
					// Criteria receives every criterion of the group, and Skipped and Failed hold
					// subsets of it.
					filterGroupReport.Criteria.Add(criterion);
					bool isUserControlledAgeCriterion = criterion.Property == FilterProperty.Date && criterion.Operator == FilterOperator.OlderThan;
					if (optimisticVolatile && (IsVolatileStatusProperty(criterion.Property) || criterion.EvaluateValueAfterPostponement || isUserControlledAgeCriterion))
					{
						filterGroupReport.Skipped.Add(criterion);
						continue;
					}

					if (!EvaluateCriterion(criterion, email))
					{
						filterGroupReport.Failed.Add(criterion);
					}
				}

				report.Groups.Add(filterGroupReport);
			}

			// The overall match is decided by each group report's own Matched value.
			report.Matched = report.Groups.Any(filterGroupReport => filterGroupReport.Matched);
			return report;
		}

		/// <summary>
		/// Splits a flat list of criteria into AND-groups based on OR connectors.
		/// </summary>
		/// <summary>
		/// In Or mode every active criterion is its own group; the connectors the user set on the
		/// criteria are left as they are for And mode.
		/// </summary>
		private static List<List<FilterCriteria>> GetGroups(FilterSet filterSet, List<FilterCriteria> criteria)
		{
			// In Or mode each criterion forms a single-item group, so one passing criterion
			// matches the whole set.
			return filterSet.Logic == FilterSet.LogicMode.Or
				? criteria.Select(criterion => new List<FilterCriteria> { criterion }).ToList()
				: SplitIntoAndGroups(criteria);
		}

		/// <summary>
		/// Starts a new group at each criterion whose Connector is Or, and the first criterion's
		/// connector is ignored. For example, A, B(Or), C(And), D(Or) gives [[A], [B, C], [D]].
		/// Empty input gives an empty list.
		/// </summary>
		public static List<List<FilterCriteria>> SplitIntoAndGroups(List<FilterCriteria> criteria)
		{
			List<List<FilterCriteria>> result = [];

			if (criteria.Count == 0) return result;

			List<FilterCriteria> currentGroup = [criteria[0]];

			for (int i = 1; i < criteria.Count; i++)
			{
				if (criteria[i].Connector == FilterLogicConnector.Or)
				{
					result.Add(currentGroup);
					currentGroup = [];
				}

				currentGroup.Add(criteria[i]);
			}

			result.Add(currentGroup);
			return result;
		}

		/// <summary>
		/// Calculates group indices for display: consecutive AND-criteria share an index.
		/// Returns a list parallel to the input criteria, where each value is the 0-based group number.
		/// </summary>
		public static List<int> CalculateGroupIndices(List<FilterCriteria> criteria)
		{
			// Uses the same Or rule as SplitIntoAndGroups, so index k belongs to its k-th group.
			// The example A, B(Or), C(And), D(Or) gives [0, 1, 1, 2].
			List<int> groupIndices = [];

			if (criteria.Count == 0) return groupIndices;

			int currentGroup = 0;
			groupIndices.Add(currentGroup);

			for (int i = 1; i < criteria.Count; i++)
			{
				if (criteria[i].Connector == FilterLogicConnector.Or)
				{
					currentGroup++;
				}

				groupIndices.Add(currentGroup);
			}

			return groupIndices;
		}

		/// <summary>
		/// Gets the total number of AND-groups in the criteria list.
		/// </summary>
		public static int GetTotalGroupCount(List<FilterCriteria> criteria)
		{
			if (criteria.Count == 0) return 0;

			List<int> indices = CalculateGroupIndices(criteria);
			// The last index is the highest group number, so adding one gives the count; for the
			// example above, 2 + 1 = 3 groups.
			return indices.Count > 0 ? indices[^1] + 1 : 0;
		}

		/// <summary>
		/// Maps each property to its matcher, and any unhandled property counts as a match. A
		/// missing sender becomes an empty string. Attachment count and HasAttachments consider
		/// only non-inline attachments.
		/// </summary>
		public bool EvaluateCriterion(FilterCriteria criteria, EmailMessage email)
		{
			return criteria.Property switch
			{
				FilterProperty.Subject => MatchText(criteria, email.Subject),
				FilterProperty.SenderName => MatchText(criteria, email.Sender?.Name ?? string.Empty),
				FilterProperty.SenderAddress => MatchText(criteria, email.Sender?.Address ?? string.Empty),
				FilterProperty.Body => MatchText(criteria, email.GetBodyText()),
				FilterProperty.MessageHeader => MatchText(criteria, email.RawHeaders),
				FilterProperty.FolderPath => MatchText(criteria, email.FolderPath),
				FilterProperty.RecipientName => MatchRecipients(criteria, email, r => r.Name),
				FilterProperty.RecipientAddress => MatchRecipients(criteria, email, r => r.Address),
				FilterProperty.AttachmentName => MatchAttachmentName(criteria, email),
				FilterProperty.AttachmentSize => MatchAttachmentSize(criteria, email),
				FilterProperty.AttachmentCount => MatchCount(criteria, email.Attachments?.Count(a => !a.IsInline) ?? 0),
				FilterProperty.Date => MatchDate(criteria, email),
				FilterProperty.ReadStatus => MatchStatus(criteria, email.IsRead),
				FilterProperty.RepliedStatus => MatchStatus(criteria, email.IsReplied),
				FilterProperty.FlaggedStatus => MatchStatus(criteria, email.IsFlagged),
				FilterProperty.Importance => MatchImportance(criteria, email),
				FilterProperty.Category => MatchCategory(criteria, email),
				FilterProperty.HasAttachments => MatchFlag(criteria, email.Attachments?.Any(a => !a.IsInline) == true),
				FilterProperty.IsSigned => MatchFlag(criteria, email.IsSigned),
				FilterProperty.IsEncrypted => MatchFlag(criteria, email.IsEncrypted),
				FilterProperty.IsSignatureValid => MatchFlag(criteria, email.IsSignatureValid),
				FilterProperty.IsSignatureChainTrusted => MatchFlag(criteria, email.IsSignatureChainTrusted),
				FilterProperty.EInvoiceType => MatchEInvoice(criteria, email),
				FilterProperty.MailType => MatchMailType(criteria, email),
				FilterProperty.RecipientType => MatchRecipientType(criteria, email),
				_ => true
			};
		}

		#region Text evaluation

		private bool MatchText(FilterCriteria criteria, string value)
		{
			// A null value is compared as an empty string.
			return textMatcher.IsMatch(criteria.TextValue, value ?? string.Empty, criteria.Operator, criteria.EvaluateLeadingAndTrailingSpaces);
		}

		private bool MatchRecipients(FilterCriteria criteria, EmailMessage email, Func<EmailAddress, string> selector)
		{
			var recipients = email.GetAllRecipients();

			// With no recipients, the criterion is tested once against an empty string with its
			// original operator, so the matcher's empty-string result decides negative operators
			// too.
			if (recipients.Count == 0)
			{
				return textMatcher.IsMatch(criteria.TextValue, string.Empty, criteria.Operator, criteria.EvaluateLeadingAndTrailingSpaces);
			}

			// For negative operators, use "None" semantics: ALL recipients must NOT match the positive variant.
			// E.g., DoesNotContain "x" means: no recipient contains "x".
			bool isNegativeOperator = criteria.Operator == FilterOperator.DoesNotContain
				|| criteria.Operator == FilterOperator.DoesNotEqual
				|| criteria.Operator == FilterOperator.DoesNotStartWith
				|| criteria.Operator == FilterOperator.DoesNotEndWith;

			// Negative operators are turned into their positive form so the loop below can look
			// for any hit. For example, DoesNotContain "x" with recipients "ax" and "b" fails
			// because "ax" contains "x".
			FilterOperator effectiveOperator;
			if (isNegativeOperator)
			{
				effectiveOperator = criteria.Operator switch
				{
					FilterOperator.DoesNotContain => FilterOperator.Contains,
					FilterOperator.DoesNotEqual => FilterOperator.IsEqualTo,
					FilterOperator.DoesNotStartWith => FilterOperator.StartsWith,
					FilterOperator.DoesNotEndWith => FilterOperator.EndsWith,
					_ => criteria.Operator
				};
			}
			else
			{
				effectiveOperator = criteria.Operator;
			}

			if (!isNegativeOperator)
			{
				// Positive: ANY recipient matches
				foreach (EmailAddress emailAddress in recipients)
				{
					string value = selector(emailAddress) ?? string.Empty;
					if (textMatcher.IsMatch(criteria.TextValue, value, effectiveOperator, criteria.EvaluateLeadingAndTrailingSpaces))
					{
						return true;
					}
				}
				return false;
			}
			else
			{
				// Negative: ALL recipients must NOT match the positive operator
				foreach (EmailAddress emailAddress2 in recipients)
				{
					string value2 = selector(emailAddress2) ?? string.Empty;
					if (textMatcher.IsMatch(criteria.TextValue, value2, effectiveOperator, criteria.EvaluateLeadingAndTrailingSpaces))
					{
						return false;
					}
				}
				return true;
			}
		}

		#endregion

		#region Attachment evaluation

		private bool MatchAttachmentName(FilterCriteria criteria, EmailMessage email)
		{
			// Only non-inline attachments count. With none, the criterion fails for every
			// operator, negative ones included.
			var attachments = email.Attachments?.Where(attachment => !attachment.IsInline).ToList();
			
			if (attachments == null || attachments.Count == 0)
			{
				return false;
			}

			// Check if any attachment name matches the criteria
			// For negative operators (DoesNotContain), all attachments must not match
			bool isNegativeOperator = criteria.Operator == FilterOperator.DoesNotContain 
				|| criteria.Operator == FilterOperator.DoesNotEqual
				|| criteria.Operator == FilterOperator.DoesNotStartWith
				|| criteria.Operator == FilterOperator.DoesNotEndWith;

			// Negative operators are applied as given, so requiring every attachment to pass
			// equals requiring that no attachment matches the positive form.
			if (isNegativeOperator)
			{
				return attachments.All(attachment => textMatcher.IsMatch(criteria.TextValue, attachment.FileName ?? string.Empty, criteria.Operator, criteria.EvaluateLeadingAndTrailingSpaces));
			}
			else
			{
				return attachments.Any(attachment => textMatcher.IsMatch(criteria.TextValue, attachment.FileName ?? string.Empty, criteria.Operator, criteria.EvaluateLeadingAndTrailingSpaces));
			}
		}

		private bool MatchAttachmentSize(FilterCriteria criteria, EmailMessage email)
		{
			// Uses the largest non-inline attachment. With none the size is 0, so LessThan with
			// any positive limit matches.
			long maxAttachmentSize = email.Attachments?
				.Where(a => !a.IsInline).Any() == true
				? email.Attachments.Where(a => !a.IsInline).Max(a => a.Size)
				: 0;

			return MatchSize(criteria, maxAttachmentSize);
		}

		private bool MatchSize(FilterCriteria criteria, long size)
		{
			// Without size settings the criterion places no restriction on the message.
			if (criteria.SizeSettings == null)
			{
				return true;
			}

			long value1InBytes = criteria.SizeSettings.GetValue1InBytes();
			long value2InBytes = criteria.SizeSettings.GetValue2InBytes();

			// Between is inclusive and accepts the limits in either order: limits of 10 and 5
			// bytes accept sizes 5 through 10.
			return criteria.Operator switch
			{
				FilterOperator.LessThan => size < value1InBytes,
				FilterOperator.GreaterThan => size > value1InBytes,
				FilterOperator.Equals => size == value1InBytes,
				FilterOperator.Between => size >= Math.Min(value1InBytes, value2InBytes) && size <= Math.Max(value1InBytes, value2InBytes),
				_ => true
			};
		}

		private bool MatchCount(FilterCriteria criteria, int count)
		{
			// Without number settings any count passes. Between is inclusive with limits in either
			// order, so 3 and 1 accept 1, 2 and 3.
			if (criteria.NumberSettings == null)
			{
				return true;
			}

			int value1 = criteria.NumberSettings.Value1;
			int value2 = criteria.NumberSettings.Value2;

			return criteria.Operator switch
			{
				FilterOperator.Equals => count == value1,
				FilterOperator.NotEquals => count != value1,
				FilterOperator.LessThan => count < value1,
				FilterOperator.GreaterThan => count > value1,
				FilterOperator.Between => count >= Math.Min(value1, value2) && count <= Math.Max(value1, value2),
				_ => true
			};
		}

		#endregion

		#region Date evaluation

		private bool MatchDate(FilterCriteria criteria, EmailMessage email)
		{
			if (criteria.DateSettings == null)
			{
				return true;
			}

			// A ReceivedDate equal to DateTime.MinValue is taken as unset, and SentDate is used
			// instead.
			DateTime messageDate = email.ReceivedDate;
			if (messageDate == DateTime.MinValue)
			{
				messageDate = email.SentDate;
			}

			// NewerThan and OlderThan compare full timestamps against the adjusted date and both
			// include equality. DateBetween compares calendar dates only, inclusive at both ends.
			return criteria.Operator switch
			{
				FilterOperator.NewerThan => messageDate.AsLocal() >= criteria.DateSettings.GetAdjustedDate(),
				FilterOperator.OlderThan => messageDate.AsLocal() <= criteria.DateSettings.GetAdjustedDate(),
				FilterOperator.DateBetween => messageDate.AsLocal().Date >= criteria.DateSettings.DateFrom.Date && messageDate.AsLocal().Date <= criteria.DateSettings.DateTo.Date,
				_ => true
			};
		}

		#endregion

		#region Boolean evaluation

		private bool MatchStatus(FilterCriteria criteria, bool value)
		{
			// Any operator other than IsFalse tests whether the status is set.
			return criteria.Operator switch
			{
				FilterOperator.IsTrue => value,
				FilterOperator.IsFalse => !value,
				_ => value
			};
		}

		#endregion

		#region Importance evaluation

		private bool MatchImportance(FilterCriteria criteria, EmailMessage email)
		{
			if (criteria.ImportanceSettings == null)
			{
				return true;
			}

			// Operators other than NotEquals behave like Equals.
			return criteria.Operator switch
			{
				FilterOperator.Equals => email.Importance == criteria.ImportanceSettings.Importance,
				FilterOperator.NotEquals => email.Importance != criteria.ImportanceSettings.Importance,
				_ => email.Importance == criteria.ImportanceSettings.Importance
			};
		}

		#endregion

		#region Category evaluation

		private bool MatchCategory(FilterCriteria criteria, EmailMessage email)
		{
			// With no configured categories, the criterion imposes no condition.
			if (criteria.CategorySettings == null || criteria.CategorySettings.Categories.Count == 0)
			{
				return true;
			}

			// A message without categories never satisfies InList and always satisfies NotInList.
			List<string> messageCategories = email.Categories ?? [];

			// Names are compared ignoring case, and one shared category is enough for InList.
			return criteria.Operator switch
			{
				FilterOperator.InList => criteria.CategorySettings.Categories.Any(filterCategory => messageCategories.Any(messageCategory => string.Equals(messageCategory, filterCategory, StringComparison.OrdinalIgnoreCase))),
				FilterOperator.NotInList => !criteria.CategorySettings.Categories.Any(filterCategory => messageCategories.Any(messageCategory => string.Equals(messageCategory, filterCategory, StringComparison.OrdinalIgnoreCase))),
				_ => true
			};
		}

		#endregion

		#region Boolean evaluation (Status)

		private bool MatchFlag(FilterCriteria criteria, bool value)
		{
			// Any operator other than IsFalse tests whether the flag is set.
			return criteria.Operator switch
			{
				FilterOperator.IsTrue => value,
				FilterOperator.IsFalse => !value,
				_ => value
			};
		}

		#endregion

		#region Special Action evaluation

		private bool MatchEInvoice(FilterCriteria criteria, EmailMessage email)
		{
			// Where is lazy, so the Any below stops at the first attachment that passes and later
			// attachments are not validated.
			var attachments = email.Attachments?.Where(attachment =>
			{
				// Attachments without content are never counted.
				if (attachment.Content == null || attachment.Content.Length == 0)
				{
					return false;
				}

				string extension = System.IO.Path.GetExtension(attachment.FileName ?? string.Empty).ToLowerInvariant();
				// Without settings, the type defaults to the value a new FilterEInvoiceSettings
				// holds.
				var type = criteria.EInvoiceSettings?.Type ?? new FilterEInvoiceSettings().Type;
				// ZUGFeRD accepts only .pdf, XRechnung only .xml, and Any accepts either. The
				// extension is lower-cased first, so .PDF also counts.
				if (type == FilterEInvoiceSettings.EInvoiceType.ZUGFeRD && extension != ".pdf")
				{
					return false;
				}
				if (type == FilterEInvoiceSettings.EInvoiceType.XRechnung && extension != ".xml")
				{
					return false;
				}
				if (type == FilterEInvoiceSettings.EInvoiceType.Any && extension != ".pdf" && extension != ".xml")
				{
					return false;
				}

				return EInvoiceValidator.GetIsValidInvoice(attachment.Content);
			});

			bool hasAttachment = attachments?.Any() == true;

			// IsEqualTo and Contains require a valid invoice attachment, and every other operator
			// requires that there is none.
			return criteria.Operator == FilterOperator.IsEqualTo || criteria.Operator == FilterOperator.Contains
				? hasAttachment
				: !hasAttachment;
		}

		private bool MatchMailType(FilterCriteria criteria, EmailMessage email)
		{
			// Missing settings fall back to the default type of a new FilterMailTypeSettings. Only
			// DoesNotContain inverts the comparison.
			var mailType = criteria.MailTypeSettings?.Type ?? new FilterMailTypeSettings().Type;
			bool is_correct = email.GetMailType() == mailType;
			return criteria.Operator == FilterOperator.DoesNotContain
				? !is_correct
				: is_correct;
		}

		private bool MatchRecipientType(FilterCriteria criteria, EmailMessage email)
		{
			string value = criteria.TextValue ?? string.Empty;

			// An empty or blank token list imposes no condition.
			if (string.IsNullOrWhiteSpace(value))
			{
				return true;
			}

			bool matchesTo = false;
			bool matchesCc = false;
			bool matchesBcc = false;

			// Tokens are split on semicolons, trimmed and compared case-insensitively, and unknown
			// tokens are ignored. For example, " to ; bcc;x" selects To and Bcc.
			string[] tokens = value.Split(';').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();

			foreach (string token in tokens)
			{
				string normalizedToken = token.ToUpperInvariant();
				switch (normalizedToken)
				{
					case "TO":
						matchesTo = true;
						break;
					case "CC":
						matchesCc = true;
						break;
					case "BCC":
						matchesBcc = true;
						break;
				}
			}

			// If no token names a known field, the criterion passes.
			if (!matchesTo && !matchesCc && !matchesBcc) return true;

			bool found;
			// found is true when any selected field holds at least one address.
			if (matchesTo && (email.To?.Any() == true))
				found = true;
			else if (matchesCc && (email.Cc?.Any() == true))
				found = true;
			else if (matchesBcc && (email.Bcc?.Any() == true))
				found = true;
			else
				found = false;

			// IsFalse and NotInList invert the result, and every other operator requires a hit.
			return criteria.Operator switch
			{
				FilterOperator.IsFalse=> !found,
				FilterOperator.NotInList=> !found,
				_ => found
			};
		}

		#endregion
	}
}
