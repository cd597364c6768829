/*
 * Immutable value record pairing a full path with a file name.
 */
namespace AutomaticEmailProcessor.ViewModels;

public record StoragePathItem(string FullPath, string FileName);
