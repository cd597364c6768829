namespace CysaVik
{
	/// <summary>
	/// Ein flacher Ordner-Eintrag, wie er vom IMAP-Listing zurückkommt bevor eine Baumstruktur daraus aufgebaut wird.
	/// </summary>
	public sealed class ImapFolderListEntry
	{
		/// <summary>
		/// Gets or sets FullPath.
		/// </summary>
		public string FullPath { get; set; }

		/// <summary>
		/// Gets or sets Delimiter.
		/// </summary>
		public string Delimiter { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the folder is selectable.
		/// </summary>
		public bool IsSelectable { get; set; } = true;
	}

	/// <summary>
	/// Baut eine hierarchische <see cref="EmailFolder"/>-Baumstruktur aus einer flachen IMAP-Ordnerliste.
	/// </summary>
	public static class ImapFolderTreeBuilder
	{
		/// <summary>
		/// Erstellt die Liste der Ordner.
		/// </summary>
		/// <param name="entries">Der ImapFolderListEntry-Satz.</param>
		/// <returns>Die Liste der Ordner.</returns>
		public static List<EmailFolder> Build(IEnumerable<ImapFolderListEntry> entries)
		{
			var roots = new List<EmailFolder>();
			var lookup = new Dictionary<string, EmailFolder>(StringComparer.Ordinal);

			// Sortierung nach Tiefe, damit übergeordnete Ordner vor ihren Unterordnern angelegt werden.
			var ordered = entries ?? Enumerable.Empty<ImapFolderListEntry>();
			// Entries with a null or empty FullPath are dropped. Ordering by segment count creates
			// parents before their children. OrderBy is stable, so entries of equal depth keep
			// their input order.
			var sortedEntries = ordered
				.Where(e => !string.IsNullOrEmpty(e?.FullPath))
				.OrderBy(e => BuildNodes(e).Length)
				.ToList();

			foreach (ImapFolderListEntry entry in sortedEntries)
			{
				string delimiter = entry.Delimiter ?? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458709393);

				string[] nodes = BuildNodes(entry);
				EmailFolder parent = null;
				string path = string.Empty;

				// Missing intermediate folders are created as non-selectable placeholders. A later
				// entry for the same path updates them in the else branch.
				for (int i = 0; i < nodes.Length; i++)
				{
					path = i == 0 ? nodes[0] : path + delimiter + nodes[i];
					// The key is case-sensitive, except for an inbox first segment, which is normalized,
					// and uses a fixed separator, not the entry's delimiter.
					string key = BuildFolderKey(nodes, i);
					if (!lookup.TryGetValue(key, out EmailFolder folder))
					{
						bool isLast = i == nodes.Length - 1;
						folder = new EmailFolder()
						{
							Name = GetFolderDisplayName(nodes[i], i == 0),
							FullPath = path,
							Delimiter = delimiter,
							IsSelectable = isLast && entry.IsSelectable,
						};
						lookup[key] = folder;

						if (parent == null)
						{
							roots.Add(folder);
						}
						else
						{
							parent.SubFolders.Add(folder);
						}
					}
					else if (i == nodes.Length - 1)
					{
						// The placeholder becomes the listed folder. It takes the entry's FullPath
						// instead of the rebuilt path.
						folder.FullPath = entry.FullPath;
						folder.Delimiter = delimiter;
						folder.IsSelectable = entry.IsSelectable;
					}

					parent = folder;
				}
			}

			return roots;
		}

		private static string[] BuildNodes(ImapFolderListEntry entry)
		{
			string delimiter = entry.Delimiter;
			// Without a delimiter the whole path is one node and becomes a root. Split keeps empty
			// segments, so "a//b" with "/" gives three nodes.
			return String.IsNullOrEmpty(delimiter) ? new[] { entry.FullPath } : entry.FullPath.Split(new[] { delimiter }, StringSplitOptions.None);
		}

		private static string BuildFolderKey(string[] nodes, int index)
		{
			string[] normalizedNodes = new string[index + 1];
			for (int i = 0; i <= index; i++)
			{
				// Only the first segment is normalized, to one fixed spelling, so its case
				// variants share a key.
				normalizedNodes[i] = i == 0 && nodes[0].Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase) ? dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098) : nodes[i];
			}

			return String.Join(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458719877), normalizedNodes);
		}

		private static string GetFolderDisplayName(string name, bool isRoot)
		{
			// This name gets the localized display string only at root level. Deeper folders keep
			// their raw name.
			if (isRoot && name.Equals(dje_zBPSPDQPTJY6C5UQRLT2PTXSFKQFUSAFD6W_ejd.dje_zDHGKQT3G_ejd(458690098), StringComparison.OrdinalIgnoreCase))
			{
				return SharedGlobalStrings.Posteingang;
			}

			return name;
		}
	}
}
