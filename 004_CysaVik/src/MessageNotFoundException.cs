using System;

namespace CysaVik;

/// <summary>
/// This exception is thrown when no Emails were found.
/// </summary>
public class MessageNotFoundException : Exception
{
  /// <summary>
  /// Initializes a new instance of the <see cref="MessageNotFoundException"/> class.
  /// </summary>
  /// <param name="message"> The message if an exception occurred. </param>
  public MessageNotFoundException(string message)
      : base(message)
  {
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="MessageNotFoundException"/> class.
  /// </summary>
  /// <param name="message"> The message if an exception occurred. </param>
  /// <param name="innerException"> The inner exception. </param>
  public MessageNotFoundException(string message, Exception innerException)
      : base(message, innerException)
  {
  }
}
