#nullable enable
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Broker;
using Microsoft.Identity.Client.Extensions.Msal;

namespace CysaVik {
	/// <summary>
	/// Manages MSAL.NET authentication for the Microsoft Graph API using interactive sign-in (browser or Windows broker).
	/// Handles token acquisition, silent renewal, and cache lifecycle for the IXDEVO Outlook plugin.
	/// </summary>
	public partial class GraphAuthHelper {

		public const int cInteractiveAuthTimeoutMinutes = 10;

		/// <summary>Anzahl laufender interaktiver Anmeldungen (alle Instanzen im Prozess).</summary>
		private static int sActiveInteractiveLogins;

		public static bool IsInteractiveAuthInProgress => Volatile.Read( ref sActiveInteractiveLogins ) > 0;


		private readonly string mClientId;
		private readonly string mTenantId;
		private readonly string? mFixedUsername;
		private readonly bool mUseWindowsBroker;
		private IPublicClientApplication? mApp;
		private bool mInitialized;
		private readonly SemaphoreSlim mInitLock = new( 1, 1 );

		private static Func<nint>? sParentWindowHandleProvider;

		/// <summary>HWND des Hosts für den Broker-Dialog.</summary>
		public static Func<nint>? ParentWindowHandleProvider {
			get => sParentWindowHandleProvider;
			set => sParentWindowHandleProvider = value;
		}

		[DllImport( "kernel32.dll" )]
		private static extern nint GetConsoleWindow();

		[DllImport( "user32.dll" )]
		private static extern nint GetForegroundWindow();

		[DllImport( "user32.dll" )]
		private static extern nint GetDesktopWindow();

		/// <summary>Scopes für stille und interaktive Token-Anfragen.</summary>
		private static readonly string[] sIntranatScopes = [ "openid", "profile", "offline_access", "Mail.Read", "Mail.Send", "Calendars.Read" ];

		/// <summary>
		/// Liefert das Plugin-eigene MSAL-Tokencache-Verzeichnis
		/// (msal.cache.bin in <see cref="AppData.GetTokenCacheDirectory"/>). Migriert einmalig eine ältere
		/// Datei aus {AppData.Roaming}\&lt;AppName+Version&gt;, damit frisch angemeldete Konten
		/// nach dem Umstellen nicht verloren gehen.
		/// </summary>
		private static async Task<MsalCacheHelper> GetTokenCacheHelperAsync() {
			string cacheDir = AppData.GetTokenCacheDirectory();
			Directory.CreateDirectory( cacheDir );
			string newCacheFile = Path.Combine( cacheDir, "msal.cache.bin" );
			// The old file is copied only when no new cache exists yet, so an already used new
			// cache is never overwritten; a failed copy is logged and sign-in continues with an
			// empty cache.
			if (!File.Exists( newCacheFile )) {
				string oldCacheFile = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), AppData.AppNamePlusVersion, "msal.cache.bin" );
				if (File.Exists( oldCacheFile )) {
					try { File.Copy( oldCacheFile, newCacheFile ); }
					catch (Exception ex) { ErrorLog.Instance.Add( new ErrorLogItem( ex, string.Empty ) ); }
				}
			}
			var storageProperties = new StorageCreationPropertiesBuilder( "msal.cache.bin", cacheDir ).Build();
			return await MsalCacheHelper.CreateAsync( storageProperties );
		}

		private static readonly Lazy<Task<MsalCacheHelper>> sTokenCacheHelper = new( GetTokenCacheHelperAsync, LazyThreadSafetyMode.ExecutionAndPublication );

		/// <summary>Globale Sperre gegen parallele interaktive Anmeldungen (auch über mehrere Prozesse).</summary>
		private static readonly Semaphore sGraphInteractiveMutex = new( 1, 1, @"Global\{026B121D-CA57-41DB-9414-D790821DF180}" );

		private static readonly TimeSpan sTokenExpiryMargin = TimeSpan.FromMinutes( 5 );

		/// <summary>MSAL-Helfer pro ClientId+TenantId+gewünschtem Benutzer (Outlook, Admin-Konsole, ThisAddIn).</summary>
		private static readonly Dictionary<string, GraphAuthHelper> sInstances = new(StringComparer.OrdinalIgnoreCase);
		private static readonly object sInstancesLock = new();

		/// <summary>
		/// Initialisiert einen neuen <see cref="GraphAuthHelper"/>.
		/// </summary>
		/// <param name="clientId">Die Azure AD Client-ID der App-Registrierung.</param>
		/// <param name="tenantId">Die Azure AD Tenant-ID (oder "common" für Multi-Tenant).</param>
		public GraphAuthHelper(string clientId, string tenantId)
			: this( clientId, tenantId, null ) {
		}

		public GraphAuthHelper(string clientId, string tenantId, string? username)
			: this( clientId, tenantId, username, false ) {
		}

		/// <param name="useWindowsBroker">WAM (Windows Web Account Manager) — in Outlook in der Regel unzuverlässig; standardmäßig aus.</param>
		public GraphAuthHelper(string clientId, string tenantId, string? username, bool useWindowsBroker) {
			mClientId = clientId ?? throw new ArgumentNullException( nameof( clientId ) );
			mTenantId = string.IsNullOrWhiteSpace( tenantId ) ? "common" : tenantId;
			mFixedUsername = string.IsNullOrWhiteSpace( username ) ? null : username.Trim();
			mUseWindowsBroker = useWindowsBroker;
		}

		/// <param name="ct">Abbruch des Wartens auf die Initialisierungssperre bzw. den Token-Cache.</param>
		public async Task InitializeAsync( CancellationToken ct = default ) {
			// Fast path without the lock; the second check inside the lock keeps two concurrent
			// callers from building two apps. mInitialized is set last, so a failure leaves the
			// helper uninitialized and a later call retries.
			if (mInitialized)
				return;
			await mInitLock.WaitAsync( ct );
			try {
				if (mInitialized)
					return;

				string authority = $"https://login.microsoftonline.com/{mTenantId}";
				var appBuilder = PublicClientApplicationBuilder
					.Create( mClientId )
					.WithAuthority( authority, true )
					.WithRedirectUri( "http://localhost" )
					.WithLogging( MsalLog, LogLevel.Info, enablePiiLogging: false, enableDefaultPlatformLogging: false );

				if (mUseWindowsBroker) {
					appBuilder = appBuilder.WithParentActivityOrWindow( GetGraphParentWindowHandle )
						.WithBroker( new BrokerOptions( BrokerOptions.OperatingSystems.Windows ) {
							Title = "IXDEVO"
						} );
				}

				mApp = appBuilder.Build();

				// All instances share one lazily created cache helper, so every MSAL app in the
				// process reads and writes the same msal.cache.bin; creating it once avoids
				// several helpers racing on the file.
				var cacheHelper = await sTokenCacheHelper.Value.WaitAsync( ct ).ConfigureAwait( false );
				cacheHelper.RegisterCache( mApp.UserTokenCache );
				mInitialized = true;
			} finally {
				mInitLock.Release();
			}
		}

		/// <summary>
		/// Versucht, ein gültiges Access Token zu erhalten. Erst stiller Refresh, danach (falls konfiguriert)
		/// interaktiv (allowInteractiveFallback = true).
		/// </summary>
		public virtual async Task<string> GetAccessTokenAsync( CancellationToken ct = default, bool allowInteractiveFallback = true ) {
			EnsureInitialized();
			// The cached token is reused only while it has more than the 5-minute margin left;
			// e.g. a token expiring at 10:00 is treated as stale from 09:55 on, so a call never
			// goes out with a token about to lapse in flight.
			if (!string.IsNullOrEmpty( mAccessToken ) && mTokenExpiry - sTokenExpiryMargin > DateTimeOffset.UtcNow) {
				return mAccessToken!;
			}
			MsalUiRequiredException? uiRequired = null;
			try {
				var account = await FindCachedAccountAsync();
				if (account != null) {
					var tk = await RunSilentWithWamRetryAsync( () =>
						mApp!.AcquireTokenSilent( sIntranatScopes, account ).ExecuteAsync( ct ), ct );
					SetLastAuthenticatedUsername( tk.Account?.Username );
					StoreAccessToken( tk.AccessToken, tk.ExpiresOn );
					ClearWamSilentRefreshFailureStreak();
					return tk.AccessToken;
				}
			} catch (MsalUiRequiredException ui) {
				uiRequired = ui;
				NoteWamSilentRefreshFailure( ui );
			}
			if (!allowInteractiveFallback) {
				throw new InteractiveAuthRequiredException( mFixedUsername, uiRequired );
			}
			return await AcquireTokenInteractiveAsync( ct );
		}

		private void StoreAccessToken( string token, DateTimeOffset expiry ) {
			mAccessToken = token;
			mTokenExpiry = expiry;
		}

		/// <summary>
		/// Führt eine interaktive Anmeldung (Browser bzw. Windows-Broker) aus; vorher wird ein stiller Token-Abruf versucht.
		/// </summary>
		public virtual async Task<string> AcquireTokenInteractiveAsync( CancellationToken ct = default ) {
			EnsureInitialized();
			// The wait is capped at three minutes. If the slot is still taken, hasSlot is false
			// and the sign-in still runs, but the finally block must not release a slot it never
			// took.
			bool hasSlot = await WaitForInteractiveGlobalMutexAsync( sGraphInteractiveMutex, ct, TimeSpan.FromMinutes( 3 ) );
			try {
				AcquireTokenInteractiveParameterBuilder builder;
				// A sign-in from another instance or process may have filled the shared cache
				// while this call waited for the slot; trying silently first avoids a second
				// browser dialog.
				try {
					var account = await FindCachedAccountAsync();
					if (account != null) {
						var silent = await mApp!.AcquireTokenSilent( sIntranatScopes, account ).ExecuteAsync( ct );
						SetLastAuthenticatedUsername( silent.Account?.Username );
						StoreAccessToken( silent.AccessToken, silent.ExpiresOn );
						ClearWamSilentRefreshFailureStreak();
						return silent.AccessToken;
					}
				} catch (MsalUiRequiredException) {
					// stiller Abruf nicht möglich — interaktiv weiter
				}

				builder = mApp!.AcquireTokenInteractive( sIntranatScopes );
				// With a fixed user the dialog is pre-filled and not asked to pick an account, so
				// the token comes back for that user; without one the user must choose.
				if (!string.IsNullOrEmpty( mFixedUsername )) {
					builder = builder.WithLoginHint( mFixedUsername ).WithPrompt( Prompt.NoPrompt );
				} else {
					builder = builder.WithPrompt( Prompt.SelectAccount );
				}

				using (var heartbeatCts = new CancellationTokenSource()) {
					// The heartbeat keeps running for the whole interactive wait, which can last
					// up to the timeout, so the host is not seen as gone while the user is in the
					// browser.
					Task heartbeat = RunHeartbeatPulseAsync( heartbeatCts.Token );
					using (var interactiveCts = CancellationTokenSource.CreateLinkedTokenSource( GetCancellationTokenForMsalInteractive() )) {
						// The linked source combines the override token from
						// GetCancellationTokenForMsalInteractive with the fixed timeout; the
						// caller's ct is passed to none of them and does not abort the dialog once
						// it is open.
						interactiveCts.CancelAfter( TimeSpan.FromMinutes( cInteractiveAuthTimeoutMinutes ) );
						// The counter is raised just before the dialog and lowered in the finally
						// block, so IsInteractiveAuthInProgress stays accurate even when the call
						// throws.
						Interlocked.Increment( ref sActiveInteractiveLogins );
						try {
							try {
								DiagnosticsLog.WriteLine( "Graph: interaktive Anmeldung über " + (mUseWindowsBroker ? "Windows-Broker" : "System-Browser") );
								var result = await builder.ExecuteAsync( interactiveCts.Token );
								DiagnosticsLog.WriteLine( "Graph: interaktive Anmeldung erfolgreich." );
								SetLastAuthenticatedUsername( result.Account?.Username );
								StoreAccessToken( result.AccessToken, result.ExpiresOn );
								return result.AccessToken;
							} catch (OperationCanceledException oce) when (interactiveCts.IsCancellationRequested) {
								string account = string.IsNullOrEmpty( mFixedUsername ) ? SharedGlobalStrings.DiagnoseConfigStateOK : mFixedUsername;
								string message = string.Format( SharedGlobalStrings.GraphAnmeldungZeitueberschreitung, account, cInteractiveAuthTimeoutMinutes );
								DiagnosticsLog.WriteLine( "Graph: interaktive Anmeldung nach " + cInteractiveAuthTimeoutMinutes.ToString() + " Minuten abgebrochen (Zeitüberschreitung)." );
								ErrorLog.Instance.Add(
									new ErrorLogItem {
										ExceptionMessage = message,
										StackTrace = oce.Message
									} );
								throw new TimeoutException( message, oce );
							} catch (Exception ex) {
								string? userText = BuildInteractiveAuthUserErrorText( ex, mFixedUsername );
								ErrorLogItem item;
								if (userText == null) {
									item = new ErrorLogItem( ex, string.Empty );
								} else {
									item = new ErrorLogItem {
										ExceptionMessage = userText,
										StackTrace = ex.Message
									};
								}
								ErrorLog.Instance.Add( item );
								throw;
							}
						} finally {
							Interlocked.Decrement( ref sActiveInteractiveLogins );
							// The heartbeat is stopped and awaited before the semaphore is
							// released, so no pulse task outlives the sign-in.
							heartbeatCts.Cancel();
							try {
								await heartbeat;
							} catch {
								// Heartbeat-Fehler sind hier ohne Bedeutung
							}
						}
					}
				}
			} finally {
				if (hasSlot) {
					sGraphInteractiveMutex.Release();
				}
			}
		}

		/// <summary>Für Unit-Tests / Stubs: zusätzlicher Abbruch-Token für die interaktive MSAL-Anmeldung.</summary>
		protected virtual CancellationToken GetCancellationTokenForMsalInteractive() {
			return CancellationToken.None;
		}

		/// <summary>
		/// Hält den IPC-Heartbeat während einer interaktiven Anmeldung aktuell, damit der Host nicht als
		/// „nicht mehr da“ gilt.
		/// </summary>
		protected virtual async Task RunHeartbeatPulseAsync( CancellationToken ct ) {
			while (!ct.IsCancellationRequested) {
				try {
					IPCData.LastHeartbeat = DateTime.UtcNow;
				} catch {
					// bewusst: nicht blockieren
				}
				try {
					await Task.Delay( 5000, ct );
				} catch (OperationCanceledException) {
					return;
				}
			}
		}

		/// <summary>
		/// Wartet auf den globalen interaktiven Slot, bis er frei wird oder das Zeitlimit erreicht ist.
		///</summary>
		private static async Task<bool> WaitForInteractiveGlobalMutexAsync( Semaphore mutex, CancellationToken ct, TimeSpan? limit ) {
			// A null limit means no deadline: the loop then ends only on success or cancellation.
			DateTime deadline = limit.HasValue ? DateTime.UtcNow + limit.Value : DateTime.MaxValue;
			while (true) {
				ct.ThrowIfCancellationRequested();
				// WaitOne blocks, so it runs on the thread pool in 250 ms slices; this lets ct and
				// the deadline be checked between tries without holding the calling thread.
				if (await Task.Run( () => mutex.WaitOne( 250 ), ct ))
					return true;
				if (DateTime.UtcNow >= deadline) {
					DiagnosticsLog.WriteLine($"Graph: globaler interaktiver Login-Slot nach {limit!.Value.TotalMinutes:F0} Minuten noch belegt — Abbruch (kein erneuter Browser-Dialog).");
					return false;
				}
			}
		}

		/// <summary>
		/// Read-only diag for SSO validation; does not pump MSAL.
		/// </summary>
		public async Task<bool> HasCachedAccountAsync() {
			EnsureInitialized();
			return await FindCachedAccountAsync() != null;
		}

		private void EnsureInitialized() {
			if (mApp == null) {
				throw new InvalidOperationException(
					"GraphAuthHelper has not been initialized. Call InitializeAsync() first." );
			}
		}

		#region Tenant-scoped token cache (Outlook DLL instances can be shared across tenants/accounts)

		private async Task<IAccount?> FindCachedAccountAsync() {
			var accounts = await mApp!.GetAccountsAsync();
			if (mFixedUsername != null) {
				return accounts.FirstOrDefault( a => a.Username.Equals( mFixedUsername, StringComparison.OrdinalIgnoreCase ) );
			}
			return accounts.FirstOrDefault();
		}
		#endregion
		/// <summary>Wie <see cref="GetAccessTokenAsync"/> ohne Puffer – nach 401 oder abgelaufenem Token (stiller Refresh).</summary>
		public virtual async Task<string> AcquireTokenSilentAsync( CancellationToken ct = default ) {
			EnsureInitialized();
			var account = await FindCachedAccountAsync();
			if (account == null) {
				throw new MsalUiRequiredException( "no_account", SharedGlobalStrings.GraphAuthKeinGespeichertesKonto );
			}
			var tk = await RunSilentWithWamRetryAsync( () =>
				mApp!.AcquireTokenSilent( sIntranatScopes, account ).ExecuteAsync( ct ), ct );
			SetLastAuthenticatedUsername( tk.Account?.Username );
			StoreAccessToken( tk.AccessToken, tk.ExpiresOn );
			ClearWamSilentRefreshFailureStreak();
			return tk.AccessToken;
		}

		/// <summary>
		/// Erzwingt eine neue Anfrage gegen Azure (kein Cache-Hit) nach 401: bei zu langen <c>ExpiresOn</c> oder
		/// Server sagt Auth abgelaufen, der Client aber noch ein abgelaufenes Token hält.
		/// </summary>
		public virtual async Task<string> AcquireTokenSilentForceRefreshAsync( CancellationToken ct = default ) {
			EnsureInitialized();
			// Clearing the in-memory token first means a failed forced refresh leaves nothing
			// stale behind for GetAccessTokenAsync to return.
			mAccessToken = null;
			mTokenExpiry = DateTimeOffset.MinValue;
			var account = await FindCachedAccountAsync();
			if (account == null) {
				throw new MsalUiRequiredException( "no_account", SharedGlobalStrings.GraphAuthKeinGespeichertesKonto );
			}
			var tk = await RunSilentWithWamRetryAsync( () =>
				mApp!.AcquireTokenSilent( sIntranatScopes, account ).WithForceRefresh( true ).ExecuteAsync( ct ), ct );
			ClearWamSilentRefreshFailureStreak();
			SetLastAuthenticatedUsername( tk.Account?.Username );
			StoreAccessToken( tk.AccessToken, tk.ExpiresOn );
			return tk.AccessToken;
		}

		/// <summary>Entfernt die (zum festen Benutzer passenden) Konten aus dem Token-Cache und liefert deren Anzahl.</summary>
		public virtual async Task<int> SignOutAsync( CancellationToken ct = default ) {
			EnsureInitialized();
			mAccessToken = null;
			mTokenExpiry = DateTimeOffset.MinValue;
			var accounts = await mApp!.GetAccountsAsync();
			// With a fixed user only that user's accounts are removed, so other accounts in the
			// shared cache stay signed in; otherwise every cached account is removed.
			var toRemove = (mFixedUsername != null ? accounts.Where( IsExpectedAccount ) : accounts).ToList();
			foreach (var account in toRemove) {
				ct.ThrowIfCancellationRequested();
				await mApp.RemoveAsync( account );
			}
			return toRemove.Count;
		}

		private string? mAccessToken;
		private DateTimeOffset mTokenExpiry = DateTimeOffset.MinValue;
		private DateTime mLastWamSilentRefreshFailureUtc = DateTime.MinValue;
		private DateTime mLastWamSilentRefreshHintUtc = DateTime.MinValue;
		private int mWamSilentRefreshFailureCount;

		/// <summary>Eltern-Fenster für den Broker-Dialog: Provider, sonst Konsolen-, Vordergrund- bzw. Desktop-Fenster.</summary>
		private static nint GetGraphParentWindowHandle() {
			try {
				// A throwing or zero-returning provider falls through to the console, then
				// foreground, then desktop window, so the broker always gets some parent handle.
				var h = ParentWindowHandleProvider?.Invoke() ?? IntPtr.Zero;
				if (h != IntPtr.Zero) {
					return h;
				}
			} catch {
				// Provider-Fehler dürfen den Aufruf nicht abbrechen
			}
			nint console = GetConsoleWindow();
			if (console != IntPtr.Zero) {
				return console;
			}
			nint foreground = GetForegroundWindow();
			if (foreground != IntPtr.Zero) {
				return foreground;
			}
			return GetDesktopWindow();
		}

		/// <summary>Zu viele fehlgeschlagene stille Token-Versuche innerhalb einer Stunde → höchstens ein Nutzer-Hinweis pro 24h (MSAL/BCL noch aktiv, <c>AcquireTokenSilent</c> wird erneut geprüft).</summary>
		private void NoteWamSilentRefreshFailure( Exception? failure ) {
			DateTime utc = DateTime.UtcNow;
			// A new streak starts when the last counted failure is more than 60 minutes old; the
			// start time is not moved by later failures, so the window runs from the first failure
			// of a streak.
			if (mWamSilentRefreshFailureCount == 0 || (utc - mLastWamSilentRefreshFailureUtc) > TimeSpan.FromMinutes( 60 )) {
				mLastWamSilentRefreshFailureUtc = utc;
				mWamSilentRefreshFailureCount = 0;
			}
			mWamSilentRefreshFailureCount++;
			// The warning needs three failures inside the window and then at most one per 24
			// hours; e.g. failures at 09:00, 09:20, 09:40 warn at 09:40, and further streaks stay
			// silent until 09:40 the next day.
			if (mWamSilentRefreshFailureCount < 3)
				return;
			if ((utc - mLastWamSilentRefreshHintUtc) < TimeSpan.FromHours( 24 )) {
				return;
			}

			mLastWamSilentRefreshHintUtc = utc;
			string address = string.IsNullOrEmpty( mFixedUsername ) ? SharedGlobalStrings.DiagnoseConfigStateOK : mFixedUsername;
			string message = IsWamAccountUnknown( failure ) ? SharedGlobalStrings.GraphStilleErneuerungKontoUnbekanntWarnung : SharedGlobalStrings.GraphStilleErneuerungWarnung;

			ErrorLog.Instance.Add(
				new ErrorLogItem {
					ExceptionMessage = string.Format( message, address )
				} );
		}

		/// <summary>Erkennt WAM-Meldungen, nach denen das Konto dem Broker nicht (mehr) bekannt ist.</summary>
		public static bool IsWamAccountUnknown( Exception? failure ) {
			string joined = failure?.Message ?? string.Empty;
			return joined.IndexOf( "Token broker failed", StringComparison.OrdinalIgnoreCase ) >= 0 ||
			       joined.IndexOf( "User not found", StringComparison.OrdinalIgnoreCase ) >= 0;
		}

		private void ClearWamSilentRefreshFailureStreak() {
			mWamSilentRefreshFailureCount = 0;
		}

		/// <summary>
		/// Runs a silent token request; a broker (WAM) failure other than "UI required" is retried
		/// once after a short pause, since the broker often fails only on the first call.
		/// </summary>
		private static async Task<AuthenticationResult> RunSilentWithWamRetryAsync( Func<Task<AuthenticationResult>> acquire, CancellationToken ct ) {
			try {
				return await acquire();
			}
			catch (MsalException ex) when (ex is not MsalUiRequiredException && !ct.IsCancellationRequested) {
				await Task.Delay( TimeSpan.FromSeconds( 1 ), ct );
				return await acquire();
			}
		}

		#region MSAL card diagnostics

		private static void MsalLog( LogLevel level, string message, bool containsPii ) {
			// Messages flagged as holding personal data are dropped entirely, matching
			// enablePiiLogging set to false; any error while logging is swallowed so logging never
			// breaks a token request.
			if (containsPii || string.IsNullOrEmpty( message ))
				return;
			try {
				string human = StripMsalPrefix( message );
				if (!MsalLogFilter.ShouldWrite( level, human, IsInteractiveAuthInProgress, DateTime.UtcNow ))
					return;
				DiagnosticsLog.WriteLine( $"MSAL[{level}]: {human}" );
			} catch { }
		}

		/// <summary>Entfernt ein führendes MSAL-Präfix der Form „[Zeitstempel …] “ (Ausgabe ohne Ablenkungsrauschen).</summary>
		public static string StripMsalPrefix( string message ) {
			if (string.IsNullOrEmpty( message )) {
				return string.Empty;
			}
			string trimmed = message.Trim();
			int open = trimmed.IndexOf( '[' );
			// A prefix is removed only when a bracket opens within the first 160 characters, a
			// digit follows it and "] " closes it; e.g. "[2 x] text" becomes "text", while "[Info]
			// text" stays unchanged.
			if (open >= 0 && open < 160) {
				int close = trimmed.IndexOf( "] ", open, StringComparison.Ordinal );
				if (close > open && trimmed.Length > open + 5 && char.IsDigit( trimmed[open + 1] )) {
					return trimmed.Substring( close + 2 ).Trim();
				}
			}
			return trimmed;
		}

		/// <summary>
		/// Liefert einen verständlichen Fehlertext für ein bereits offenes oder abgebrochenes Anmweldarenster, sonst <c>null</c>.
		/// </summary>
		public static string? BuildInteractiveAuthUserErrorText( Exception ex, string? username ) {
			if (ex == null) {
				return null;
			}
			string account = string.IsNullOrEmpty( username ) ? SharedGlobalStrings.DiagnoseConfigStateOK : username;
			string joined = ex.Message ?? string.Empty;
			// Returns null for any other error, so the caller logs the raw exception instead of a
			// user text.
			if (joined.IndexOf( "interaction is already in progress", StringComparison.OrdinalIgnoreCase ) >= 0) {
				return string.Format( SharedGlobalStrings.GraphAnmweldarensterBereitsOffen, account );
			}
			if (joined.IndexOf( "User canceled sign in", StringComparison.OrdinalIgnoreCase ) >= 0 ||
			    (ex is MsalClientException clientEx && clientEx.ErrorCode == "authentication_canceled"))
			{
				return string.Format( SharedGlobalStrings.GraphAnmeldungAbgebrochen, account );
			}
			return null;
		}
		#endregion

		/// <summary>UPN aus dem zuletzt erhaltenen Token — Datenbankpfad/IPC ohne X-Anzeigename fest zu verdrahten, wenn Konto aus dem Cache gewählt wird.</summary>
		public string? LastAuthenticatedUsername => mLastAuthenticatedUsername;

		private string? mLastAuthenticatedUsername;

		private void SetLastAuthenticatedUsername( string? upn ) {
			mLastAuthenticatedUsername = upn;
		}
		#region Singleton management per account

		public static GraphAuthHelper GetOrCreate( string clientId, string tenantId, string? username ) {
			return GetOrCreate( clientId, tenantId, username, false );
		}

		public static GraphAuthHelper GetOrCreate( string clientId, string tenantId, string? username, bool useWindowsBroker ) {
			// The key must normalize tenant and user the same way the constructor does, or two
			// keys would give two helpers for one identity; the broker choice is part of the key,
			// so browser and WAM helpers stay separate.
			string key = clientId + "|" + (string.IsNullOrWhiteSpace( tenantId ) ? "common" : tenantId.Trim()) + "|" + (username ?? string.Empty).Trim() + "|" + (useWindowsBroker ? "wam" : "browser");
			lock (sInstancesLock) {
				if (!sInstances.TryGetValue( key, out var helper )) {
					helper = new GraphAuthHelper( clientId, tenantId, username, useWindowsBroker );
					sInstances[key] = helper;
				}
				return helper;
			}
		}

		/// <summary>Wenn ClientId, Mandant und Benutzername gleich sind — gleicher MSAL-Cache wie im COM <see cref="GetOrCreate(string,string,string?,bool)"/>-Zweig (kein zweiter Interaktiv-Dialog unter der Anmeldung-Taste).</summary>
		public static bool SameAuthIdentity( EmailAccountSettings? a, EmailAccountSettings? b ) {
			if (a == null || b == null)
				return false;
			if (a.ProviderType != EmailProviderType.Graph || b.ProviderType != EmailProviderType.Graph)
				return false;
			// Compares the same normalized parts that make up the GetOrCreate key apart from the
			// broker flag; both sides must be Graph accounts, and null never matches.
			return string.Equals( (a.ClientId ?? string.Empty).Trim(), (b.ClientId ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase ) &&
				string.Equals( NormalizeGraphTenantCacheKeySegment( a.TenantId ), NormalizeGraphTenantCacheKeySegment( b.TenantId ), StringComparison.OrdinalIgnoreCase ) &&
				string.Equals( (a.Username ?? string.Empty).Trim(), (b.Username ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase );
		}

		internal static string NormalizeGraphTenantCacheKeySegment( string? TenantId ) {
			return string.IsNullOrWhiteSpace( TenantId ) ? "common" : TenantId!.Trim();
		}

		#endregion

		private bool IsExpectedAccount( IAccount a ) {
			return string.Equals( a.Username, mFixedUsername, StringComparison.OrdinalIgnoreCase );
		}
	}
}
