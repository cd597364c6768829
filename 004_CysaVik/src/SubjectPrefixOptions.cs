/*
 * Holds whether to prepend a subject prefix and its text, defaulting to off and empty.
 */
namespace CysaVik
{
  public class SubjectPrefixOptions
  {
    bool _AddSubjectPrefix = false;
    public bool AddSubjectPrefix { get { return _AddSubjectPrefix; } set { _AddSubjectPrefix = value; } }

    string _SubjectPrefix = string.Empty;
    public string SubjectPrefix { get { return _SubjectPrefix; } set { _SubjectPrefix = value; } }

  }
}
