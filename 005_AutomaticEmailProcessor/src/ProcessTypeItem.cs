/*
 * Pairs each process type value with its display text from ResourceText, and builds the list of
 * every value that has such text.
 */
using System;
using System.Collections.Generic;

public sealed class ProcessTypeItem
{
    private MailItemSorter.ProcessTypes processType;
    private string description;

    public ProcessTypeItem()
    {
    }

    public MailItemSorter.ProcessTypes GetProcessType()
    {
        return processType;
    }

    public void SetProcessType(MailItemSorter.ProcessTypes value)
    {
        processType = value;
    }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }

    public static List<ProcessTypeItem> GetAllItems()
    {
        var items = new List<ProcessTypeItem>();

        // This walks every enum value. Any value without a description is left out, whether it is
        // not one of the three handled below or its resource text is blank, so the list can hold
        // fewer items than the enum.
        foreach (MailItemSorter.ProcessTypes type in Enum.GetValues(typeof(MailItemSorter.ProcessTypes)))
        {
            var text = DescriptionOf(type);
            if (string.IsNullOrWhiteSpace(text))
            {
                continue;
            }

            var item = new ProcessTypeItem();
            item.SetProcessType(type);
            item.SetDescription(text);
            items.Add(item);
        }

        return items;
    }

    public static string DescriptionOf(MailItemSorter.ProcessTypes type)
    {
        // This starts empty, so an unmatched value returns an empty string, which GetAllItems
        // treats as having no description.
        string text = string.Empty;

        switch (type)
        {
            case MailItemSorter.ProcessTypes.Both:
                text = ResourceText.ProcessTypeBoth();
                break;
            case MailItemSorter.ProcessTypes.Regular:
                text = ResourceText.ProcessTypeRegular();
                break;
            case MailItemSorter.ProcessTypes.Subsequent:
                text = ResourceText.ProcessTypeSubsequent();
                break;
        }

        return text;
    }
}
