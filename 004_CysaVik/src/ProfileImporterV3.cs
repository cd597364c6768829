/*
 * Keeps the state of one profile conversion, a few static name tables and a helper that adds log
 * entries tagged with the current row. Every table entry comes from StringTable.Get, and those
 * calls run once, when the class's static fields are first initialized, not on each import. The
 * three sets and the dictionary compare keys with ordinal rules and ignore case, so a lookup does
 * not depend on the current culture. AddEntry reads sImageLogRowText when it is called, so the
 * value that field holds at that moment decides how an entry is written.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
	public partial class ProfileImporterV3
	{
		private DatabaseConnections oConnections;
		private bool bImageLogOpen;
		/// <summary>
		/// Row text for the entries AddEntry writes. When it is null or empty, entries are added
		/// unchanged. Otherwise it is wrapped between two StringTable strings and appended to each
		/// entry.
		/// </summary>
		private string sImageLogRowText;

		/// <summary>
		/// Set when the import added database connections, so they are saved at the end.
		/// </summary>
		private bool bConnectionsChanged;

		/// <summary>
		/// Name of the profile being converted.
		/// </summary>
		private string sCurrentProfileName;

		/// <summary>
		/// Sets nothing, so all fields start at their defaults: the references are null and the
		/// flags are false. Until sImageLogRowText is given a value, AddEntry adds entries without
		/// a suffix.
		/// </summary>
		public ProfileImporterV3()
		{
		}

		/// <summary>
		/// A plain array rather than a set, so it keeps its 19 entries in declaration order.
		/// Searching it uses the comparison the caller picks, not the case-insensitive comparer the
		/// other tables share.
		/// </summary>
		private static readonly string[] sHvTables =
		{
		   StringTable.Get(458640453),
		   StringTable.Get(458640476),
		   StringTable.Get(458640500),
		   StringTable.Get(458640525),
		   StringTable.Get(458640539),
		   StringTable.Get(458640573),
		   StringTable.Get(458640598),
		   StringTable.Get(458640623),
		   StringTable.Get(458640642),
		   StringTable.Get(458640669),
		   StringTable.Get(458640695),
		   StringTable.Get(458640720),
		   StringTable.Get(458640745),
		   StringTable.Get(458640780),
		   StringTable.Get(458640806),
		   StringTable.Get(458640832),
		   StringTable.Get(458640858),
		   StringTable.Get(458640888),
		   StringTable.Get(458639895)
		};

		/// <summary>
		/// The collection initializer calls Add for each value, and HashSet.Add ignores a value
		/// that is already present, even one differing only in case. A repeated name therefore
		/// leaves a single member and throws nothing.
		/// </summary>
		private static readonly HashSet<string> sSnapshotTables = new HashSet<string>( StringComparer.OrdinalIgnoreCase )
		{
		   StringTable.Get(458733741),
		   StringTable.Get(458742127),
		   StringTable.Get(458733744),
		   StringTable.Get(458741691),
		   StringTable.Get(458733783),
		   StringTable.Get(458733787),
		   StringTable.Get(458741011),
		   StringTable.Get(458639922),
		   StringTable.Get(458733819),
		   StringTable.Get(458740684),
		   StringTable.Get(458639945),
		   StringTable.Get(458733838),
		   StringTable.Get(458639963),
		   StringTable.Get(458639979),
		   StringTable.Get(458747463),
		   StringTable.Get(458733841),
		   StringTable.Get(458747704),
		   StringTable.Get(458639998),
		   StringTable.Get(458640014),
		   StringTable.Get(458733760),
		   StringTable.Get(458742136),
		   StringTable.Get(458640018),
		   StringTable.Get(458741704),
		   StringTable.Get(458640042),
		   StringTable.Get(458640057),
		   StringTable.Get(458640073),
		   StringTable.Get(458741039),
		   StringTable.Get(458640090),
		   StringTable.Get(458740701),
		   StringTable.Get(458639945),
		   StringTable.Get(458747477),
		   StringTable.Get(458747725),
		   StringTable.Get(458640124),
		   StringTable.Get(458640130),
		   StringTable.Get(458741743),
		   StringTable.Get(458640144),
		   StringTable.Get(458741080),
		   StringTable.Get(458640160),
		   StringTable.Get(458640185),
		   StringTable.Get(458739719),
		   StringTable.Get(458640200),
		   StringTable.Get(458747753),
		   StringTable.Get(458640227),
		   StringTable.Get(458742226),
		   StringTable.Get(458740748),
		   StringTable.Get(458740778),
		   StringTable.Get(458640242),
		   StringTable.Get(458640257),
		   StringTable.Get(458741135),
		   StringTable.Get(458739763),
		   StringTable.Get(458640279),
		   StringTable.Get(458742214),
		   StringTable.Get(458741752),
		   StringTable.Get(458640291),
		   StringTable.Get(458741105),
		   StringTable.Get(458739738),
		   StringTable.Get(458742161),
		   StringTable.Get(458741727),
		   StringTable.Get(458640305),
		   StringTable.Get(458741056),
		   StringTable.Get(458740719)
		};

		/// <summary>
		/// A case-insensitive set with the same duplicate handling as sSnapshotTables. Membership
		/// is tested against the resolved strings, not against the numeric identifiers.
		/// </summary>
		private static readonly HashSet<string> sCategoryTables = new HashSet<string>( StringComparer.OrdinalIgnoreCase )
		{
		   StringTable.Get(458718383),
		   StringTable.Get(458742669),
		   StringTable.Get(458742696),
		   StringTable.Get(458742751),
		   StringTable.Get(458640322),
		   StringTable.Get(458742721),
		   StringTable.Get(458742687),
		   StringTable.Get(458742768),
		   StringTable.Get(458741792),
		   StringTable.Get(458640345),
		   StringTable.Get(458640372),
		   StringTable.Get(458639363),
		   StringTable.Get(458639388),
		   StringTable.Get(458639393),
		   StringTable.Get(458639414),
		   StringTable.Get(458741842),
		   StringTable.Get(458741827),
		   StringTable.Get(458741857),
		   StringTable.Get(458741879),
		   StringTable.Get(458639425),
		   StringTable.Get(458639451),
		   StringTable.Get(458639480),
		   StringTable.Get(458639517),
		   StringTable.Get(458639538)
		};

		/// <summary>
		/// Maps one name to another and ignores case on the key only, so a lookup returns the value
		/// exactly as StringTable stores it. Several keys may share a value, as the first two do.
		/// The keys must still differ when case is ignored, because the initializer's Add throws on
		/// a duplicate key, and that makes the class's static initialization fail.
		/// </summary>
		private static readonly Dictionary<string, string> sPdfImageTables  = new Dictionary<string,string>( StringComparer.OrdinalIgnoreCase )
		{
		   { StringTable.Get(458639553), StringTable.Get(458733484) },
		   { StringTable.Get(458639582), StringTable.Get(458733484) },
		   { StringTable.Get(458639587), StringTable.Get(458713332) },
		   { StringTable.Get(458639600), StringTable.Get(458713351) },
		   { StringTable.Get(458639622), StringTable.Get(458713419) },
		   { StringTable.Get(458639636), StringTable.Get(458713362) },
		   { StringTable.Get(458639654), StringTable.Get(458713385) },
		   { StringTable.Get(458639675), StringTable.Get(458713446) },
		   { StringTable.Get(458639695), StringTable.Get(458713463) },
		   { StringTable.Get(458639708), StringTable.Get(458713473) },
		   { StringTable.Get(458639715), StringTable.Get(458713501) },
		   { StringTable.Get(458639730), StringTable.Get(458639757) },
		   { StringTable.Get(458639768), StringTable.Get(458639799) },
		   { StringTable.Get(458639822), StringTable.Get(458639844) },
		   { StringTable.Get(458639858), StringTable.Get(458638863) },
		   { StringTable.Get(458638884), StringTable.Get(458638898) },
		   { StringTable.Get(458638920), StringTable.Get(458638946) },
		   { StringTable.Get(458638980), StringTable.Get(458639005) },
		   { StringTable.Get(458639030), StringTable.Get(458639054) },
		   { StringTable.Get(458639078), StringTable.Get(458641390) },
		   { StringTable.Get(458639094), StringTable.Get(458639116) },
		   { StringTable.Get(458639130), StringTable.Get(458639157) },
		   { StringTable.Get(458639168), StringTable.Get(458639204) },
		   { StringTable.Get(458639224), StringTable.Get(458639257) },
		   { StringTable.Get(458639290), StringTable.Get(458713513) },
		   { StringTable.Get(458639317), StringTable.Get(458712596) },
		   { StringTable.Get(458639329), StringTable.Get(458712608) },
		   { StringTable.Get(458639347), StringTable.Get(458712626) },
		   { StringTable.Get(458638350), StringTable.Get(458712653) },
		   { StringTable.Get(458638363), StringTable.Get(458712666) }
		};

		/// <summary>
		/// Four case-insensitive names, kept apart from the dictionary keys above and matched with
		/// the same comparer.
		/// </summary>
		private static readonly HashSet<string> sPdfImageCategories = new HashSet<string>( StringComparer.OrdinalIgnoreCase )
		{
		   StringTable.Get(458638384),
		   StringTable.Get(458638420),
		   StringTable.Get(458638437),
		   StringTable.Get(458638449)
		};

		/// <summary>
		/// lEntries must not be null, or Add throws. Example: if sImageLogRowText is "row 7", the
		/// entry becomes sEntry, then the first StringTable separator, then "row 7", then the
		/// closing string. If it is null or "", sEntry is added as it is.
		/// </summary>
		private void AddEntry( List<string> lEntries, string sEntry )
		{
			lEntries.Add( string.IsNullOrEmpty( sImageLogRowText ) ? sEntry : sEntry + StringTable.Get(458701177) + sImageLogRowText + StringTable.Get(458701186) );
		}
	}
}
