/*
 * Records one trashed message by Message-Id, owning account and UTC move time, defaulting to an
 * empty string, Guid.Empty and DateTime.MinValue until set.
 */
using System;

namespace CysaVik;

public class TrashEntry
{
    string _MessageId = string.Empty;
    Guid _AccountId = Guid.Empty;
    DateTime _MovedToTrashUtc = DateTime.MinValue;

    public string MessageId
    {
        get => _MessageId;
        set => _MessageId = value;
    }

    public Guid AccountId
    {
        get => _AccountId;
        set => _AccountId = value;
    }

    public DateTime MovedToTrashUtc
    {
        get => _MovedToTrashUtc;
        set => _MovedToTrashUtc = value;
    }
}
