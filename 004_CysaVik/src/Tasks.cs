using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik;

//  ============
//  
//  The goal of this class is to provide the possibility to save and restore (serialize/deserialize) all available tasks.
//
//  ============
public class Tasks
{
    /// <summary>
    /// Items keep their concrete TaskSettings subtype through JSON because the List property writes
    /// a type name per item when needed.
    /// </summary>
    List<TaskSettings> _List = new List<TaskSettings>();

    /// <summary>
    /// TypeNameHandling.Auto writes a type name only when an item's runtime type differs from
    /// TaskSettings, so derived tasks deserialize as their own class.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(ItemTypeNameHandling = Newtonsoft.Json.TypeNameHandling.Auto)]
    public List<TaskSettings> List
    {
        get => _List;
        // The setter replaces the list; deserialization may assign a new list here, so callers
        // should not hold the old reference.
        set => _List = value;
    }

    /// <summary>
    /// Gets whether there are any active tasks.
    /// </summary>
    /// <returns>True if at least one task is active, otherwise false.</returns>
    public bool HasActiveTasks()
    {
        return List.Any(static l => l.Active);
    }

    /// <summary>
    /// Gets the count of active tasks.
    /// </summary>
    /// <returns>The number of active tasks.</returns>
    public int GetActiveTaskCount()
    {
        return List.Count(static l => l.Active);
    }

    /// <summary>
    /// Gets all tasks of a specific type.
    /// </summary>
    /// <typeparam name="T">The type of tasks to retrieve.</typeparam>
    /// <returns>A list of tasks of the specified type.</returns>
    public List<T> GetTasksOfType<T>() where T : TaskSettings
    {
        return List.OfType<T>().ToList();
    }

    /// <summary>
    /// Returns a string representation of the tasks configuration.
    /// </summary>
    /// <returns>A string describing the tasks status.</returns>
    public override string ToString()
    {
        // Example: two of five tasks active gives "2 active of 5 total tasks".
        return $"{GetActiveTaskCount()} active of {List.Count} total tasks";
    }
}
