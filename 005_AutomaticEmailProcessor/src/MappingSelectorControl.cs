/*
 * Shows one CSVMapping's name beside edit and delete links and passes link clicks to handlers set
 * by the owner. The edit link calls the select handler, then rereads the name so a change made by
 * that handler appears. The delete link calls only the clear handler. A handler that was never set
 * is skipped.
 */
using CysaVik;
using System;
using System.Windows.Forms;

public sealed partial class MappingSelectorControl : UserControl
{
    private EventHandler m_SelectHandler = null;
    private EventHandler m_ClearHandler = null;

    CSVMapping m_CSVMapping = new CSVMapping();

    public MappingSelectorControl()
    {
        InitializeComponent();
    }

    public CysaVik.CSVMapping GetMapping()
    {
        return m_CSVMapping;
    }

    public void SetMapping(CysaVik.CSVMapping newMapping)
    {
        // Keeps the reference given, so later edits to that object show on the next RefreshName.
        m_CSVMapping = newMapping;
        RefreshName();
    }

    public EventHandler GetSelectHandler()
    {
        return m_SelectHandler;
    }

    public void SetSelectHandler(EventHandler other)
    {
        m_SelectHandler = other;
    }

    public EventHandler GetClearHandler()
    {
        return m_ClearHandler;
    }

    public void SetClearHandler(EventHandler other)
    {
        m_ClearHandler = other;
    }

    public void RefreshName()
    {
        labelName.Text = m_CSVMapping.Name;
    }
    
    private void AEPToolStrip_LinkClickEditMapping(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        GetSelectHandler()?.Invoke(this, EventArgs.Empty);
        RefreshName();
    }

    private void AEPToolStrip_LinkClickDeleteMapping(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        GetClearHandler()?.Invoke(this, EventArgs.Empty);
    }
}
