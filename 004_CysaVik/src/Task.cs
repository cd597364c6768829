/*
 * Defines the task type enumeration, an Active flag, and a lookup that turns a task type into its
 * localized display name.
 */
using System.Text;
using System.Threading.Tasks;

namespace CysaVik
{
  public class Task
  {
    #region Types
    public enum Types
    {
      None,
      SaveAttachment,
      SaveEmail,
      Print,
      Download,
      Confirm,
      SaveToDB,
      PseudoProcessing
    }
    #endregion Types

    #region Members

    bool _Active;
    public bool Active { get { return _Active; } set { _Active = value; } }

    #endregion Members

    #region Methods

    /// <summary>
    /// Four types join the shared ComboItem_IndexSave label and a type-specific label with " - ";
    /// Print and Confirm use one label; None, PseudoProcessing and any other value return an empty
    /// string.
    /// </summary>
    public static string GetTaskTypeAsString(Types type)
    {
      switch(type)
      {
        case Types.SaveAttachment:
          return Loc.Instance.GetString("ComboItem_IndexSave") + " - " + Loc.Instance.GetString("Form_ProfileIndexing_Attachments");
        case Types.SaveEmail:
          return Loc.Instance.GetString("ComboItem_IndexSave") + " - " + Loc.Instance.GetString("Attached_SaveProfileOption_Email");
        case Types.Print:
          return Loc.Instance.GetString("SimpleTask_TaskType_Print");
        case Types.Download:
          return Loc.Instance.GetString("ComboItem_IndexSave") + " - " + Loc.Instance.GetString("VON_Download_Toolstrip_Save_Email_and_Attachments_from_clipboard");
        case Types.Confirm:
          return Loc.Instance.GetString("SimpleTask_TaskType_Confirm");
        case Types.SaveToDB:
          return Loc.Instance.GetString("ComboItem_IndexSave") + " - " + Loc.Instance.GetString("ProfileTask_TaskType_SaveToDB");
        default:
          return string.Empty;
      }
    }

    #endregion Methods
  }
}
