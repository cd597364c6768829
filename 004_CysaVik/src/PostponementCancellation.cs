/*
 * Holds one cancellation request, serialized as JSON by the writer and read back by the reader.
 */
using System;

namespace CysaVik;

public class PostponementCancellation
{
	/// <summary>
	/// The reader moves the file to the failed folder when this is zero or negative, or when
	/// ProfileId is zero.
	/// </summary>
	public int EmailInfoId { get; set; }
	public int ProfileId { get; set; }
	public DateTime RequestedAt { get; set; } = DateTime.UtcNow;
}
