/*
 * Unions existing category names with those of each task, ignoring case, so "Urgent" and "urgent"
 * count once. Null inputs, null tasks and blank names are skipped.
 */
namespace CysaVik;

public static class CategoryMerger
{
	public static List<string> Merge(IEnumerable<string>? existing, IEnumerable<TaskSettingsSetCategory>? tasks)
	{
		var merged = new HashSet<string>(existing ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
		foreach (var task in tasks ?? Enumerable.Empty<TaskSettingsSetCategory>())
		{
			if (task?.Categories is null)
			{
				continue;
			}
			foreach (var name in task.Categories)
			{
				if (string.IsNullOrWhiteSpace(name))
				{
					continue;
				}
				merged.Add(name);
			}
		}
		return merged.ToList();
	}
}
