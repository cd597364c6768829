/*
 * Holds the Outlook settings: the UseRedemption flag, and auto mode, which is on by default and
 * has a send/receive interval that starts at 15.
 */
namespace CysaVik
{
	public class OptionsOutlook
	{
		private bool _UseRedemption;
		private bool _UseAutoModus = true;
		private int _AutoModusSendReceiveInterval = 15;

    public bool UseRedemption
    {
      get { return _UseRedemption; }
      set { _UseRedemption = value; }
    }


    public bool UseAutoModus
    {
      get { return _UseAutoModus; }
      set { _UseAutoModus = value; }
    }

    public int AutoModusSendReceiveInterval
    {
      get { return _AutoModusSendReceiveInterval; }
      set { _AutoModusSendReceiveInterval = value; }
    }
  }
}
