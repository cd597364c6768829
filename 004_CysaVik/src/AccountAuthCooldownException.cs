using System;

namespace CysaVik
{
	/// <summary>
	/// Thrown by provider loops when an account is within its auth-failure cooldown window.
	/// Callers may catch this specifically to map it to a friendly "please re-authenticate"
	/// message.
	/// </summary>
	public class AccountAuthCooldownException : Exception
	{
		/// <summary>
		/// Any instance is treated as rate-limit-like by LooksLikeRateLimit regardless of message.
		/// </summary>
		public AccountAuthCooldownException(string message) : base(message)
		{
		}

		public AccountAuthCooldownException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
