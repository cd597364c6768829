/*
 * Holds the state of a partial class that works with mail folders, messages and attachments
 * through a client object and an auth helper. It keeps case-insensitive folder caches, connection
 * and session flags, delay tables and two HTTP clients. By default every instance shares static
 * HTTP clients. The injecting constructors replace both clients with the one passed in.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using Rebex.Net;

namespace CysaVik
{
	public partial class GraphEmailProvider : IEmailProvider, IDisposable
	{
		private GraphClient _client;

		private GraphAuthHelper _authHelper;

		private readonly GraphReauthCooldown _reauthCooldown = new GraphReauthCooldown();

		/// <summary>
		/// Keys compare with OrdinalIgnoreCase, so "Inbox" and "INBOX" share one entry.
		/// </summary>
		private readonly Dictionary<string, GraphFolderId> _folderIdCache = new Dictionary<string, GraphFolderId>(StringComparer.OrdinalIgnoreCase);

		private readonly Dictionary<string, string> _folderPathCache = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		private EmailAccountSettings _account;

		/// <summary>
		/// Being static, this one lock object is shared by every instance, not held per provider.
		/// </summary>
		private static readonly object s_syncRoot = new object();

		private bool _connected;

		private bool _loggedIn;

		private DateTime? _lastActivity;

		private bool _disposed;

		private bool _categoriesLoadAttempted;

		private bool _sharedMailboxChecked;

		private string _mailboxUserId;

		private bool _isSharedMailbox;

		private List<EmailMasterCategory> _masterCategories;

		private static readonly HttpClient s_defaultHttpClient = new HttpClient();

		/// <summary>
		/// Each delay doubles the previous one, from 2 to 32 seconds, across five steps.
		/// </summary>
		private static int[] s_retryDelaysMs = new int[5] { 2000, 4000, 8000, 16000, 32000 };

		/// <summary>
		/// Setting Timeout to InfiniteTimeSpan turns off HttpClient's own timeout, so a request on
		/// this client runs until it completes or is cancelled.
		/// </summary>
		private static readonly HttpClient s_uploadHttpClient = new HttpClient
		{
			Timeout = Timeout.InfiniteTimeSpan
		};

		private static readonly int[] s_uploadRetryDelaysMs = new int[6] { 1000, 2000, 5000, 10000, 20000, 30000 };

		/// <summary>
		/// Starts as the shared static client, so instances share connections unless a constructor
		/// replaces it.
		/// </summary>
		private HttpClient _httpClient = s_defaultHttpClient;

		private HttpClient _uploadHttpClient = s_uploadHttpClient;

		private int _batchSize = 1000;

		private bool _retryEnabled = true;

		private bool _folderCacheLoaded;

		private EventHandler<FolderPathAutoCorrectedEventArgs> _folderPathAutoCorrected;

		private bool _folderPathCorrectionReported;

		private bool _useFolderTreeCache;

		private string _folderEnumerationSource;

		private bool _disableFlatFolderFetchForTests;

		private bool _lastFetchWasIncomplete;

		private bool _allowInteractiveAuth;

		private bool _mailboxMoveLogged;

		/// <summary>
		/// Set when a subfolder listing failed, so the folder cache may lack folders.
		/// </summary>
		private bool _folderCacheIncomplete;

		/// <summary>
		/// Each of the nine rows pairs a MailFlags value with four string names.
		/// </summary>
		private static readonly MailFlagMapping[] s_flagMappings = new MailFlagMapping[9]
		{
			new MailFlagMapping(MailFlags.Seen, "$seen", "isRead", "\\Seen", "read"),
			new MailFlagMapping(MailFlags.Answered, "$answered", "", "\\Answered", ""),
			new MailFlagMapping(MailFlags.Flagged, "$flagged", "flag", "\\Flagged", "flagged"),
			new MailFlagMapping(MailFlags.Deleted, "$deleted", "", "\\Deleted", "deleted"),
			new MailFlagMapping(MailFlags.Draft, "$draft", "isDraft", "\\Draft", "draft"),
			new MailFlagMapping(MailFlags.Recent, "$recent", "", "\\Recent", ""),
			new MailFlagMapping(MailFlags.IconInternetMail, "$forwarded", "", "$Forwarded", ""),
			new MailFlagMapping(MailFlags.IconAttachment, "attachment", "hasAttachments", "", ""),
			new MailFlagMapping(MailFlags.CategoryRed, "CategoryRed", "importance", "", "importance=high")
		};

		/// <summary>
		/// 3145728 bytes is 3 MiB.
		/// </summary>
		public const int cGraphDirectAttachmentLimitBytes = 3145728;

		/// <summary>
		/// 2097152 bytes is 2 MiB, smaller than the 3 MiB limit above.
		/// </summary>
		public const int cGraphUploadChunkBytes = 2097152;

		private static readonly TimeSpan s_minRequestInterval = TimeSpan.FromSeconds(2.0);

		public GraphEmailProvider()
		{
		}

		public GraphEmailProvider(HttpClient httpClient, GraphAuthHelper authHelper)
		{
			_httpClient = httpClient;
			// Uploads use the injected client too, so they get its timeout instead of the infinite
			// one.
			_uploadHttpClient = httpClient;
			_authHelper = authHelper;
		}
		/// <summary>
		/// Chains to the two-argument constructor, then also sets the account settings.
		/// </summary>
		public GraphEmailProvider(HttpClient httpClient, GraphAuthHelper authHelper, EmailAccountSettings account)
			: this(httpClient, authHelper)
		{
			_account = account;
		}
	}
}
