/*
 * Explicit numbers pin each member's integer, so stored values survive reordering.
 */
namespace CysaVik;

public enum PasswordStorageMode
{
    EncryptedInConfig = 0,
    WindowsCredentialManager = 1
}
