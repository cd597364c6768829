/*
 * Groups the option objects for each operation applied to a mail. Each one is created with its
 * defaults, so none is null unless a setter assigns null. GetOperationsCount reports how many of
 * the main operations are switched on.
 */
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.IO.Compression;
using System.Linq;

namespace CysaVik
{
    public class EmailOptions
	{
		public const string cAttachmentLinkExtension = ".attlnk";

		/// <summary>
		/// Each option object is created eagerly here, so a fresh EmailOptions can be read at once
		/// without null checks.
		/// </summary>
		private MarkAsReadOptions markAsReadOptions = new MarkAsReadOptions();

		private MarkAsTaskOptions markAsTaskOptions = new MarkAsTaskOptions();

		private CategoryOptions categoryOptions = new CategoryOptions();

		private SubjectPrefixOptions subjectPrefixOptions = new SubjectPrefixOptions();

		private ForwardItems forwardItems = new ForwardItems();

		private RedirectOptions redirectOptions = new RedirectOptions();

		private EmailMoveOptions moveOptions = new EmailMoveOptions();

		private EmailCopyOptions copyOptions = new EmailCopyOptions();

		private AttachmentReplacementOptions attachmentReplacementOptions = new AttachmentReplacementOptions();

		public MarkAsReadOptions MarkAsReadOptions
		{
			get
			{
				return this.markAsReadOptions;
			}
			set
			{
				this.markAsReadOptions = value;
			}
		}

		public MarkAsTaskOptions MarkAsTaskOptions
		{
			get
			{
				return this.markAsTaskOptions;
			}
			set
			{
				this.markAsTaskOptions = value;
			}
		}

		public CategoryOptions CategoryOptions
		{
			get
			{
				return this.categoryOptions;
			}
			set
			{
				this.categoryOptions = value;
			}
		}

		public SubjectPrefixOptions SubjectPrefixOptions
		{
			get
			{
				return this.subjectPrefixOptions;
			}
			set
			{
				this.subjectPrefixOptions = value;
			}
		}

		public ForwardItems ForwardItems
		{
			get
			{
				return this.forwardItems;
			}
			set
			{
				this.forwardItems = value;
			}
		}

		public RedirectOptions RedirectOptions
		{
			get
			{
				return this.redirectOptions;
			}
			set
			{
				this.redirectOptions = value;
			}
		}

		public EmailMoveOptions MoveOptions
		{
			get
			{
				return this.moveOptions;
			}
			set
			{
				this.moveOptions = value;
			}
		}

		public EmailCopyOptions CopyOptions
		{
			get
			{
				return this.copyOptions;
			}
			set
			{
				this.copyOptions = value;
			}
		}

		public AttachmentReplacementOptions AttachmentReplacementOptions
		{
			get
			{
				return this.attachmentReplacementOptions;
			}
			set
			{
				this.attachmentReplacementOptions = value;
			}
		}

		/// <summary>
		/// Counts the true flags among eight operation switches. Forwarding contributes one through
		/// GetHasActiveForwardings, and attachment replacement is not counted. Example: with move
		/// and mark-as-read on and everything else off, the result is 2. A null option object would
		/// throw a NullReferenceException here.
		/// </summary>
		public int GetOperationsCount()
		{
			return (new bool[] { this.ForwardItems.GetHasActiveForwardings(), this.CopyOptions.CopyEmail, this.MoveOptions.MoveEmail, this.SubjectPrefixOptions.AddSubjectPrefix, this.MarkAsTaskOptions.MarkAsTask, this.CategoryOptions.AssignCategories, this.MarkAsReadOptions.MarkAsRead, this.RedirectOptions.RedirectEmail }).Count<bool>(isActive => isActive);
		}
	}
}
