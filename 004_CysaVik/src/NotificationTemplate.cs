/*
 * Stores a subject, a body and a custom-text flag for one notification; new instances start empty
 * and false.
 */
namespace CysaVik;

public class NotificationTemplate
{
    private bool fUseCustomText;
    private string fSubject = string.Empty;
    private string fBody = string.Empty;

    public bool UseCustomText { get => fUseCustomText; set => fUseCustomText = value; }
    public string Subject { get => fSubject; set => fSubject = value; }
    public string Body { get => fBody; set => fBody = value; }
}
