/*
 * Holds the fixed settings shared by every GraphEmailProvider: a lock object, retry and batch
 * timing, the HTTP status codes counted as transient, a default pause between requests, and a
 * table of mail folders tied to Graph well-known folder IDs. The retry waits are 1000, 2000 and
 * 4000 ms, so three waits in a row add up to 7 s. The transient set holds 408 Request Timeout, 429
 * Too Many Requests and the server errors 500, 502, 503 and 504. Other client errors, such as 400,
 * 401, 403 or 404, are not in it. Every field is static readonly and is assigned once, during type
 * initialization, so all instances read the same values.
 */
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Identity.Client;
using Rebex.Net;

namespace CysaVik
{
    /// <summary>
    /// E-Mail provider that communicates with Microsoft 365 via the Graph API.
    ///
    /// Uses the Rebex Graph client which wraps Microsoft Graph API endpoints.
    /// </summary>
    public partial class GraphEmailProvider : IEmailProvider, IDisposable
    {
        /// <summary>
        /// One monitor object shared by every GraphEmailProvider in the process, and by every
        /// partial part of the class, since they compile into one type. A lock on it therefore
        /// serializes callers across all instances, not per provider. Because it is private and
        /// readonly, outside code can't lock on it, and it can't be replaced by another object,
        /// which would let two callers hold different locks at the same time.
        /// </summary>
        private static readonly object _staticLock = new object();

        #region Retry Constants

        // Base delays in milliseconds for retry backoff (exponential)
        private static readonly int[] _retryDelaysMs = [1000, 2000, 4000];

        // HTTP status codes that indicate transient server issues worth retrying
        private static readonly HashSet<int>
            _transientStatusCodes = new HashSet<int> { 408, 429, 500, 502, 503, 504 };

        #endregion

        /// <summary>
        /// These delays shrink instead of growing like the retry table: 500 ms, then 50 ms, then 10
        /// ms, 560 ms in total if each is used once. The values are plain milliseconds, so a reader
        /// must convert them, for example with Task.Delay(int) or TimeSpan.FromMilliseconds. Any
        /// index into the array must stay between 0 and 2, because it has exactly three entries and
        /// a larger index throws IndexOutOfRangeException.
        /// </summary>
        private static readonly int[] _OUTLOOK_BATCH_DELAYS_MS = [500, 50, 10];

        /// <summary>
        /// Folder table with nine entries. Eight of them map to a Graph well-known folder: Inbox,
        /// SentItems, Drafts, DeletedItems, JunkEmail, Archive, Outbox and Scheduled. The eighth
        /// entry sets WellKnownId to null, so any consumer of this table has to handle a missing
        /// ID. Each string comes from StringTable.Get with a numeric key, and these calls run
        /// inside the static initializer. If one of them throws, the type fails to initialize, and
        /// every later use of GraphEmailProvider throws TypeInitializationException. In eight of
        /// the nine entries the CanonicalName key is also listed in ExactNames; the null-ID entry
        /// is the exception.
        /// </summary>
        private static readonly GraphFolderInfo[] _wellKnownFolders =
            [
                new GraphFolderInfo
                {
                    // The Inbox entry shows the fields every entry sets. CanonicalName and
                    // DisplayName use different keys. MatchPatterns holds 12 strings and
                    // ExactNames holds 13, and the first ExactNames key repeats the CanonicalName
                    // key, so the canonical name is itself one of the exact names. List sizes vary
                    // between entries: SentItems has 13 patterns and 15 exact names, and
                    // DeletedItems has 14 and 17. Code that reads these lists should not assume a
                    // fixed count.
                    CanonicalName = StringTable.Get(458736746),
                    DisplayName = StringTable.Get(458718383),
                    MatchPatterns =
                        [
                            StringTable.Get(458742669),
                            StringTable.Get(458742687),
                            StringTable.Get(458742696),
                            StringTable.Get(458742721),
                            StringTable.Get(458742751),
                            StringTable.Get(458742768),
                            StringTable.Get(458741769),
                            StringTable.Get(458741792),
                            StringTable.Get(458741827),
                            StringTable.Get(458741842),
                            StringTable.Get(458741857),
                            StringTable.Get(458741879)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458736746),
                            StringTable.Get(458736766),
                            StringTable.Get(458741895),
                            StringTable.Get(458741904),
                            StringTable.Get(458741929),
                            StringTable.Get(458741959),
                            StringTable.Get(458741976),
                            StringTable.Get(458742001),
                            StringTable.Get(458742024),
                            StringTable.Get(458742059),
                            StringTable.Get(458742074),
                            StringTable.Get(458742089),
                            StringTable.Get(458742111)
                        ],
                    WellKnownId = GraphFolderId.Inbox
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458736794),
                    DisplayName = StringTable.Get(458742127),
                    MatchPatterns =
                        [
                            StringTable.Get(458742136),
                            StringTable.Get(458742161),
                            StringTable.Get(458742191),
                            StringTable.Get(458742214),
                            StringTable.Get(458742226),
                            StringTable.Get(458742251),
                            StringTable.Get(458741266),
                            StringTable.Get(458741295),
                            StringTable.Get(458741322),
                            StringTable.Get(458741339),
                            StringTable.Get(458741362),
                            StringTable.Get(458741376),
                            StringTable.Get(458741406)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458736842),
                            StringTable.Get(458736794),
                            StringTable.Get(458736884),
                            StringTable.Get(458741422),
                            StringTable.Get(458741444),
                            StringTable.Get(458741459),
                            StringTable.Get(458741487),
                            StringTable.Get(458741504),
                            StringTable.Get(458741551),
                            StringTable.Get(458741572),
                            StringTable.Get(458741607),
                            StringTable.Get(458741616),
                            StringTable.Get(458741647),
                            StringTable.Get(458741661),
                            StringTable.Get(458741675)
                        ],
                    WellKnownId = GraphFolderId.SentItems
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458736934),
                    DisplayName = StringTable.Get(458741691),
                    MatchPatterns =
                        [
                            StringTable.Get(458741704),
                            StringTable.Get(458741727),
                            StringTable.Get(458741743),
                            StringTable.Get(458741752),
                            StringTable.Get(458740748),
                            StringTable.Get(458740765),
                            StringTable.Get(458740778),
                            StringTable.Get(458740794),
                            StringTable.Get(458740809),
                            StringTable.Get(458740831),
                            StringTable.Get(458740844)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458736934),
                            StringTable.Get(458736939),
                            StringTable.Get(458736810),
                            StringTable.Get(458740861),
                            StringTable.Get(458740877),
                            StringTable.Get(458740894),
                            StringTable.Get(458740898),
                            StringTable.Get(458740915),
                            StringTable.Get(458740936),
                            StringTable.Get(458740952),
                            StringTable.Get(458740975),
                            StringTable.Get(458740989),
                            StringTable.Get(458740994)
                        ],
                    WellKnownId = GraphFolderId.Drafts
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458736954),
                    DisplayName = StringTable.Get(458741011),
                    MatchPatterns =
                        [
                            StringTable.Get(458741039),
                            StringTable.Get(458741056),
                            StringTable.Get(458741080),
                            StringTable.Get(458741105),
                            StringTable.Get(458741135),
                            StringTable.Get(458741154),
                            StringTable.Get(458741195),
                            StringTable.Get(458741218),
                            StringTable.Get(458741240),
                            StringTable.Get(458740263),
                            StringTable.Get(458740274),
                            StringTable.Get(458740299),
                            StringTable.Get(458740315),
                            StringTable.Get(458740338)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458736981),
                            StringTable.Get(458736954),
                            StringTable.Get(458736909),
                            StringTable.Get(458736993),
                            StringTable.Get(458740354),
                            StringTable.Get(458740378),
                            StringTable.Get(458740403),
                            StringTable.Get(458740425),
                            StringTable.Get(458740460),
                            StringTable.Get(458740501),
                            StringTable.Get(458740524),
                            StringTable.Get(458740538),
                            StringTable.Get(458740577),
                            StringTable.Get(458740604),
                            StringTable.Get(458740629),
                            StringTable.Get(458740645),
                            StringTable.Get(458740668)
                        ],
                    WellKnownId = GraphFolderId.DeletedItems
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458736826),
                    DisplayName = StringTable.Get(458740684),
                    MatchPatterns =
                        [
                            StringTable.Get(458740701),
                            StringTable.Get(458740719),
                            StringTable.Get(458739719),
                            StringTable.Get(458739738),
                            StringTable.Get(458739763),
                            StringTable.Get(458739787),
                            StringTable.Get(458739836),
                            StringTable.Get(458739850),
                            StringTable.Get(458739872),
                            StringTable.Get(458739919),
                            StringTable.Get(458739930),
                            StringTable.Get(458739946),
                            StringTable.Get(458739963)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458736859),
                            StringTable.Get(458736776),
                            StringTable.Get(458736826),
                            StringTable.Get(458739988),
                            StringTable.Get(458740012),
                            StringTable.Get(458740039),
                            StringTable.Get(458740056),
                            StringTable.Get(458740080),
                            StringTable.Get(458740121),
                            StringTable.Get(458740151),
                            StringTable.Get(458740173),
                            StringTable.Get(458740212),
                            StringTable.Get(458747399),
                            StringTable.Get(458747415),
                            StringTable.Get(458747424)
                        ],
                    WellKnownId = GraphFolderId.JunkEmail
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458747441),
                    DisplayName = StringTable.Get(458747463),
                    MatchPatterns =
                        [
                            StringTable.Get(458747477),
                            StringTable.Get(458747482),
                            StringTable.Get(458747463),
                            StringTable.Get(458747496),
                            StringTable.Get(458747519),
                            StringTable.Get(458747533),
                            StringTable.Get(458747548),
                            StringTable.Get(458747554),
                            StringTable.Get(458747574)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458747441),
                            StringTable.Get(458747588),
                            StringTable.Get(458747593),
                            StringTable.Get(458747615),
                            StringTable.Get(458747630),
                            StringTable.Get(458747644),
                            StringTable.Get(458747651),
                            StringTable.Get(458747665),
                            StringTable.Get(458747685)
                        ],
                    WellKnownId = GraphFolderId.Archive
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458747691),
                    DisplayName = StringTable.Get(458747704),
                    MatchPatterns =
                        [
                            StringTable.Get(458747725),
                            StringTable.Get(458747743),
                            StringTable.Get(458747753),
                            StringTable.Get(458747781),
                            StringTable.Get(458747795),
                            StringTable.Get(458747819),
                            StringTable.Get(458747843),
                            StringTable.Get(458747864),
                            StringTable.Get(458746887),
                            StringTable.Get(458746901),
                            StringTable.Get(458746916),
                            StringTable.Get(458746921)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458747691),
                            StringTable.Get(458746936),
                            StringTable.Get(458746954),
                            StringTable.Get(458746980),
                            StringTable.Get(458746992),
                            StringTable.Get(458747022),
                            StringTable.Get(458747046),
                            StringTable.Get(458747070),
                            StringTable.Get(458747083),
                            StringTable.Get(458747122),
                            StringTable.Get(458747136),
                            StringTable.Get(458747159),
                            StringTable.Get(458747172)
                        ],
                    WellKnownId = GraphFolderId.Outbox
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458747179),
                    DisplayName = StringTable.Get(458747213),
                    MatchPatterns =
                        [
                            StringTable.Get(458747232),
                            StringTable.Get(458747259),
                            StringTable.Get(458747294),
                            StringTable.Get(458747321),
                            StringTable.Get(458747352),
                            StringTable.Get(458747386),
                            StringTable.Get(458746397),
                            StringTable.Get(458746418),
                            StringTable.Get(458746452),
                            StringTable.Get(458746466),
                            StringTable.Get(458746502),
                            StringTable.Get(458746512)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458746537),
                            StringTable.Get(458746572),
                            StringTable.Get(458746599),
                            StringTable.Get(458746618),
                            StringTable.Get(458746661),
                            StringTable.Get(458746692),
                            StringTable.Get(458746726),
                            StringTable.Get(458746745),
                            StringTable.Get(458746782),
                            StringTable.Get(458746800),
                            StringTable.Get(458746830),
                            StringTable.Get(458746850),
                            StringTable.Get(458746876)
                        ],
                    WellKnownId = null
                },
                new GraphFolderInfo
                {
                    CanonicalName = StringTable.Get(458745877),
                    DisplayName = StringTable.Get(458745893),
                    MatchPatterns =
                        [
                            StringTable.Get(458745909),
                            StringTable.Get(458745933),
                            StringTable.Get(458745939),
                            StringTable.Get(458745954),
                            StringTable.Get(458745980),
                            StringTable.Get(458745997),
                            StringTable.Get(458746015),
                            StringTable.Get(458746030),
                            StringTable.Get(458746040),
                            StringTable.Get(458746063),
                            StringTable.Get(458746072)
                        ],
                    ExactNames =
                        [
                            StringTable.Get(458745877),
                            StringTable.Get(458746088),
                            StringTable.Get(458746112),
                            StringTable.Get(458746134),
                            StringTable.Get(458746148),
                            StringTable.Get(458746155),
                            StringTable.Get(458746181),
                            StringTable.Get(458746198),
                            StringTable.Get(458746208),
                            StringTable.Get(458746231),
                            StringTable.Get(458746241),
                            StringTable.Get(458746256),
                            StringTable.Get(458746273)
                        ],
                    WellKnownId = GraphFolderId.Scheduled
                }
            ];

        /// <summary>
        /// Default pause of 100 ms, stored as a TimeSpan rather than as raw milliseconds like the
        /// delay arrays above. Waiting this long between sequential requests limits them to about
        /// ten per second, before any network time is added.
        /// </summary>
        private static readonly TimeSpan _defaultRequestDelay = TimeSpan.FromMilliseconds(100);
    }
}
