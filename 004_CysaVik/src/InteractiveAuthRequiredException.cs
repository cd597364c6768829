/*
 * Thrown when an account needs interactive sign-in. It builds its message around the username and
 * keeps the name, never null, for callers.
 */
using System;

namespace CysaVik
{
public class InteractiveAuthRequiredException : Exception
{
	private readonly string mUsername;

	public InteractiveAuthRequiredException(string username)
		: base(ProtectedStrings.Get(458719502) + username + ProtectedStrings.Get(458719542))
	{
		// The `??` turns a null username into an empty string, so Username never returns null.
		mUsername = username ?? string.Empty;
	}

	public InteractiveAuthRequiredException(string username, Exception innerException)
		: base(ProtectedStrings.Get(458719502) + username + ProtectedStrings.Get(458719542), innerException)
	{
		mUsername = username ?? string.Empty;
	}

	public string Username => mUsername;
}
}
