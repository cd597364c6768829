using System;
using System.Collections.Generic;

namespace CysaVik
{
	/// <summary>
	/// Process-wide anti-hammer guard for per-account authentication / connection
	/// failures encountered during background Email Response Analyzer polling.
	///
	/// Why this exists
	/// ---------------
	/// ERA polling should never hammer a mailbox server after an authentication
	/// rejection. Repeated failed login attempts look hostile and, once the
	/// provider has complained, only make things worse. Two distinct classes of
	/// failure are tracked:
	///
	///   1. Auth / rate-limit problems. Once a failure looks authentication- or
	///      rate-limit-like, future background attempt(s) are suspended until a
	///      conservative cool-down expires. Each subsequent failure inside the
	///      escalation window extends the suspension exponentially (capped).
	///
	///   2. Connection / transport problems (DNS, TLS handshake, socket reset,
	///      endpoint timeout). These can be transient OR permanent until the
	///      operator fixes DNS/firewall, so a single failure must NOT park the
	///      account. Instead we count consecutive failures with an identical
	///      signature; once the threshold is reached, requests are suspended
	///      (independent of authentication backoff) to stop a
	///      permanently-unreachable mailbox from being hammered on every loop.
	///
	/// No persistence. The map lives for the application's lifetime. A successful
	/// poll force-clears suspension.
	/// </summary>
	public class AccountAuthBackoff
	{
		/// <summary>
		/// Guards the states map and every BackoffState field; callers of this class hold no lock
		/// of their own.
		/// </summary>
		private readonly object syncRoot = new object();
		private readonly Dictionary<Guid, BackoffState> states = new Dictionary<Guid, BackoffState>();

		// ---- Authentication / rate-limit backoff ----------------------------
		// Initial cool-down after the first rate-limit-like failure, growing with
		// each further failure up to the maximum.
		private TimeSpan initialRateLimitSuspend = TimeSpan.FromMinutes(5);
		private TimeSpan maxRateLimitSuspend = TimeSpan.FromMinutes(30);
		private double rateLimitEscalationFactor = 3.0;
		private TimeSpan escalationWindow = TimeSpan.FromMinutes(30);

		// ---- Connection / transport failure backoff -------------------------
		private int connectFailureThreshold = 5;
		private TimeSpan connectFailureWindow = TimeSpan.FromHours(2);
        /// <summary>
        /// All suspension checks read time through this delegate, so replacing it moves every
        /// window consistently; it must return UTC to match the stored timestamps.
        /// </summary>
        private Func<DateTime> nowUtcProvider = () => DateTime.UtcNow;

		public AccountAuthBackoff()
		{
		}

		/// <summary>
		/// Lazy gives one shared instance per process, built on first use and thread-safe by
		/// default.
		/// </summary>
		private static readonly Lazy<AccountAuthBackoff> instance = new Lazy<AccountAuthBackoff>(() => new AccountAuthBackoff());

		public static AccountAuthBackoff Instance
		{
			get
			{
				return instance.Value;
			}
		}

		public TimeSpan InitialRateLimitSuspend
		{
			get
			{
				return initialRateLimitSuspend;
			}
			set
			{
				initialRateLimitSuspend = value;
			}
		}

		public TimeSpan MaxRateLimitSuspend
		{
			get
			{
				return maxRateLimitSuspend;
			}
			set
			{
				maxRateLimitSuspend = value;
			}
		}

		public double RateLimitEscalationFactor
		{
			get
			{
				return rateLimitEscalationFactor;
			}
			set
			{
				rateLimitEscalationFactor = value;
			}
		}

		public TimeSpan EscalationWindow
		{
			get
			{
				return escalationWindow;
			}
			set
			{
				escalationWindow = value;
			}
		}

		public int ConnectFailureThreshold
		{
			get
			{
				return connectFailureThreshold;
			}
			set
			{
				connectFailureThreshold = value;
			}
		}

		public TimeSpan ConnectFailureWindow
		{
			get
			{
				return connectFailureWindow;
			}
			set
			{
				connectFailureWindow = value;
			}
		}

		// Test seam: override time source if needed.
		public Func<DateTime> NowUtcProvider
		{
			get
			{
				return nowUtcProvider;
			}
			set
			{
				nowUtcProvider = value;
			}
		}

		private DateTime GetNowUtc()
		{
			return this.NowUtcProvider();
		}

		public DateTime GetSuspendedUntilUtc(Guid accountId)
		{
			if (accountId == Guid.Empty)
			{
				// Guid.Empty is never tracked, so it always reads as not suspended.
				return DateTime.MinValue;
			}

			lock (syncRoot)
			{
				BackoffState d;
				// Unknown accounts and cleared accounts both report DateTime.MinValue, which
				// IsSuspended treats as already expired.
				return states.TryGetValue(accountId, out d) ? d.SuspendedUntilUtc : DateTime.MinValue;
			}
		}

		public bool IsSuspended(Guid accountId)
		{
			if (accountId == Guid.Empty)
			{
				return false;
			}

			// The lock is released before the clock is read; a concurrent update can land in
			// between, which only shifts the answer by one call.
			return GetSuspendedUntilUtc(accountId) > this.GetNowUtc();
		}

		/// <summary>
		/// Records an authentication / rate-limit failure. Applies an additional
		/// suspension window using exponential backoff. Returns true when this is
		/// the first failure in the current backoff sequence (caller may emit a
		/// one-time log entry without spamming).
		/// </summary>
		public bool RegisterAuthFailure(Guid accountId, Exception ex)
		{
			if (accountId == Guid.Empty || ex == null)
			{
				return false;
			}

			// Auth failures that do not match a rate-limit pattern are ignored here and create no
			// state entry.
			if (!LooksLikeRateLimit(ex))
			{
				return false;
			}

			lock (syncRoot)
			{
				BackoffState state;
				if (!states.TryGetValue(accountId, out state))
				{
					state = new BackoffState();
					states[accountId] = state;
				}

				DateTime now = this.GetNowUtc();
				// Captured before the new deadline is written so the return value reflects whether
				// a suspension was already running.
				bool wasSuspended = state.SuspendedUntilUtc > now;

				// New escalation window if enough time has passed since the last failure.
				if (state.LastRateLimitFailureUtc == DateTime.MinValue
					|| now - state.LastRateLimitFailureUtc > EscalationWindow)
				{
					// A failure more than EscalationWindow after the previous one restarts the
					// sequence at the initial cool-down.
					state.RateLimitFailureCount = 0;
				}

				state.RateLimitFailureCount++;
				state.LastRateLimitFailureUtc = now;

				// With defaults (5 min, factor 3, cap 30): 1st failure 5 min, 2nd 15 min, 3rd 45
				// capped to 30, before jitter.
				double minutes = InitialRateLimitSuspend.TotalMinutes
					* Math.Pow(RateLimitEscalationFactor, state.RateLimitFailureCount - 1);
				TimeSpan suspensionWindow = TimeSpan.FromMinutes(Math.Min(minutes, MaxRateLimitSuspend.TotalMinutes));
				// Unlike the connect path, this overwrites the deadline even if a longer
				// suspension was already set.
				state.SuspendedUntilUtc = now + AddJitter(suspensionWindow);

				// True only when no suspension was active, so a caller logs once per sequence
				// rather than per failure.
				return !wasSuspended;
			}
		}

		/// <summary>
		/// Records a connection / transport failure (DNS, TLS, socket reset, endpoint
		/// timeout). Unlike <see cref="RegisterAuthFailure"/> the suspension is NOT
		/// applied on the first occurrence; it only kicks in once the same failure
		/// signature has been seen <see cref="ConnectFailureThreshold"/> times, each
		/// within <see cref="ConnectFailureWindow"/> of the previous one. This avoids
		/// parking a legitimately reconfigurable mailbox on a single transient blip
		/// while still stopping a permanently-unreachable one from being hammered forever.
		///
		/// Returns true when this call transitioned the account from
		/// "no active suspension" to "suspended" so the caller can emit exactly one
		/// log entry per suspension window.
		/// </summary>
		public bool RegisterConnectFailure(Guid accountId, Exception ex)
		{
			if (accountId == Guid.Empty || ex == null)
			{
				return false;
			}
			if (ex is OperationCanceledException)
			{
				// Caller-initiated cancellation; never count it.
				return false;
			}

			// Built outside the lock because it only walks the exception chain.
			string signature = BuildConnectFailureSignature(ex);
			DateTime now;
			var justParked = false;
			lock (syncRoot)
			{
				BackoffState state;
				if (!states.TryGetValue(accountId, out state))
				{
					state = new BackoffState();
					states[accountId] = state;
				}

				now = this.GetNowUtc();

				// New failure window if either too long has passed or the
				// signature changed (a different failure mode restarts the count).
				if (state.LastConnectFailureUtc == DateTime.MinValue
					|| now - state.LastConnectFailureUtc > ConnectFailureWindow
					|| !string.Equals(state.LastConnectFailureSignature, signature, StringComparison.Ordinal))
				{
					state.ConnectFailureCount = 0;
					// Resetting the suspend count means a new failure mode escalates from the
					// initial cool-down again.
					state.ConnectSuspendCount = 0;
				}

				state.ConnectFailureCount++;
				state.LastConnectFailureUtc = now;
				state.LastConnectFailureSignature = signature;

				// With the default threshold of 5, the first four matching failures never suspend;
				// the fifth and each later one do.
				if (state.ConnectFailureCount < ConnectFailureThreshold)
				{
					// Below threshold: do not suspend; just let this attempt fail normally.
					// Returning false here keeps callers logging the failed attempt
					// (which is what we want for diagnostics) without triggering the
					// "now suspended" log line.
					return false;
				}

				bool wasSuspended = state.SuspendedUntilUtc > now;
				state.ConnectSuspendCount++;
				// Reuses the rate-limit timing settings but escalates on its own
				// ConnectSuspendCount, independent of RateLimitFailureCount.
				double minutes = InitialRateLimitSuspend.TotalMinutes
					* Math.Pow(RateLimitEscalationFactor, state.ConnectSuspendCount - 1);
				double cappedMinutes = Math.Min(minutes, MaxRateLimitSuspend.TotalMinutes);
				TimeSpan window = TimeSpan.FromMinutes(cappedMinutes);
				DateTime candidate = now + AddJitter(window);
				// Only ever extends the deadline, so a shorter jittered window cannot cut short an
				// existing auth suspension.
				if (candidate > state.SuspendedUntilUtc)
				{
					state.SuspendedUntilUtc = candidate;
				}
				justParked = !wasSuspended;
			}

			return justParked;
		}

		/// <summary>
		/// Build a short, plain-text signature of a connection failure that groups
		/// repeats of the same underlying problem together. Intentionally coarse —
		/// the goal is "same wedged account, same failure mode", not perfect
		/// differential diagnostics. Inner exceptions are unwound to the root cause
		/// message because that is usually what carries the real signal
		/// (e.g. "Temporary failure in name resolution").
		/// </summary>
		public static string BuildConnectFailureSignature(Exception ex)
		{
			if (ex == null)
			{
				// An empty signature still counts and groups with other empty signatures.
				return string.Empty;
			}

			var root = ex;
			while (root.InnerException != null)
			{
				root = root.InnerException;
			}

			string type = root.GetType().Name;
			// The same normalisation as ErrorLog throttling, so messages differing only in
			// volatile detail share one signature.
			string message = ErrorLog.BuildThrottleSignature(root.Message ?? string.Empty, string.Empty);
			return type + "|" + message;
		}

		/// <summary>
		/// Clear any per-account suspension after a successful poll.
		/// </summary>
		public void RegisterSuccess(Guid accountId)
		{
			if (accountId == Guid.Empty)
			{
				return;
			}

			lock (syncRoot)
			{
				BackoffState state;
				if (states.TryGetValue(accountId, out state))
				{
					// Clears both failure tracks; the entry itself stays in the map.
					state.RateLimitFailureCount = 0;
					state.LastRateLimitFailureUtc = DateTime.MinValue;
					state.SuspendedUntilUtc = DateTime.MinValue;
					state.ConnectFailureCount = 0;
					state.ConnectSuspendCount = 0;
					state.LastConnectFailureUtc = DateTime.MinValue;
					state.LastConnectFailureSignature = null;
				}
			}
		}

		/// <summary>
		/// True when the exception is the per-account cooldown signal, or its
		/// message matches a known rate-limit / too-many-connections pattern.
		/// </summary>
		public static bool LooksLikeRateLimit(Exception ex)
		{
			if (ex == null)
			{
				return false;
			}

			// Matched by type so the cooldown signal escalates whatever its message text.
			if (ex is AccountAuthCooldownException)
			{
				return true;
			}

			string message = ex.Message ?? string.Empty;
			if (ex.InnerException != null)
			{
				// Only one level of inner exception is checked, unlike the full unwinding done for
				// signatures.
				message = message + " :: " + ex.InnerException.Message;
			}
			string lower = message.ToLowerInvariant();

			return lower.Contains("too many connections")
				|| lower.Contains("simultaneous connections")
				|| lower.Contains("maximum number of concurrent")
				|| lower.Contains("rate limit")
				|| lower.Contains("ratelimit")
				|| lower.Contains("too many requests");
		}

		/// <summary>
		/// Add +/- 30% jitter so multiple clients don't resume polling at the same instant.
		/// </summary>
		public static TimeSpan AddJitter(TimeSpan baseDelay)
		{
			// Zero or negative delays are returned unchanged rather than scaled.
			if (baseDelay <= TimeSpan.Zero)
			{
				return baseDelay;
			}

			// Factor in [0.7, 1.3); for example a 10 min window becomes between 7 and 13 min.
			double delta = (0.7 + Random.Shared.NextDouble() * 0.6);
			return TimeSpan.FromMilliseconds(baseDelay.TotalMilliseconds * delta);
		}

		/// <summary>
		/// Test utility — clears all state and restores production defaults.
		/// </summary>
		public void ResetForTests()
		{
			lock (syncRoot)
			{
				states.Clear();
				// Defaults here must be kept in step with the field initialisers above.
				this.NowUtcProvider = () => DateTime.UtcNow;
				this.InitialRateLimitSuspend = TimeSpan.FromMinutes(5);
				this.MaxRateLimitSuspend = TimeSpan.FromMinutes(30);
				this.RateLimitEscalationFactor = 3.0;
				this.EscalationWindow = TimeSpan.FromMinutes(30);
				this.ConnectFailureThreshold = 5;
				this.ConnectFailureWindow = TimeSpan.FromHours(2);
			}
		}

		private sealed class BackoffState
		{
			public int RateLimitFailureCount;
			public DateTime LastRateLimitFailureUtc;
			public DateTime SuspendedUntilUtc;
			public int ConnectFailureCount;
			public int ConnectSuspendCount;
			public DateTime LastConnectFailureUtc;
			public string LastConnectFailureSignature;
		}
	}
}
