/*
 * View contract: sets upgradable status and reports whether an upgrade was selected.
 */
namespace AutoTextMaster.UserControls
{
    public interface IRegisterStartPageView
    {
        void SetUpgradableStatus(bool upgradable);
        bool GetUpgradeSelected();
    }
}
